/*
 * At Start, sets the Animator's "State" to 0 for idle or 1 for walk. After startAnimTime seconds
 * it switches to 2 when Aim is set, or back to 0 otherwise. FadeInOut fades the camera and,
 * disableTime seconds later, deactivates both this object and the camera.
 */
using UnityEngine;

public class AnimateGameplayModel : MonoBehaviour {

	public StartupEnumType startingAnim;
	public Camera cam;
	public float startAnimTime=4;
	public float disableTime=4;
	public bool Aim = true;
	// Use this for initialization
	void Start () {

		switch (startingAnim)
		{
		case StartupEnumType.IDLE:
			GetComponent<Animator> ().SetInteger ("State", 0);
			break;
		case StartupEnumType.WALK:
			GetComponent<Animator> ().SetInteger ("State", 1);
			break;
		default:
			break;
		}
		Invoke ("AimAnimation",startAnimTime);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void AimAnimation()
	{
		if (Aim == true) {
			GetComponent<Animator> ().SetInteger ("State", 2);
		}
		else
		{
			GetComponent<Animator> ().SetInteger ("State", 0);
		}
	}
	public enum StartupEnumType
	{
		IDLE,
		WALK
	}

	public void FadeInOut()
	{

		cam.GetComponent<CameraFade>().Fade();
		Invoke ("DisableSelf",disableTime);

	}

	public void DisableSelf()
	{
		this.gameObject.SetActive (false);
		cam.gameObject.SetActive (false);
	}
}
