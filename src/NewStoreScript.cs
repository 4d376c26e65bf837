using UnityEngine;
using System;

/// <summary>
/// The in-match store. Its play button closes it and tells the match to carry on.
/// </summary>
public class NewStoreScript : MonoBehaviour {
	public static event Action OnStorePlayPressed;

	void OnPlayPressed () {
		gameObject.SetActive(false);
		if (OnStorePlayPressed != null) {
			OnStorePlayPressed();
		}
	}
}
