using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;

/// <summary>
/// Health, death and the kill events of anything the player can shoot: the people of a sniper
/// mission (started by Sniper3DEnemyHandler) and the wave enemies EnemySpawnManager spawns
/// through onSpawn.
/// </summary>
public class EnemyScript : MonoBehaviour {
	private const float RECYCLE_TIME = 4f;

	public static event Action OnEnemyKilled;
	public static event Action OnCivilianKilled;
	public static event Action OnEnemyExit;
	public static event Action OnDriverKilled;
	// Set once a civilian dies; MoveCar stops driving its path.
	public static bool StopAllCars;

	public event Action<EnemyScript> OnEnemyDead;

	public float health = 100;
	public bool isSoldier = true;
	public bool isCivilian;
	public bool isCop;
	public bool isVehical;
	public bool isDriver;
	public float behaviourStartDelay;
	public GameObject target;
	public float targetDistanceThreshold = 1.5f;
	public AudioSource deathSound;
	public AudioSource crashAudio;

	protected EnemyDO myData;
	Transform exitPoint;
	Vector3 hitFrom;

	public bool IsAlive {
		get { return health > 0; }
	}

	public GameObject getTarget () {
		return target;
	}

	/// <summary>
	/// Returns true only for the hit that kills; a dead enemy takes no more damage. pFrom is
	/// where the damage came from.
	/// </summary>
	public bool setDamage (float pDamage, Vector3 pFrom) {
		if (!IsAlive)
			return false;
		hitFrom = pFrom;
		health -= pDamage;
		if (IsAlive) {
			DragonController dragon = GetComponent<DragonController> ();
			if (dragon)
				dragon.SendMessage ("GotHit");
			return false;
		}
		die ();
		return true;
	}

	void die () {
		health = 0;
		StopAllCoroutines ();
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		if (agent)
			agent.enabled = false;
		if (!isCivilian)
			LMC.g_enemyUnitsRemaining--;
		// The last soldier's death waits for MouseLook's kill shot, which plays it when the
		// bullet lands. The death shows before the events, whatever their listeners do.
		if (!isSoldier || isCivilian || isVehical || LMC.g_enemyUnitsRemaining > 0)
			playDeathAnimation ();
		if (myData != null)
			StartCoroutine ("recycleAfterDeath");
		if (isCivilian) {
			Constants.CivillianWasCop = isCop;
			StopAllCars = true;
			if (OnCivilianKilled != null)
				OnCivilianKilled ();
		} else {
			if (exitPoint != null)
				LMC.totalEnemyUnitsInScene--;
			if (OnEnemyKilled != null)
				OnEnemyKilled ();
		}
		if (isDriver && OnDriverKilled != null)
			OnDriverKilled ();
		if (OnEnemyDead != null)
			OnEnemyDead (this);
	}

	public virtual void playDeathAnimation () {
		Methods.playSound (deathSound);
		DragonController dragon = GetComponent<DragonController> ();
		if (dragon) {
			dragon.PlayDeathAnim ();
			return;
		}
		// Shot from in front it falls back, from behind it falls forward.
		if (Vector3.Dot (transform.forward, hitFrom - transform.position) >= 0)
			playAnim (ANIMATIONSTATES.Infantry.DEATH);
		else
			playAnim (ANIMATIONSTATES.Infantry.DEATHFROMBACK);
	}

	IEnumerator recycleAfterDeath () {
		yield return new WaitForSeconds (RECYCLE_TIME);
		this.Recycle ();
	}

	/// <summary>
	/// Called by the spawn manager right after the pool hands this unit out. With an exit point
	/// (Point A to B) it runs there and escapes; without one (Survival) it closes in on the
	/// player to its fire distance and fires every fireRate seconds.
	/// </summary>
	public void onSpawn (EnemyDO pData, Transform pExit) {
		myData = pData;
		exitPoint = pExit;
		health = pData.health;
		target = Methods.getPlayer ();
		Constants.totalSpawn++;
		StopAllCoroutines ();
		StartCoroutine ("spawnBehaviour");
	}

	IEnumerator spawnBehaviour () {
		Vector3 goal = exitPoint != null ? exitPoint.position : target.transform.position;
		// Units keep their own height, so copters stay in the air.
		goal.y = transform.position.y;
		float stopAt = exitPoint != null ? targetDistanceThreshold : myData.fireDistance;
		transform.LookAt (goal);
		playAnim (ANIMATIONSTATES.Infantry.MALERUN);
		while (Vector3.Distance (transform.position, goal) > stopAt) {
			yield return new WaitForEndOfFrame ();
			transform.position = Vector3.MoveTowards (transform.position, goal, myData.moveSpeed * Time.deltaTime);
			yield return Methods._sync (this);
		}
		if (exitPoint != null) {
			exitLevel ();
			yield break;
		}
		OnStartingFire ();
		while (!LMC.gameplayOver) {
			yield return new WaitForSeconds (myData.fireRate);
			OnGunFired ();
		}
	}

	void exitLevel () {
		LMC.totalEnemyUnitsInScene--;
		if (OnEnemyExit != null)
			OnEnemyExit ();
		this.Recycle ();
	}

	public virtual void OnStartingFire () {
		playAnim (ANIMATIONSTATES.Infantry.SHOOT);
	}

	/// <summary>
	/// One shot at the target. Gunfire reaches the player through DamageHealth, which lets
	/// about one shot in three hit.
	/// </summary>
	public virtual void OnGunFired () {
		PlayerScript player = target.GetComponent<PlayerScript> ();
		if (player) {
			player.CalculateEnemyDirection (transform);
			player.DamageHealth (myData.damage);
		}
	}

	/// <summary>
	/// Started by Sniper3DEnemyHandler after Begin. An enemy with a target and a NavMeshAgent
	/// walks to it and kills it; the others keep their place.
	/// </summary>
	public IEnumerator StartBehaviour () {
		yield return new WaitForSeconds (behaviourStartDelay);
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		if (!IsAlive || target == null || agent == null)
			yield break;
		playAnim (ANIMATIONSTATES.Infantry.MALEWALK);
		agent.SetDestination (target.transform.position);
		while (IsAlive && Vector3.Distance (transform.position, target.transform.position) > targetDistanceThreshold)
			yield return null;
		if (!IsAlive)
			yield break;
		agent.Stop ();
		EnemyScript victim = target.GetComponent<EnemyScript> ();
		if (victim != null && victim.IsAlive)
			victim.setDamage (1000, target.transform.position);
		OnStaticTargetReachedLocal ();
	}

	/// <summary>
	/// The enemy got to its target: it stays there and counts as having got through.
	/// </summary>
	public void OnStaticTargetReachedLocal () {
		playAnim (ANIMATIONSTATES.Infantry.IDLE);
		if (OnEnemyExit != null)
			OnEnemyExit ();
	}

	public void DieAfter (float pSeconds) {
		StartCoroutine (dieAfterRoutine (pSeconds));
	}

	IEnumerator dieAfterRoutine (float pSeconds) {
		yield return new WaitForSeconds (pSeconds);
		setDamage (health, transform.position);
	}

	/// <summary>
	/// An airstrike bomb's blast collider (its particles) deals the airstrike damage.
	/// </summary>
	protected void OnTriggerEnter (Collider other) {
		AirStrikeBomb bomb = other.GetComponentInParent<AirStrikeBomb> ();
		if (bomb && other.gameObject == bomb.particles.gameObject)
			setDamage (Constants.AIRSTRIKE_DAMAGE, other.transform.position);
	}

	// Invoked by name when a falling vehicle hits the ground.
	protected void crashSound () {
		Methods.playSound (crashAudio);
	}

	protected void playAnim (ANIMATIONSTATES.Infantry pAnim) {
		ModelAnimatorScript model = GetComponent<ModelAnimatorScript> ();
		if (model)
			model.playAnim (pAnim);
	}
}
