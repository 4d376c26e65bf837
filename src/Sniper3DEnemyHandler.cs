/*
 * Runs a level. It shows the environment or hides it for training mode, seeds the remaining-enemy
 * count, waits for the begin flag, then starts the behaviour of every child enemy. Static enemy,
 * dummy and civilian events decide the outcome. A civilian death or an external call fails the
 * level after one second, and a kill that finds no enemies remaining completes it after three.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DEnemyHandler : MonoBehaviour {
	public PlayerScript player;
	public HudScript hud;
	public bool isTimed = false;
	public string FailureMessage;
	public bool IsTrainingMode = false;
	public int totalEnemies = 1;
	public float levelDuration = 60;	
	
	IEnumerator Start () {
		if( IsTrainingMode) {
			EnvironmentLoadingManager.GetInstance ()._Environment.gameObject.SetActive(false);
		} else {
			EnvironmentLoadingManager.GetInstance ()._Environment.gameObject.SetActive(true);
		}
		LMC.g_enemyUnitsRemaining = totalEnemies;
		
		// The flag is cleared here so the child enemies wait for a fresh press even if it was left
		// set.
		Constants.BeginPressed = false;	        
		while( !Constants.BeginPressed) {
			yield return null;
		}
		int max = transform.childCount;
		for( int i = 0; i < max; i++) {
			EnemyScript es = transform.GetChild(i).GetComponent<EnemyScript>();
			if( es ) {
				StartCoroutine( es.StartBehaviour());
			}
		}
		yield break;		
	}	
	
	void Update () {
		
		if( !Constants.BeginPressed) {
			return;
		}
		if( LMC.gameplayOver) {
			return;
		}
		
		// The countdown also runs in untimed levels, but it only ends the game when isTimed is
		// set.
		levelDuration -= Time.deltaTime;
		if( levelDuration <= 0) {
			if( isTimed) {
				ForceGameOver ();
				hud.SetFailReasonText(FailureMessage);				
			}
		}
	}

	void OnEnable () {

		EnemyScript.OnEnemyExit += enemySuccessed;
		EnemyScript.OnEnemyKilled += enemyKilled;
		FiringRangeDummy.OnDummyHit += OnDummyHit;
		EnemyScript.OnCivilianKilled += civilianKilled;
	}
	void OnDisable () {
		
		EnemyScript.OnEnemyExit -= enemySuccessed;
		EnemyScript.OnEnemyKilled -= enemyKilled;
		FiringRangeDummy.OnDummyHit -= OnDummyHit;
		EnemyScript.OnCivilianKilled -= civilianKilled;
	}

	void enemySuccessed() {

	}
	
	void civilianKilled() {
		if( Constants.IsKilledByPlayer) {

			if (!Constants.CivillianWasCop) {
				hud.SetFailReasonText ("You killed a Civillian");		
			}else{
				hud.SetFailReasonText ("You killed a Cop");		
			}
		} else {
			hud.SetFailReasonText(FailureMessage);
		}
		
		Constants.IsKilledByPlayer = false;
		Invoke ("ForceGameOver", 1f);

	}	

	public void GameOverExternalInterface() {
		hud.SetFailReasonText(FailureMessage);
		Invoke ("ForceGameOver", 1f);
	}
	
	private void ForceGameOver() {
		// Failure is signalled by dealing the player an overwhelming amount of damage.
		player.setDamage(999999);
        LMC.gameplayOver = true;
	}
	
	void enemyKilled() {

        if (!LMC.gameplayOver && LMC.g_enemyUnitsRemaining <= 0)
        {
			Invoke("OnLevelComplete", 3f);
			// Setting the flag at once stops a later kill from scheduling a second completion
			// during the three-second wait.
			LMC.gameplayOver = true;
		}		
	}
	void OnDummyHit() {
		enemyKilled ();
	}	

	public void OnLevelComplete() {
		player.hideGuns ();
		PreferenceManager.setLevelNumber (Constants.Selected_Level);
		player.controlScript.enabled = false;
		hud.lvlComplete();
		
		
	}
}
