/*
 * Runs an air strike. launchStrike returns the jet to its start and aims it at the player in yaw
 * only, and a coroutine flies it forward every frame. When its z comes within 0.2 of the player's,
 * it spawns the whole bomb count once, each with a random tilt. Five seconds later it stops the
 * flight, raises OnAirstrikeComplete and hides the jet. Bomb count and damage both come from the
 * stored air strike level.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript: MonoBehaviour {

	public GameObject player;
	public GameObject jet;
	public AirStrikeBomb bombPrefab;
	private float distance;

	private const float MAX_THROW_ANGLE = 15f;

	private const float DROP_BOMB_DISTANCE = 0.2f;
	private const float ROTATION_SPEED = 100f;

	private int mAirStrikeLevel;
	private int mTotalBombs;
	private bool bombsDropped;

	private Vector3 startingPos;

	public AudioSource jetSound;
	public AudioSource launchSound;

	public float SPEED = 100f;

	// Use this for initialization
	void Start ()
	{
		setPowerDetails();

		ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab, mTotalBombs);
	}

	public void launchStrike()
	{
		resetPowerSettings ();
		StartCoroutine ("moveJets");
		Methods.playSound (jetSound);
	}

	public void resetPowerSettings()
	{
		bombsDropped = false;
		jet.SetActive (true);
		jet.transform.position = startingPos;
		jet.transform.LookAt (player.transform.position);
		// Pitch is zeroed so the jet flies level even when the player is above or below it.
		jet.transform.eulerAngles = new Vector3 (0,jet.transform.eulerAngles.y,jet.transform.eulerAngles.z);
		setPowerDetails ();
	}
		
	IEnumerator moveJets()
	{
		for(;;){

		yield return new WaitForEndOfFrame();

			distance = (jet.transform.position.z - player.transform.position.z);

			// Only z is compared, so the drop fires as the jet crosses the player's z regardless
			// of x; bombsDropped limits it to one volley per launch.
			if (Mathf.Abs(distance) < DROP_BOMB_DISTANCE && !bombsDropped) {

				Methods.playSound (launchSound);
				bombsDropped = true;
				for (int c = 0; c < mTotalBombs; c++) {

					// Integer Random.Range(0,100) gives 0–99, so 1 is picked in 51 of 100 cases
					// and -1 in 49.
					var xComp = Random.Range (0, 100) <= 50 ? 1 : -1;
					var zComp = Random.Range (0, 100) <= 50 ? 1 : -1;

					// Each bomb gets up to 15 degrees of pitch and roll with random signs; for
					// example, zComp -1 with a roll of 7.5 gives an x rotation of -7.5.
					var bomb = bombPrefab.Spawn (jet.transform.position,
						               Quaternion.Euler (zComp * Random.Range (0f, MAX_THROW_ANGLE), 0, xComp * Random.Range (0f, MAX_THROW_ANGLE)));
					bomb.dropBomb (player.transform.position.y);
				} 

				StartCoroutine ("recycleSelf");
			} 

			jet.transform.position += jet.transform.forward * SPEED * Time.deltaTime;

			yield return Methods._sync(this);
		}
	}

	public static event System.Action OnAirstrikeComplete;
	IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds (5f);
		StopCoroutine ("moveJets");

		if (OnAirstrikeComplete != null)
			OnAirstrikeComplete ();
		jet.SetActive (false);
	}

	public void setPowerDetails()
	{
		startingPos = jet.transform.position;

		mAirStrikeLevel = PreferenceManager.getAirStrikeLevel ();

		// Below LV_AIRSTRIKE_2 the strike drops 10 bombs.
		if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3){
			mTotalBombs = 18;
		}else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2){
			mTotalBombs = 14;
		}else{
			mTotalBombs = 10;
		}

		// Damage grows by 5 per level (level 2 gives 40) and is stored in a shared static field.
		Constants.AIRSTRIKE_DAMAGE = 30 + mAirStrikeLevel * 5;
	}
}
