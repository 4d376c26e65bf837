using UnityEngine;

/// <summary>
/// The spawn point parents of one level position. In Survival their children are the start
/// points; in Point A to B each parent holds a "Start" and an "Exit" child.
/// </summary>
[System.Serializable]
public class LevelPositionData {
	public GameObject SoldierSpawnPointParent;
	public GameObject TankSpawnPointParent;
	public GameObject CopterSpawnPointParent;
}
