/*
 * Parameterless private methods act on the prisoner's enemyTarget. The strike methods set the
 * target's Animator to the hit reaction, Death applies 1000 damage at the enemy's own position,
 * and GoToIdle returns this object's Animator to idle. The target's Animator is looked up once, at
 * Start, and only if a target is set then.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
	public PrisonerBehaviour prisonerScript;
	private Animator TargetAnimator;
	// Use this for initialization
	void Start () {
		if(prisonerScript.enemyTarget != null){
		TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void HitToFace(){
		TargetAnimator.SetInteger("State",(int)ANIMATIONSTATES.Infantry.HITREACTION);//hit
	}
	void HitFromFront(){
		TargetAnimator.SetInteger("State",(int)ANIMATIONSTATES.Infantry.HITREACTION);//hit
	}
	void UpperCut(){
		TargetAnimator.SetInteger("State",(int)ANIMATIONSTATES.Infantry.HITREACTION);//hit
	}
	void BeingStrangled(){
	}
	void Death(){
		EnemyScript enemy = prisonerScript.enemyTarget.GetComponent<EnemyScript> ();
		enemy.setDamage(1000,enemy.transform.position);
	}
	void GoToIdle(){
		GetComponent<Animator> ().SetInteger ("State", (int)ANIMATIONSTATES.Infantry.IDLE);
	}


}
