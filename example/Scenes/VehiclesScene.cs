// Scene "vehicles": a Survival level of one copter and one tank, spawned with their data by the
// waves scene's spawner, one every 4/2 = 2 s after the 3 s start delay.
public static class VehiclesScene
{
	public static void Build () { WavesScene.Level (LevelData.MissionType.Survival, 4, new[] { 0, 0, 0, 1, 1 }); }
}
