using UnityEngine;

/// <summary>
/// Sits on the level object. The intro helicopter calls startMovement once it has dropped the
/// player: the player takes his place at playerPoint and the level's waves begin.
/// </summary>
public class LevelSwitchHandler : MonoBehaviour {
	public PlayerScript player;
	public Transform playerPoint;
	public EnemySpawnManager spawnManager;

	public void startMovement () {
		player.directStart (playerPoint.position);
		spawnManager.startSpawning ();
	}
}
