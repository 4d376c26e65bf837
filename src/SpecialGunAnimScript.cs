using UnityEngine;

/// <summary>
/// The animation of one special gun (MouseLook ids 8-11 and 20-23): its Animator plays the
/// state named after the GunState asked for.
/// </summary>
public class SpecialGunAnimScript : MonoBehaviour {
	public Animator animator;

	public enum GunState {
		Fire,
		Stop,
		Reload
	}

	public void playAnim (GunState pState) {
		animator.Play (pState.ToString ());
	}
}
