/*
 * Drives an enemy that, after the begin flag and its start delay, climbs a wall, crosses onto the
 * roof, then walks to its target and deals heavy damage there. LeanTween completion callbacks hand
 * each stage to the next. When the enemy is no longer alive and DontPause is off, its tweens are
 * cancelled, and a climbing enemy slides back to its start.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DClimberZombie: MonoBehaviour
{
	public float climbHeight = 10f;
	public float climbSpeed = 2f;
	
	Vector3 startPos;
	ModelAnimatorScript anim;
	bool isClimbing = false;

	IEnumerator Start()
	{		
		EnemyScript e = GetComponent<EnemyScript>();
		
		while( !Constants.BeginPressed) {
			yield return null;
		}	
		
		yield return new WaitForSeconds(e.behaviourStartDelay);				
		anim = GetComponent<ModelAnimatorScript>();
		anim.getAnimator.Play("Climb");
		
		startPos = transform.position;	
		// The duration is height over speed, so the defaults give 10 / 2 = 5 seconds at constant
		// speed.
		LeanTween.moveLocalY(gameObject,transform.localPosition.y + climbHeight, climbHeight/climbSpeed).setEase(LeanTweenType.linear).setOnComplete(ReachedTop);
		isClimbing = true;
		
		while( e.IsAlive || Constants.DontPause) {
			yield return null;
		}
		LeanTween.cancel(gameObject);
		// isClimbing is cleared in ReachedTop, so an enemy that dies on the roof or while walking
		// stays where it stopped.
		if( isClimbing) {
			LeanTween.move(gameObject,startPos,1.3f);
		}		
	}	
	void ReachedTop() {
		anim.getAnimator.CrossFade("WallToRoof", 1f);
		isClimbing = false;
		((CapsuleCollider)GetComponent<Collider>()).center = new Vector3(0f,0.53f,-0.01f);		
		LeanTween.moveLocal(gameObject, 
				new Vector3(transform.localPosition.x - 1.31102f,transform.localPosition.y + 1.51858f,transform.localPosition.z - 2.1819f),2f)
				.setOnComplete(StartMovingToTarget)
				.setEase(LeanTweenType.linear);		
	}
	void StartMovingToTarget() {
		StartCoroutine("behaviour");
	}
	
	IEnumerator behaviour() {
		EnemyScript e = GetComponent<EnemyScript>();
		Vector3 tar = e.target.transform.position;
		transform.LookAt (new Vector3(tar.x, transform.position.y, tar.z));
		anim.playAnim (ANIMSTATES.Infantry.WALKING);
		// Both horizontal tweens share this duration, taken from straight-line distance over
		// climbSpeed, while the height drops in a quarter second.
		float duration = Vector3.Distance (transform.position, e.target.transform.position) / climbSpeed;
		LeanTween.moveX (gameObject, tar.x, duration).setEase (LeanTweenType.linear);
		LeanTween.moveZ (gameObject, tar.z, duration).setEase (LeanTweenType.linear);
		LeanTween.moveY (gameObject, tar.y, 0.25f).setEase (LeanTweenType.linear);
		while (e.IsAlive) {
			if(Vector3.Distance (transform.position, e.target.transform.position) <= e.targetDistanceThreshold){
				LeanTween.cancel (gameObject);
				anim.playAnim( ANIMSTATES.Infantry.IDLE);
				EnemyScript es = e.target.GetComponent<EnemyScript>();
				if( es != null && es.IsAlive) {
					es.setDamage( 1000, e.target.transform.position);
				}
				GetComponent<EnemyScript>().OnStaticTargetReachedLocal();
				break;
			}
			yield return null;
		}
	}
	
	void Update () {
	
	}
	
}
