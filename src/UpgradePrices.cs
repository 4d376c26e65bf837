/*
 * Holds per-level cash prices for four gun upgrades in inspector-filled arrays, and each getter
 * returns the entry at the given level.
 */
using UnityEngine;

public class UpgradePrices : MonoBehaviour {

	public int[] GunDamageCashCost;
	public int[] GunStabilityCashCost;
	public int[] GunZoomCashCost;
	public int[] GunClipSizeCashCost;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The level is used directly as the array index, so a level at or past the array length
	/// throws.
	/// </summary>
	public int GetDamageCost(int level){
		return GunDamageCashCost [level];
	}

	public int GetStabilityCost(int level){
		return GunStabilityCashCost [level];
	}

	public int GetZoomCost(int level){
		return GunZoomCashCost [level];
	}


	public int GetClipSizeCost(int level){
		return GunClipSizeCashCost [level];
	}
}
