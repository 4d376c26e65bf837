using UnityEngine;
using System.Collections.Generic;

public class GunsUnlockData : MonoBehaviour {

	/// <summary>
	/// Keep equal to the eight entries in _GunsUnlockData when adding or removing one.
	/// </summary>
	public static int maxKeys = 8;
	public static Dictionary<int,int> _GunsUnlockData = new Dictionary<int, int>() {
	{1,1},
	{2,2},
	{3,3},
	{4,4},
	{13,5},
	{14,7},
	{15,9},
	{16,11},
	};

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
}
