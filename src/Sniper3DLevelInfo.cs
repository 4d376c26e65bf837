/*
 * Stores an inspector-edited array of per-level settings, holding titles, messages, cash and
 * energy costs, a recommended gun id and minimum XP.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelData
{
    public string Title;
    public string Message1;
    public string Message2;
    public int CashCost;
    public int EnergyCost;
    public int RecommendedGunId;
    public int MinimumXP;
    /// <summary>
    /// These are properties, so Unity's serializer does not save them with the level data; they
    /// hold runtime state only.
    /// </summary>
    public bool IsLocked { get; set; }
    public bool IsSelected { get; set; }
}

public class Sniper3DLevelInfo : MonoBehaviour {

	public Sniper3DLevelData[] _LevelData;

    void Start()
    {

    }
	// Update is called once per frame
	void Update () 
    {
     
	}
}
