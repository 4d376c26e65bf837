/*
 * Trigger zone. The first Vehicle to enter halts its AeroplaneAiControl, subscribes to
 * EnemyScript.OnEnemyKilled, and enables the listed prisoners one per second, panicking those not
 * flagged otherwise. The last counted kill releases the helicopter and unsubscribes.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Aeroplane;

public class HeliToEnemyEncounter : MonoBehaviour
{
	public PrisonerBehaviour[] EnemiesToBeActivated;
	public bool is_first_time = true;
	AeroplaneAiControl _helicopter;

	int killCounter;

	PrisonerBehaviour enemyP;


	void Start ()
	{
		// The counter is counted down by every OnEnemyKilled event raised while subscribed. With 3
		// enemies, the third event restores the vehicle.
		killCounter = EnemiesToBeActivated.Length;
	}

	void Update ()
	{			

	}
	
	public IEnumerator OnTriggerEnter (Collider other)
	{
		
		if (is_first_time && other.gameObject.tag == "Vehicle") {
			is_first_time = false;			
			// The flag and the disabled collider together keep a later entry from starting the
			// encounter again.
			gameObject.GetComponent<Collider> ().enabled = false;
			if (EnemiesToBeActivated != null) {
				EnemyScript.OnEnemyKilled += OnEncounterFinished;
				_helicopter = other.gameObject.GetComponentInParent<AeroplaneAiControl> ();
				_helicopter.StopHeli = true;
				
				foreach (PrisonerBehaviour enemy in EnemiesToBeActivated) {	
				
					enemy.enabled = true;
					enemyP = enemy;
					// Unity runs this as a coroutine, so each enemy panics one second after it is
					// enabled.
					yield return new WaitForSeconds (1);
					if (!enemyP.should_not_panic_if_activated){
						enemyP.Panic ();
					}
				
				}
				
			} else {
				
				Debug.Log ("No enemies to encounter");
			}
			
		}
		
	}
	
	public void startShootstate(){
		gameObject.GetComponent<Collider> ().enabled = false;
		// Acts on the most recently enabled enemy.
		enemyP.Panic();
		
	}
	
	public void OnEncounterFinished ()
	{
		if (killCounter > 1) {
			killCounter--;
		} else {			
			RestoreOriginalSpeedOfVehicle ();
			
			EnemyScript.OnEnemyKilled -= OnEncounterFinished;
		}
				
		
	}

	public void RestoreOriginalSpeedOfVehicle(){		
		_helicopter.StopHeli = false;	
	}
	
	
}
