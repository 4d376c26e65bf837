using System.Collections.Generic;

/// <summary>
/// Hands out a level's enemy types in turn. Each call moves on to the next type that still has
/// units to spawn, so 2 soldiers and 1 tank come as soldier, tank, soldier; 404 means none is left.
/// </summary>
public class LevelManager {
	public const int NO_ENEMY = 404;
	const int SQUAD_SIZE = 3;

	protected LevelData levelData;
	int[] unitsLeft;
	int lastType = -1;

	public LevelManager (LevelData pData) {
		levelData = pData;
		unitsLeft = (int[])pData.enemyCount.Clone ();
	}

	public int getCurrentLevelTotalEnemies () {
		return Methods.calculateSum (levelData.enemyCount);
	}

	public int generateEnemySpawnId () {
		for (int i = 1; i <= unitsLeft.Length; i++) {
			int type = (lastType + i) % unitsLeft.Length;
			if (unitsLeft[type] > 0) {
				unitsLeft[type]--;
				lastType = type;
				return type;
			}
		}
		return NO_ENEMY;
	}

	/// <summary>
	/// The next foot soldiers still to come (soldiers, then commandos), at most three.
	/// </summary>
	public int[] getEnemySquad () {
		List<int> squad = new List<int> ();
		for (int type = 0; type < 2; type++) {
			while (squad.Count < SQUAD_SIZE && unitsLeft[type] > 0) {
				unitsLeft[type]--;
				squad.Add (type);
			}
		}
		return squad.ToArray ();
	}
}
