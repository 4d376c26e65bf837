using UnityEngine;

/// <summary>
/// The boss shown by EnableBoss. Once panic is set (the player fired) it plays its panic state;
/// HaltAnim stops the panic for the kill shot, leaving the boss standing for its death.
/// </summary>
public class BossBehaviour : MonoBehaviour {
	public bool panic;
	public ANIMATIONSTATES.Infantry panicAnim = ANIMATIONSTATES.Infantry.FREAKOUT;
	private bool isPanicking;

	void Update () {
		if (panic && !isPanicking) {
			isPanicking = true;
			GetComponent<ModelAnimatorScript> ().playAnim (panicAnim);
		}
	}

	public void HaltAnim () {
		enabled = false;
		GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.IDLE);
	}
}
