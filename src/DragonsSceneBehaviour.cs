/*
 * Runs the dragon level. It counts down the timer, tracks kills toward TotalDragonCount, and shows
 * the win or fail panel. Dragons register here and call back for alerts, slow motion and kill
 * counting. After the first alert, Update cues at most one airborne dragon at a time through its
 * animator. waitingForAttackEnd stays set until that dragon reports AirAttackEnded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonsSceneBehaviour : MonoBehaviour {
	List<DragonController> dragons;
	/// <summary>
	/// Set once by AlertAll; air attacks are scheduled only after it is set.
	/// </summary>
	bool alreadyAlerted;
	/// <summary>
	/// True while a cued flyer's swoop is in progress, so that no second flyer starts.
	/// </summary>
	bool waitingForAttackEnd;
	public MouseLook controlScript;
	public int TotalDragonCount = 0;
	public int DragonKilledCount = 0;
	public GameObject LevelWinFailPrefab;
	public float LevelTotalTime = 5;
	private float TimeRemaining = 0;
	public TextMesh timer;
	public TextMesh dragonCounts;
	public DragonsContractController contracts;

	void Awake(){
		if (contracts != null) {
			// Runs first so that TotalDragonCount is filled before it is copied into Constants and
			// the counter text.
			contracts.init(this);
		}
		dragons = new List<DragonController> ();
		TimeRemaining = LevelTotalTime;
		Constants.Total_Dragons = TotalDragonCount;
		this.dragonCounts.text = "(" + this.DragonKilledCount.ToString() + "/" + this.TotalDragonCount.ToString() + ")";
		StartCoroutine(playAfterFixedUpdate());
	}

	IEnumerator playAfterFixedUpdate()
	{
		// Polls once per frame until the sound container exists, then starts the music.
		while(GameObject.FindGameObjectWithTag("SoundContainer") == null){
			yield return null;
		}
		Methods.playMusic(Constants.getAudioFromContainer("GameplayBG"));
	}

	void Update () {
		if (!Methods.isPaused() && !controlScript.isMovementDisabled)
		{
			// The clock only runs once the game-tutorial flag is set, and only while the game is
			// unpaused and movement is enabled.
			if (PreferenceManager.getGameTutorialShowin ()) {
				TimeRemaining -= Time.deltaTime;
			}
			// 125.7 s shows as "2:5"; the seconds are not zero-padded.
			int minutes = (int) (TimeRemaining % 3600) / 60;
			int seconds = (int) (TimeRemaining % 60);
			timer.text = minutes + ":" + seconds;
			// Once time runs out, this repeats every frame.
			if (TimeRemaining < 0) {
				Constants.isGameOver = true;
				LevelWinFailPrefab.SetActive (true);
			}
		}

		if (alreadyAlerted && !waitingForAttackEnd) {

			int c = dragons.Count;
			bool hasGround = false;
			for (int i = 0; i < c; i++) {
				// Flyers attack only after every non-runner grounded dragon is dead or airborne.
				if (dragons [i].isGrounded && !dragons [i].isRunner && !dragons [i].isDead) {
					hasGround = true;
					break;
				}
			}

			if (!hasGround) {

				// CanAttack is cleared on every animator before the first eligible flyer, in
				// registration order, is cued.
				for (int i = 0; i < c; i++) {
					dragons [i].GetComponent<Animator> ().SetBool ("CanAttack", false);
				}

				for (int i = 0; i < c; i++) {
					if (!dragons [i].isGrounded && dragons [i].isBackInAir && !dragons[i].isDead) {
						dragons [i].GetComponent<Animator> ().SetTrigger ("CanAttack");
						dragons [i].isBackInAir = false;
						waitingForAttackEnd = true;

						Methods.playSound(Constants.getAudioFromContainer("DragonScreamFlying"));

						break;
					}
				}
			}
		}
	}

	public void RegisterDragon (DragonController dragon){
		dragons.Add (dragon);
	}

	bool isInSlowMotion = false;
	public float timeSlowLimit = 0.5f;
	/// <summary>
	/// The ramp changes timeScale by the scaled deltaTime each frame. WaitForSeconds counts scaled
	/// time, so with the default limit of 0.5 a hold of 0.5 lasts about 1 real second.
	/// </summary>
	IEnumerator slowMotion(float delay, float lenght){
		isInSlowMotion = true;
		yield return new WaitForSeconds (delay);
		while (Time.timeScale > timeSlowLimit) {
			Time.timeScale -= Time.deltaTime;
			yield return null;
		}
		Time.timeScale = timeSlowLimit;
		yield return new WaitForSeconds (lenght);
		while (Time.timeScale < 1) {
			Time.timeScale += Time.deltaTime;
			yield return null;
		}
		Time.timeScale = 1;
		isInSlowMotion = false;
	}

	public void StartSlowMotion (float delay, float lenght){
		// A request made while slow motion is running is dropped, not queued.
		if (!isInSlowMotion) {
			isInSlowMotion = true;
			StartCoroutine (slowMotion (delay, lenght));
		}
	}

    public void OnDragonDeath()
    {
        Methods.playSound(Constants.getAudioFromContainer("DragonDie"));
        DragonKilledCount++;
        // Raises the stored lifetime kill count before the achievement check reads it.
        PreferenceManager.upgradeKillShots(1);
        CheckKillAchievements();
        Constants.KIll_count_dragons++;
        this.dragonCounts.text = "(" + this.DragonKilledCount.ToString() + "/" + this.TotalDragonCount.ToString() + ")";
        // Reaching the target counts as a win.
        if (DragonKilledCount == TotalDragonCount)
        {
            Constants.isGameOver = false;
            LevelWinFailPrefab.SetActive(true);
        }
	}

    private void CheckKillAchievements()
    {
        int killedCount = PreferenceManager.getKillShots();
        // Only exact totals unlock, which works because the check runs after each single
        // increment.
        switch (killedCount)
        {
            case 1:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_1_DRAGON_ACHIEVEMENT_ID");
                break;
            case 5:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_5_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 10:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_10_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 20:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_20_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 50:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_50_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 100:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_100_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 250:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_250_DRAGONS_ACHIEVEMENT_ID");
                break;
            case 500:
                PlayServicesManager.UnlockAchievement("YOUR_KILL_500_DRAGONS_ACHIEVEMENT_ID");
                break;
        }
    }

	public void AlertAll(DragonController source){
		// Runs once per scene. Every registered dragon, including the source, gets AlertDragon,
		// but the source ignores it because it is already alert.
		if (alreadyAlerted) {
			return;
		}
		alreadyAlerted = true;
		int count = dragons.Count;
		for (int i = 0; i < count; i++) {
			dragons [i].AlertDragon (source);
		}


		Methods.stopMusic(Constants.getAudioFromContainer("GameplayBG"));
		Methods.playMusic(Constants.getAudioFromContainer("GameplayBGDragon"));


		Methods.playSound(Constants.getAudioFromContainer("DragonAlerted"));

	}

	public void AirAttackEnded(){
		// Lets Update cue the next flyer.
		waitingForAttackEnd = false;
	}
}
