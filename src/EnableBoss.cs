/*
 * Polls Constants.BeginPressed every 0.1 s, then activates Boss after SpawnAfterTime seconds;
 * while enabled, each MouseLook.PlayerFire event sets the boss's BossBehaviour panic flag.
 */
using UnityEngine;
using System.Collections;

public class EnableBoss : MonoBehaviour 
{
	public GameObject Boss;
	public float SpawnAfterTime = 8f;
	// Use this for initialization
	IEnumerator Start () 
	{
		while(!Constants.BeginPressed)
			yield return new WaitForSeconds(0.1f);

		StartCoroutine("SpawnBoss");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator SpawnBoss()
	{
		yield return new WaitForSeconds(SpawnAfterTime);

		Boss.SetActive(true);
	}

	void OnEnable()
	{
		MouseLook.PlayerFire += PanicBoss;
	}

	void OnDisable()
	{
		// Unsubscribe so the static event stops reaching this disabled object.
		MouseLook.PlayerFire -= PanicBoss;
	}

	void PanicBoss()
	{
		Boss.GetComponent<BossBehaviour>().panic = true;
	}
}
