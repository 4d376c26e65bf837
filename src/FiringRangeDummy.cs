using UnityEngine;
using System;

/// <summary>
/// A training dummy. Its first hit, on the head or the base, counts as a kill for the level.
/// </summary>
public class FiringRangeDummy : MonoBehaviour {
	public static event Action OnDummyHit;
	public bool isHit;

	public void OnHit (string part) {
		if (isHit)
			return;
		isHit = true;
		if (part == "DummyHead") {
			Constants.HeadShots++;
		}
		LMC.g_enemyUnitsRemaining--;
		if (OnDummyHit != null) {
			OnDummyHit();
		}
	}
}
