using UnityEngine;

/// <summary>
/// An encounter enemy. Enabled by its encounter it starts its scene (beating enemyTarget, whose
/// blows and death come from AnimationEvents); Panic switches it to its alarmed state.
/// </summary>
public class PrisonerBehaviour : MonoBehaviour {
	public GameObject enemyTarget;
	public bool should_not_panic_if_activated;
	public ANIMATIONSTATES.Infantry activeAnim = ANIMATIONSTATES.Infantry.HITPUNCHKICK;
	public ANIMATIONSTATES.Infantry panicAnim = ANIMATIONSTATES.Infantry.SHOOT;

	void OnEnable () {
		playIfAlive (activeAnim);
	}

	public void Panic () {
		playIfAlive (panicAnim);
	}

	void playIfAlive (ANIMATIONSTATES.Infantry pAnim) {
		// A dead prisoner keeps its death pose.
		if (!GetComponent<EnemyScript> ().IsAlive)
			return;
		GetComponent<ModelAnimatorScript> ().playAnim (pAnim);
	}
}
