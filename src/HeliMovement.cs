/*
 * Waits until Constants.BeginPressed, then flies in two phases: forward at the starting height
 * until it is above EndPoint, then turns to EndPoint's facing and descends onto it. Both phases
 * end early if the prisoner's EnemyScript is destroyed or no longer alive. HeliFlyBack, called
 * from outside, starts the return: climb back to the starting height while turning toward the
 * start, then fly forward to StartPoint.
 */
using UnityEngine;
using System.Collections;

public class HeliMovement : MonoBehaviour {

	public Transform initialPoint;
	Vector3 StartPoint;
	public Transform EndPoint;

	int index;

	public float Speed = 50f;

	float Threshold = 5f;
	float rotThreshold = 1f;

	Quaternion targetRotation;

	public PrisonerBehaviour PrisonerScript;

	IEnumerator Start () {
		// Captured before the wait so that both flights measure against the spawn position.
		StartPoint = initialPoint.position;
		while(!Constants.BeginPressed){			
			yield return new WaitForSeconds(0.1f);
		}		
		StartCoroutine("HeliFlight");
	}
	
	// Update is called once per frame
	void Update () {	
	

	}

	IEnumerator HeliFlight(){	
		// Keeps the starting height, so phase one ends within Threshold (5 units) of the spot
		// above EndPoint.
		Vector3 TargetPoint = new Vector3 (EndPoint.position.x,StartPoint.y,EndPoint.position.z);
		EnemyScript boss = PrisonerScript.GetComponent<EnemyScript>();
		// The check on boss fails once the component is destroyed, which stops the flight as well
		// as a death does.
		while(boss && boss.IsAlive && Vector3.Distance(TargetPoint,transform.position) > Threshold){
			transform.Translate (Vector3.forward * Speed * Time.deltaTime);			
			yield return null;
			
		}
		
		TargetPoint = EndPoint.position;
		targetRotation = Quaternion.LookRotation(EndPoint.forward);
		
		while(boss && boss.IsAlive && Vector3.Distance(TargetPoint,transform.position) > Threshold){	
			// Descent waits until the heading is within rotThreshold (1 degree) of EndPoint's
			// facing; until then each frame only rotates.
			if(Constants.AngleDiff((transform.rotation.eulerAngles).y, targetRotation.eulerAngles.y) > rotThreshold){	
				// Lerp by a share of the remaining angle, so turning slows as the gap shrinks.
				transform.rotation = Quaternion.Lerp(transform.rotation , targetRotation , Time.deltaTime*0.5f);
			}
			else{				
				transform.Translate(-1 * transform.up * Speed / 2 * Time.deltaTime  );
			}
			yield return null;
		}
		
		yield return new WaitForSeconds (5);
		
	}
	
	public void HeliFlyBack(){
	StartCoroutine("FlyBack");
	}

	IEnumerator FlyBack(){

		yield return new WaitForSeconds (3);

		// Aims for the spot above EndPoint at the starting height, so this loop is the climb.
		Vector3 TargetPoint = new Vector3 (EndPoint.position.x, StartPoint.y , EndPoint.position.z);
		// Faces from that spot back toward StartPoint, ready for the forward leg.
		targetRotation = Quaternion.LookRotation(StartPoint - TargetPoint);

		Debug.Log ("Rising" + Vector3.Distance(TargetPoint,transform.position));

		while (Vector3.Distance (TargetPoint, transform.position) > Threshold) {
			
			transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * 2.0f);
						
			Debug.Log(Vector3.Distance(TargetPoint,transform.position));
			transform.Translate (transform.up * Speed / 2 * Time.deltaTime);
			yield return null;		
		}

		TargetPoint = StartPoint;
		
		while (Vector3.Distance (TargetPoint, transform.position) > Threshold) {
			
			Debug.Log(Vector3.Distance(TargetPoint,transform.position));
			// Forward is the local axis, so this leg relies on the turn made during the climb.
			transform.Translate (Vector3.forward * Speed / 2 * Time.deltaTime);
			yield return null;		
		}		
		
		
		
	}
	
	
}
