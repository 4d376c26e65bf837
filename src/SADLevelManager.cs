/// <summary>
/// The level manager EnemySpawnManager uses. Survival hands out each unit of the level once, in
/// turn by type; Point A to B cycles through the level's types without end.
/// </summary>
public class SADLevelManager : LevelManager {

	// health, damage, fireRate, moveSpeed, fireDistance, by type: soldier, commando, humvee,
	// copter, tank.
	EnemyDO[] enemyData = new EnemyDO[] {
		new EnemyDO (100, 2, 2, 4, 30),
		new EnemyDO (150, 8, 4, 4, 40),
		new EnemyDO (300, 4, 1, 8, 50),
		new EnemyDO (400, 5, 1.5f, 20, 60),
		new EnemyDO (600, 10, 3, 3, 60)
	};
	int lastPABType = -1;

	public SADLevelManager (LevelData pData) : base (pData) {
	}

	public int getTotalEnemies () {
		return getCurrentLevelTotalEnemies ();
	}

	public int generateSADEnemyId () {
		return generateEnemySpawnId ();
	}

	public int generatePABEnemyId () {
		int[] count = levelData.enemyCount;
		for (int i = 1; i <= count.Length; i++) {
			int type = (lastPABType + i) % count.Length;
			if (count[type] > 0) {
				lastPABType = type;
				return type;
			}
		}
		return NO_ENEMY;
	}

	public EnemyDO getEnemyData (int pType) {
		return enemyData[pType];
	}
}
