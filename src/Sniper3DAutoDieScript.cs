/*
 * Once the begin flag is set, tells the attached enemy to die after DieAfterSeconds.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DAutoDieScript : MonoBehaviour
{
	public int DieAfterSeconds;
	
	IEnumerator Start()
	{
		while (!Constants.BeginPressed){
			yield return null;
		}
		
		GetComponent<EnemyScript>().DieAfter(DieAfterSeconds);		
	}

	void Update()
	{
	
	}
}
