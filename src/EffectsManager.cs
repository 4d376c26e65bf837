using UnityEngine;
using System.Collections;

public class EffectsManager : MonoBehaviour {
	
	/*****Singleton*****/
	public static EffectsManager INSTANCE;
	public static EffectsManager GetInstance()
	{
		if(INSTANCE == null){
			INSTANCE = FindObjectOfType<EffectsManager>();
		}
		return INSTANCE;
	}
		
	public Transform Rain; //Pluie
	public Transform[] Lightnings; //Eclair
	public GameObject SheetReference; //PrefabLightning
	public GameObject LightReference; //PrefabThunder
	private GameObject Player = null; //player
	private GameObject PlayerCamera = null; //camera player
	private GameObject SheetInstance = null; //SheetLightning d'un éclair
	private GameObject LightInstance = null;//Lumière d'un éclair
	
	//Constantes
	private float MaxLight = 4.0f; //max de luminosité
	private float MaxAlpha = 50f; //max de blanc pour un éclair

	void Start () {

	}

	void Update () {

	}

	/// <summary>
	/// Each call creates another sheet and light and starts another strike loop.
	/// </summary>
	public void AnimateEffects () {
		Player = GameObject.FindGameObjectWithTag("Player"); //on récupère le joueur
		if(Player != null){
			PlayerCamera = Player.GetComponentInChildren<Camera>().gameObject; //récupère la camera du joueur
			SheetInstance = GameObject.Instantiate(SheetReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation); //Première instanciation du prefab
			SheetInstance.transform.parent = PlayerCamera.transform; //rattachement a la camera
			// The sheet sits 2 units in front of the camera, past the near plane.
			SheetInstance.transform.Translate(Vector3.forward*2, Space.Self); //pour èviter les clipping
			LightInstance = GameObject.Instantiate(LightReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation); //Première instanciation du prefab
			LightInstance.transform.parent = PlayerCamera.transform; //rattachement a la camera
			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0); //rend le sheet invisible
			LightInstance.GetComponent<Light>().intensity = 0; //même chose avec la light
		}
		AnimateLightning();
		AnimateRain();
	}

	private void AnimateLightning () {//un eclair toutes les 12 à 20sec
		StartCoroutine("AnimateLightningRoutine");
	}

	private IEnumerator AnimateLightningRoutine () {
		while(true){
			foreach(Transform tr in Lightnings){
				// Turning each object off and then on again restarts it for this strike.
				tr.gameObject.SetActive(false);
				tr.gameObject.SetActive(true);				
			}
			if(Player != null){
				StartCoroutine("AnimateLit");//animationde l'éclair
				SoundManager.GetInstance().Play(SoundManager.Sound.THUNDER); //bruit de l'éclair
			}
			// The int overload excludes the maximum, so strikes come every 12 to 19 whole seconds,
			// and the first strike comes at once, before any wait.
			yield return new WaitForSeconds(Random.Range(12,20));
		}
	}

	private IEnumerator AnimateLit () {//animation de l'éclair
		float time = 0;
		// Flicker steps of 0.01 to 0.04 s repeat until over 1 s has passed.
		while(time <= 1){
			float randomTime = Random.Range(0.01f, 0.04f);
			// Alpha is drawn from 25 to 50 on a 0-255 scale, so after dividing by 255 it is about
			// 0.098 to 0.196.
			float randomAlpha = Random.Range(MaxAlpha/2, MaxAlpha);
			randomAlpha /= 255;//conversion de l'alpha de 0-255 à 0-1
			if(SheetInstance != null){
				SheetInstance.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, randomAlpha);//changement Alpha
			}
			if(LightInstance != null){
				// Alpha as a share of MaxAlpha, times MaxLight, so intensity runs from 2 to 4.
				LightInstance.GetComponent<Light>().intensity = randomAlpha*255/MaxAlpha*MaxLight;//changement Light
			}
			time += randomTime;
			yield return new WaitForSeconds(randomTime);		
		}
		if(SheetInstance != null){
			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);	//reset Alpha à 0	
		}
		if(LightInstance != null){
			LightInstance.GetComponent<Light>().intensity = 0; //reset Light à 0
		}
	}

	private void AnimateRain () {//place la pluie dans l'axe du joueur
		if(Player != null){
			Rain.position = new Vector3(Player.transform.position.x, Rain.position.y, Player.transform.position.z);
		}
		Rain.gameObject.SetActive(true);
	}
}
