/*
 * Plays a scripted opening cinematic the first time the game runs, then hands over to the
 * loading-scene objects. Start plays it only when the stored play count is 0 and the static
 * isFirstTime is still set, and then clears that flag for the rest of the session. Otherwise Start
 * hides env and activates loadingscene at once. RunningCinematic is a timed coroutine of camera
 * cuts, sounds, animator changes and a blood splat, and about 11 seconds later it ends with the
 * same hand-over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroCinematics : MonoBehaviour {

	/// <summary>
	/// Static, so it stays false across scene reloads within one run.
	/// </summary>
	public static bool isFirstTime = true;

	public GameObject zombieCam;
	public GameObject CivilianCam;
	public GameObject PlayerCam;

	public Animator zombieAnimator;
	public Animator playerAnimator;

	public GameObject[] loadingscene;
	public GameObject env;
	public AudioSource CivilianScream;
	public AudioSource ZombieSound;
	public AudioSource SniperShot;
	public AudioSource Reload;
	public AudioSource MusicSource;
	public AudioClip BGMusic;
	public AudioClip ZombieScream;
	public AudioSource SoldierSound;

	// Use this for initialization
	void Start () {
		if( PreferenceManager.NumberOfTimesGameIsPlayed==0 && isFirstTime){
			zombieCam.SetActive(true);			
			StartCoroutine("RunningCinematic");
			isFirstTime = false;
		}
		else{

		env.SetActive(false);
		foreach ( var item in loadingscene )
		{
			item.SetActive(true);
		}	
		}
	}	
	
	// Update is called once per frame
	void Update () {
	}

	private System.Collections.IEnumerator RunningCinematic(){
		Methods.playSound(ZombieSound);
		yield return new WaitForSeconds(2f);
		zombieCam.SetActive(false);
		CivilianCam.SetActive(true);
		Methods.playSound(CivilianScream);
		yield return new WaitForSeconds(3f);
		Methods.playSound(SniperShot);
		zombieAnimator.SetInteger("State",1);
		MusicSource.PlayOneShot(ZombieScream);
		yield return new WaitForSeconds(0.5f);
		this.CivilianScream.enabled = false;
		// The splat is placed 2 units above the zombie and parented to it, so it moves with the
		// zombie.
		var bloodSplat = PoolHandler.Instance.CreateSplat(new Vector3(this.zombieAnimator.transform.position.x, this.zombieAnimator.transform.position.y+2, this.zombieAnimator.transform.position.z));
		bloodSplat.transform.parent = this.zombieAnimator.transform;
		bloodSplat.gameObject.SetActive(true);
		bloodSplat.playSplat();
		CivilianCam.transform.parent = zombieCam.transform.parent;
		MusicSource.PlayOneShot(BGMusic);
		yield return new WaitForSeconds(2f);
		CivilianCam.transform.parent = PlayerCam.transform.parent;
		CivilianCam.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		Methods.playSound(SoldierSound);
		yield return new WaitForSeconds(0.5f);
		playerAnimator.SetBool("Reload",true);
		Methods.playSound(Reload);
		yield return new WaitForSeconds(2f);
		env.SetActive(false);
		foreach ( var item in loadingscene )
		{
			item.SetActive(true);
		}
	}
}
