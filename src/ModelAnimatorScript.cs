/*
 * Drives an Animator through its integer "State" parameter, casting either infantry enum to that
 * integer. Start applies the default only when flagged, and stopAnim freezes playback by setting
 * speed to zero.
 */
using UnityEngine;
 
public class ModelAnimatorScript : MonoBehaviour {
	
	[SerializeField]
	private Animator animator;
	public ANIMATIONSTATES.Infantry Default_Anim;
	public bool is_play_default_anim;

	void Start(){
		if(is_play_default_anim)
			animator.SetInteger("State", (int) Default_Anim);
	}
	
	public Animator getAnimator {
		get {
			return animator;
		}
	}
	
	public void playAnim (ANIMSTATES.Infantry anim) {
		if(animator != null) animator.SetInteger("State", (int) anim);
	}

	public void playAnim (ANIMATIONSTATES.Infantry anim) {
		if(animator != null) animator.SetInteger("State", (int) anim);
	}
	
	public void stopAnim () {
		if(animator != null) animator.speed = 0;
	}
}
