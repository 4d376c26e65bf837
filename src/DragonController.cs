/*
 * Drives one dragon. A grounded dragon plays random idle animations and may wander on its
 * NavMeshAgent; when hit or alerted it flees, takes off, or chases the player and breathes fire or
 * claws. An airborne dragon runs swoop attacks that are cued through its animator. Each instance
 * registers with the scene's DragonsSceneBehaviour in Start. The scene reads isGrounded, isRunner,
 * isDead and isBackInAir to pick one flyer at a time, and it relays alerts back through
 * AlertDragon. An attack ends the game through PlayerHit unless isHit was set first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DragonController : MonoBehaviour {
	public Animator anim;
	/// <summary>
	/// Local position that groundToAirTransition tweens the dragon to after take-off.
	/// </summary>
	public Vector3 flightPos;
	public bool isGrounded;
	private bool isAttacking;
	/// <summary>
	/// Becomes true when GroundAttack runs. While it is false, Update starts a ground attack on
	/// proximity, and GotHit and GotAlerted branch on it.
	/// </summary>
	private bool canHit;
	public bool isDead;
	/// <summary>
	/// Set when an airborne dragon is hit, so that PlayerHit skips the game over for the current
	/// attack.
	/// </summary>
	public bool isHit;
	public bool isFireBreather = true;

	private bool isFirring;
	/// <summary>
	/// Speed in units per second, which Update scales by deltaTime and compares with the frame's
	/// movement. For example, 10 at 0.02 s per frame means anything over 0.2 units counts as
	/// walking.
	/// </summary>
	public float walkThreshold = 10;
	private Vector3 lastPos;
	private Transform player;
	public ParticleSystem fire;
	public float groundDistanceFromPlayerLim = 30;
	public float delayAfterAttack = 5f;
	/// <summary>
	/// The scene controller picks only flyers with this set for the next swoop, and clears it.
	/// WaitAfterAttack and groundToAirTransition set it again.
	/// </summary>
	public bool isBackInAir = true;
	public bool isRunner = false;

	private bool isRunningAway = false;
	public Transform runAwayPos;
	public bool isGroundToAir;
	public float groundToAirTransitionDelay;
	private bool isAlert;
	DragonsSceneBehaviour mainController;
	public float startMoveDelay;


	void Awake()
	{
		if (isGrounded){
			GetComponent<Animator> ().enabled = false;
			anim.Play ("idle");
		}
		// Holds the fire particles until dragonBreath calls Play.
		fire.Pause ();
	}

	void Start () {
        Debug.Log("Dragon controller : " + this.transform.name);

		mainController = FindObjectOfType<DragonsSceneBehaviour> ();
		// Registration uses the scene controller's list, which is created in its Awake; Unity runs
		// that before any Start.
		mainController.RegisterDragon (this);

		player = GameObject.FindGameObjectWithTag ("Player").transform;
		lastPos = transform.position;
	
		if (isGrounded) {
			StartCoroutine (idle ());
			// Random wandering begins only once the stored store-tutorial flag is set.
			if (PreferenceManager.getStoreTutorialShown ()) {
				StartCoroutine (randomMoveGround ());
			}
		}
	}

	void Update () {

		if (isDead) {
			return;
		}

		if (isGrounded) {
			if (Vector3.Distance (transform.position, lastPos) > (walkThreshold * Time.deltaTime)) {
				anim.SetBool ("IsWalking", true);
			} else {
				anim.SetBool ("IsWalking", false);
			}

			// Proximity attack: disabling the agent halts the dragon in place before it breathes
			// or claws.
			if (!canHit && Vector3.Distance (transform.position, player.position) < groundDistanceFromPlayerLim) {
				GetComponent<NavMeshAgent> ().enabled = false;
				mainController.StartSlowMotion (0, 0.5f);
				GroundAttack ();
			}
		}
		lastPos = transform.position;
	}

	/// <summary>
	/// Clears isHit so that a hit from an earlier dive no longer protects the player in this one.
	/// The slow motion starts after 2 s.
	/// </summary>
	void DiveStart(){
		Constants.FlyingDragonAttackStart=true;
		if (anim != null) {
			anim.SetTrigger ("SwoopStart");
		}
		mainController.StartSlowMotion (2, 0.5f);
		if (isHit) {
			isHit = false;
		}
	}

	void DiveEnd(){
		if (anim != null) {
			anim.SetTrigger ("SwoopEnd");
		}
		isFirring = false;
		isHit = false;
		// Releases the scene's air-attack lock so another flyer can be cued. This dragon becomes
		// eligible again after delayAfterAttack.
		mainController.AirAttackEnded ();
		Invoke ("WaitAfterAttack", delayAfterAttack);
	}

	void StartAttack(){
		if (anim != null) {
			Constants.isDeadByBite = true;
			// Fire breathers ignite after 0.5 s and call PlayerHit 2 s later. Other dragons
			// trigger FlyAttack after 1 s.
			if (isFireBreather) {
				isFirring = true;
				anim.SetTrigger ("FlyBreath");
				StartCoroutine (dragonBreath (2, 0.5f));
			} else {
				StartCoroutine (AttackAfterDelay ());
			}
		}
	}

	IEnumerator AttackAfterDelay (){
		yield return new WaitForSeconds (1f);
		anim.SetTrigger ("FlyAttack");
	}

	void WaitAfterAttack (){
		isBackInAir = true;
	}

	public void PlayDeathAnim(){
		// The kill is counted first. StopAllCoroutines then cancels any pending breath or claw
		// timer, so no PlayerHit follows the death.
		mainController.OnDragonDeath ();
		StopAllCoroutines ();
		anim.SetBool ("IsDead", true);
		if (isGrounded) {
			anim.SetTrigger("GroundDie");
			GetComponent<NavMeshAgent> ().enabled = false;
		} else {
			anim.SetTrigger ("FallDown");
			// Frees the swoop lock held by a flying dragon that dies mid-attack.
			mainController.AirAttackEnded ();
		}
		isDead = true;
	}

	IEnumerator idle(){
		// The loop condition is checked only before each 5–15 s wait. The two idle variants are
		// chosen roughly evenly.
		while (isGrounded && !isAttacking && !isDead) {
			yield return new WaitForSeconds (Random.Range (5f, 15f));
			if (Random.Range (0f, 100f) > 50f) {
				anim.SetTrigger ("GroundIdle1");
				Methods.playSound(Constants.getAudioFromContainer("DragonIdle"));
			} else {
				anim.SetTrigger ("GroundIdle2");
				Methods.playSound(Constants.getAudioFromContainer("DragonScream"));
			}
		}
	}

	void GotHit(){

		if (isDead) {
			return;
		}
		// Only the first hit broadcasts. Setting isAlert beforehand makes AlertDragon ignore this
		// dragon when AlertAll reaches it.
		if (!isAlert) {
			isAlert = true;
			mainController.AlertAll (this);
		}
		if (isGroundToAir && isGrounded) {
			isGrounded = false;
			StopAllCoroutines ();
			StartCoroutine (groundToAirTransition ());
			// Returns early so that the airborne block below does not run, even though isGrounded
			// is now false.
			return;
		} else if (isGrounded && isRunner) {
			if (isRunningAway) {
				anim.SetTrigger ("GroundGotHit");
				return;
			}
			StopAllCoroutines ();
			isRunningAway = true;
			anim.SetTrigger ("GroundGotHit");
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			agent.Stop ();
			// The flee destination is set only once the game-tutorial flag is set; otherwise the
			// agent stays stopped.
			if(PreferenceManager.getGameTutorialShowin()) {
				agent.SetDestination (runAwayPos.position);
				agent.Resume ();
			}
		} else if (!isGrounded && isRunner) {
			if (isRunningAway) {
				return;
			}
			StopAllCoroutines ();
			isRunningAway = true;
			GetComponent<Animator> ().enabled = false;
			// Flying runners lose their animator and are tweened 10000 units forward over 4 s.
			LeanTween.move (gameObject, transform.position + gameObject.transform.forward * 10000f, 4f);
		} else if (isGrounded && !isAttacking) {
			isAttacking = true;
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			anim.SetTrigger ("GroundGotHit");
			agent.Resume ();
			Constants.FireDragonAttackStart = true;
			// The chase target is the player's position at this moment and is not updated
			// continuously.
			agent.SetDestination (player.position);
		} else if (isGrounded && isAttacking && canHit) {
			// Already attacking: this cancels the running breath and its pending PlayerHit, then
			// retries the attack 5 s later.
			fire.Stop ();
			StopAllCoroutines ();
			StartCoroutine (GroundAttackAfterDelay (5f));
			mainController.StartSlowMotion (0, 0.5f);
			anim.SetTrigger ("GroundGotHit");
		} else if (isGrounded && isAttacking && !canHit) {
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			anim.SetTrigger ("GroundGotHit");
			agent.Stop ();
			// Still approaching: pauses 0.5 s before heading for the player again.
			StartCoroutine (RestartMovingAfterDelay (0.5f, agent));
		}


		if (!isGrounded) {
			isHit = true;
			if (isFirring) {
				fire.Stop ();
				// Stopping coroutines here cancels the dragonBreath call to PlayerHit for this
				// dive.
				StopAllCoroutines ();
			}
		}
	}

	/// <summary>
	/// Reached through AlertDragon. It mirrors GotHit without hit animations or a broadcast.
	/// Airborne runners are not sent away, and a stopped chaser waits 5 s rather than 0.5 s.
	/// </summary>
	void GotAlerted(){

		if (isDead) {
			return;
		}
		if (isGroundToAir && isGrounded) {
			isGrounded = false;
			StopAllCoroutines ();
			StartCoroutine (groundToAirTransition ());
		} else if (isGrounded && isRunner) {
			if (isRunningAway) {
				return;
			}
			StopAllCoroutines ();
			isRunningAway = true;
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			agent.Stop ();
			if(PreferenceManager.getGameTutorialShowin()) {
				agent.SetDestination (runAwayPos.position);
				agent.Resume ();
			}
		} else if (isGrounded && !isAttacking) {
			isAttacking = true;
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			agent.Resume ();
			agent.SetDestination (player.position);
		} else if (isGrounded && isAttacking && canHit) {
			fire.Stop ();
			StopAllCoroutines ();
			StartCoroutine (GroundAttackAfterDelay (5f));
			mainController.StartSlowMotion (0, 0.5f);
		} else if (isGrounded && isAttacking && !canHit) {
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			agent.Stop ();
			StartCoroutine (RestartMovingAfterDelay (5f, agent));
		}
	}

	IEnumerator groundToAirTransition(){
		yield return new WaitForSeconds (groundToAirTransitionDelay);
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		anim.Play ("flyBegin");
		// Once the agent is gone, GetComponent<NavMeshAgent> returns null; RestartMovingAfterDelay
		// checks for that.
		Destroy (agent);
		yield return new WaitForSeconds (2f);
		// Moves for 5 s while rotating to zero for 4 s. The 5 s wait below lets the move finish
		// before the animator is restored.
		LeanTween.moveLocal (gameObject, flightPos, 5f);
		LeanTween.rotateLocal (gameObject, Vector3.zero, 4f);
		yield return new WaitForSeconds (5f);
		GetComponent<Animator> ().enabled = true;
		isBackInAir = true;
	}

	void PlayerHit(){
		if (!isHit) {
			// isGameOver true marks a loss for the result panel; OnDragonDeath sets it to false
			// for a win.
			Constants.isGameOver = true;
			mainController.controlScript.isZoomed = false;
			mainController.LevelWinFailPrefab.SetActive (true);
		}
	}

	IEnumerator GroundAttackAfterDelay(float delay){
		yield return new WaitForSeconds (delay);
		isAttacking = true;
		GroundAttack ();
	}

	IEnumerator RestartMovingAfterDelay(float delay, NavMeshAgent agent){
		yield return new WaitForSeconds (delay);

		// The agent may have been destroyed by a take-off during the wait.
		if (agent != null) {
			agent.Resume ();
			agent.SetDestination (player.position);
		}
	}



	/// <summary>
	/// The player is hit 2.5 s later for fire or 1 s later for claws. The claw sound plays
	/// immediately.
	/// </summary>
	void GroundAttack(){
		canHit = true;
		if (isFireBreather) {
			anim.SetTrigger ("GroundBreath");
			StartCoroutine (dragonBreath (2, 0.5f));
		} else {
			if (Random.Range (0f, 100f) > 50f) {
				anim.SetTrigger ("GroundAttack1");
				StartCoroutine (attackHitAfterDelay(1f));
			} else {
				anim.SetTrigger ("GroundAttack2");
				StartCoroutine (attackHitAfterDelay(1f));
			}

			Methods.playSound (Constants.getAudioFromContainer ("DragonClaw"));

		}
	}

	/// <summary>
	/// delay is the wait before ignition and time is the burn length. With (2, 0.5), fire starts at
	/// 0.5 s and PlayerHit runs at 2.5 s.
	/// </summary>
	IEnumerator dragonBreath(float time, float delay){
		yield return new WaitForSeconds (delay);
		fire.Play ();

		Methods.playSound(Constants.getAudioFromContainer("DragonFire"));
		yield return new WaitForSeconds (time);
		PlayServicesManager.UnlockAchievement("YOUR_DRAGON_BREATH_ACHIEVEMENT_ID");
		PlayerHit ();
		fire.Stop ();
	}

	IEnumerator randomMoveGround(){
		yield return new WaitForSeconds (startMoveDelay);
		while (isGrounded && !isAttacking) {
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			agent.Resume ();
			// Heads 50–80 units along the current facing, then picks again after 10–30 s.
			agent.SetDestination (transform.position + (transform.forward * UnityEngine.Random.Range (50f, 80f)));
			yield return new WaitForSeconds (Random.Range (10f, 30f));
		}
	}



	IEnumerator attackHitAfterDelay(float delay){
		yield return new WaitForSeconds (delay);
		PlayerHit ();
	}


	public void AlertDragon (DragonController source){
		// The isAlert guard lets GotAlerted run at most once per dragon.
		if (!isAlert) {
			isAlert = true;
			GotAlerted ();
		}
	}

	void FallingHitGround(){
		anim.SetTrigger ("HitGround");
		GetComponent<Animator> ().enabled = false;
	}
}
