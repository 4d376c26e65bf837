/*
 * Plain data for a purchase response: gang id, status, gold and cash.
 */
using UnityEngine;

public class InAppResponseBO  {

	public long gangId;
	public string status;

	public int gold;
	public double CashInHand;
}
