// Enemy waves, enemy vehicles and air attackers.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : GameTest
{
	// the scene after its first frame, health synced and (for a level) the waves started
	static void Begin (string scene) {
		Scenes.Load (scene);
		Engine.Step ();
		// Health goes to 100 only after the first frame has run, and spawning starts only in
		// scenes that have a spawner, since Unity's bool conversion on Object is false for a
		// missing one.
		HealthManager.SetHealthValues (100);
		EnemySpawnManager spawner = Object.FindObjectOfType<EnemySpawnManager> ();
		if (spawner) spawner.startSpawning ();
	}

	[Fact]
	public void SurvivalSpawnsByTypeUntilAllKilledAndPointAtoBEscapesKillThePlayer () {
		int completed = 0;
		Action done = () => completed++;
		// Counts completion events so the test can check the level reports done exactly once, and
		// only after the last wave.
		EnemySpawnManager.OnLevelCompleted += done;
		Begin ("waves");
		// The six waves in expected order, five seconds apart. At each check exactly one enemy is
		// alive and it must be of the listed type. Killing it with 1000 damage lets the next wave
		// come, and completion must not fire before the last kill.
		foreach (Type type in new[] { typeof (EnemySoldierScript), typeof (EnemyCommandoScript), typeof (EnemyHUMVScript),
			typeof (EnemyCopterScript), typeof (EnemyTankScript), typeof (EnemySoldierScript) }) {
			Engine.Run (5);
			EnemyScript enemy = (EnemyScript)Object.FindObjectsOfType (typeof (EnemyScript)).Single (e => ((EnemyScript)e).IsAlive);
			Assert.IsType (type, enemy);
			Assert.Equal (0, completed);
			enemy.setDamage (1000, Vector3.zero);
		}
		// Eight seconds after the last kill the completion event has fired once.
		Engine.Run (8);
		// Detached before the next scene, so the lambda stays subscribed only while it is needed.
		EnemySpawnManager.OnLevelCompleted -= done;
		Assert.Equal (1, completed);

		Begin ("waves-pab");
		// In the point-A-to-B scene, twelve units are out after 15 s and none has escaped. Six
		// seconds later three have escaped, which is enough to kill the player.
		Engine.Run (15);
		Assert.Equal (12, LMC.totalEnemyUnitsInScene);
		Assert.Equal (0, LMC.g_enemiesEscaped);
		Engine.Run (6);
		Assert.Equal (3, LMC.g_enemiesEscaped);
		Assert.True (Object.FindObjectOfType<PlayerScript> ().isPlayerDead ());
	}

	[Fact]
	public void TankTracksRecoilsAndSmokesCopterCirclesSpinsAndFalls () {
		Begin ("vehicles");
		Engine.Run (9.3f);
		EnemyTankScript tank = Object.FindObjectOfType<EnemyTankScript> ();
		EnemyCopterScript copter = Object.FindObjectOfType<EnemyCopterScript> ();
		Quaternion turret = tank.tankTop.transform.rotation;
		Vector3 circling = copter.transform.position;
		Engine.Run (0.2f);
		// In 0.2 s the turret turns 40 degrees and the copter keeps a horizontal radius of 60
		// around the origin. Lowering its current position by 20 compares it with the snapshot's
		// flat direction, so the 4-degree angle holds only while it flies at height 20.
		Assert.Equal (40, Quaternion.Angle (turret, tank.tankTop.transform.rotation), 0);
		Assert.Equal (60, new Vector3 (circling.x, 0, circling.z).magnitude, 0);
		Assert.Equal (4, Vector3.Angle (new Vector3 (circling.x, 0, circling.z), copter.transform.position - 20 * Vector3.up), 0);
		Engine.Run (3);
		Assert.True (tank.tankBarrel.transform.localScale.x > 1);

		// A tank kill starts its smoke and adds between 10 and 15 to the kill bonus. The copter
		// plays its crash sound about two seconds after its kill, and a second later it rests at
		// height -10.
		int bonus = Constants.killBonus;
		tank.setDamage (1000, Vector3.zero);
		Assert.True (tank.particles.emit);
		Assert.InRange (Constants.killBonus - bonus, 10, 15);
		copter.setDamage (1000, Vector3.zero);
		Engine.Run (2.05f);
		Assert.True (copter.crashAudio.isPlaying);
		Engine.Run (1);
		Assert.Equal (-10, copter.transform.position.y, 2);
	}

	[Fact]
	public void StraightShellsAndFollowingMissilesHitThePlayer () {
		Begin ("attackers");
		GameObject.Find ("Straight").GetComponent<GenericMovementScript> ().startMovement ();
		// Straight shells from the first mover take the player from 100 to 96 in 8 s; the circling
		// helicopter's missiles must then take more than 2 further points.
		Engine.Run (8);
		float health = HealthManager.HealthValue;
		Assert.Equal (96, health, 0);
		GameObject.Find ("Helicopter_Circle").GetComponent<GenericMovementScript> ().startMovement ();
		Engine.Run (7);
		Assert.True (HealthManager.HealthValue < health - 2);
	}
}
