using UnityEngine;

/// <summary>
/// One level's settings, kept as an asset and loaded by Methods.loadAndGetLevelData.
/// enemyCount holds how many of each enemy type the level has: 0 soldier, 1 commando, 2 humvee,
/// 3 copter, 4 tank.
/// </summary>
public class LevelData : ScriptableObject {

	public enum MissionType {
		Survival,
		PointAtoB
	}

	public MissionType missionType;
	public float levelTime = 120;
	public float startDelay = 3;
	public int[] enemyCount = new int[5];
	public int SADLevelPosition;
	public int PABLevelPosition;
	public int PABEscapeCount = 5;
}
