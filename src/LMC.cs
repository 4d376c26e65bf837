/// <summary>
/// Level-manager state for the level being played: its data, the enemies still to kill, escapes
/// and whether gameplay has ended.
/// </summary>
public class LMC {
	public static LevelData currentLevelData;
	// Set by a scene played on its own, without the level menu choosing its data.
	public static bool isTestMode;
	public static bool gameplayOver;
	public static int g_enemyUnitsRemaining;
	public static int g_enemiesEscaped;
	public static int totalEnemyUnitsInScene;

	/// <summary>
	/// Kill points the level asks for: one per enemy in it.
	/// </summary>
	public static int calculateKp (LevelData data) {
		return Methods.calculateSum(data.enemyCount);
	}
}
