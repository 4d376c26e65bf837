/*
 * Activates this object's children one at a time, delayInterval seconds apart. It fires CanAttack
 * on the first animator at start, or on a random one whenever RandomSelect is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonDelayedActivate : MonoBehaviour {
	public float delayInterval = 2.0f;
	public Animator[] animModels;
	int Size;
	int RandomSelectNumber;

	void Start () {
		StartCoroutine (StartAfterDelay());
		animModels [0].SetTrigger ("CanAttack");
	}

	public void RandomSelect() {
		Debug.Log ("RandonSelect()");
		Size = animModels.Length;
		RandomSelectNumber = Random.Range (0, Size);
		animModels [RandomSelectNumber].SetTrigger ("CanAttack");	
	}

	IEnumerator StartAfterDelay() {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
			yield return new WaitForSeconds (delayInterval);
		}
	}
}
