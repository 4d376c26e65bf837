// Scenes "waves" (Survival) and "waves-pab" (Point A to B): a level's enemy waves. The spawner holds
// both missions' spawn points and the five enemy prefabs; the LevelData picks the mission. Player
// builds the small player rig the enemies shoot at, shared with "vehicles" and "attackers".
using UnityEngine;

public static class WavesScene
{
	public static void Build () { Level (LevelData.MissionType.Survival, 30, new[] { 2, 1, 1, 1, 1 }); }
	public static void BuildPAB () { Level (LevelData.MissionType.PointAtoB, 6, new[] { 2, 1, 1, 1, 1 }); }

	// nothing in the program listens to OnLevelCompleted: the host logs it
	static void Completed () { Debug.Log ("OnLevelCompleted"); }

	public static void Level (LevelData.MissionType mission, float levelTime, int[] enemyCount) {
		// the level menu's part: the level's data and a fresh level state
		LevelData data = ScriptableObject.CreateInstance<LevelData> ();
		data.missionType = mission;
		data.levelTime = levelTime;
		data.enemyCount = enemyCount;
		data.PABEscapeCount = 3;
		LMC.currentLevelData = data;
		LMC.gameplayOver = false;
		LMC.g_enemiesEscaped = LMC.totalEnemyUnitsInScene = 0;
		EnemySpawnManager.OnLevelCompleted -= Completed;
		EnemySpawnManager.OnLevelCompleted += Completed;

		PlayerScript player = Player ();
		PoolHandler pools = Scenes.Add<PoolHandler> ("PoolHandler");
		pools.bslpatPrefab = Scenes.Prefab ("BloodSplat").AddComponent<BloodSplatScript> ();
		pools.bulletPrefab = Scenes.Prefab ("Shell").AddComponent<DestroyBullet> ();
		pools.fireEffectPrefab = Scenes.Prefab ("MuzzleFire").AddComponent<FireEffectParticleScript> ();
		pools.rocketPrefab = Trigger<RocketScript> (Scenes.Prefab ("Rocket"), 0.5f);

		EnemySpawnManager spawner = Scenes.Add<EnemySpawnManager> ("Spawner");
		spawner.player = player;
		spawner.hud = player.hudScript;
		spawner.levelCompleteOrBossShowDelay = 2;
		Transform spawnPoints = Scenes.Object ("SpawnPoints").transform;
		spawner.SADlevelPositionData = new[] { new LevelPositionData {
			SoldierSpawnPointParent = Points ("SADSoldier", spawnPoints, "p", new Vector3 (-10, 0, 45), new Vector3 (10, 0, 45)),
			TankSpawnPointParent = Points ("SADTank", spawnPoints, "p", new Vector3 (-20, 0, 70), new Vector3 (20, 0, 70)),
			CopterSpawnPointParent = Points ("SADCopter", spawnPoints, "p", new Vector3 (0, 20, 80)) } };
		// Point A to B: each lane runs across the player's view from its start to its exit
		spawner.PABlevelPositionData = new[] { new LevelPositionData {
			SoldierSpawnPointParent = Lanes ("PABSoldier", spawnPoints, 60, new Vector3 (-40, 0, 40), new Vector3 (-40, 0, 50)),
			TankSpawnPointParent = Lanes ("PABTank", spawnPoints, 120, new Vector3 (-80, 0, 70)),
			CopterSpawnPointParent = Lanes ("PABCopter", spawnPoints, 300, new Vector3 (-200, 20, 90)) } };

		EnemySoldierScript soldier = Enemy<EnemySoldierScript> ("Soldier");
		soldier.stepSound = Sound ("StepSound", soldier, 0.5f);
		soldier.fireSound = Sound ("FireSound", soldier, 0.3f);
		EnemyCommandoScript commando = Enemy<EnemyCommandoScript> ("Commando");
		commando.muzzle = Scenes.Object ("Muzzle", commando.transform).transform;
		commando.muzzle.localPosition = new Vector3 (0, 1.5f, 1);
		commando.fireSound = Sound ("FireSound", commando, 0.5f);
		EnemyHUMVScript humv = Enemy<EnemyHUMVScript> ("Humvee");
		humv.particles = Scenes.Add<ParticleEmitter> ("Smoke", humv.transform);
		humv.fireSound = Sound ("FireSound", humv, 0.3f);
		EnemyCopterScript copter = Enemy<EnemyCopterScript> ("Copter");
		copter.particles = Scenes.Add<ParticleEmitter> ("Smoke", copter.transform);
		copter.deathSound = Sound ("DeathSound", copter, 1);
		copter.crashAudio = Sound ("CrashSound", copter, 1.5f);
		EnemyTankScript tank = Enemy<EnemyTankScript> ("Tank");
		tank.tankTop = Scenes.Object ("Turret", tank.transform);
		tank.tankTop.transform.localPosition = Vector3.up;
		tank.tankTop.transform.localEulerAngles = new Vector3 (0, 180, 0); // stowed facing back
		tank.tankBarrel = Scenes.Object ("Barrel", tank.tankTop.transform);
		tank.particles = Scenes.Add<ParticleEmitter> ("Smoke", tank.transform);
		tank.fireSound = Sound ("FireSound", tank, 0.5f);
		humv.isVehical = copter.isVehical = tank.isVehical = true;
		spawner.simpleSoldierPrefab = soldier;
		spawner.commandoPrefab = commando;
		spawner.humVPrefab = humv;
		spawner.helicopterPrefab = copter;
		spawner.tankPrefab = tank;

		if (mission == LevelData.MissionType.PointAtoB) {
			// the HUD's kill counter reads the level's handler; over 1000 enemies reads as endless
			Sniper3DEnemyHandler handler = Scenes.Add<Sniper3DEnemyHandler> ("EnemyHandler");
			handler.totalEnemies = 9999;
			handler.player = player;
			handler.hud = player.hudScript;
			Scenes.Add<EnvironmentLoadingManager> ("EnvironmentLoader")._Environment = Scenes.Add<EnvironmentManager> ("Environment");
		}
	}

	// The player: shot at, hit by rockets and bullets (its trigger), with the HUD's health bar. The
	// HUD stays disabled: its sniper-level parts (sounds, tutorial, gun controls) are not here.
	public static PlayerScript Player () {
		PlayerScript player = Trigger<PlayerScript> (Scenes.Object ("Player", null, "Player"), 2);
		player.guns = Scenes.Object ("Guns", player.transform);
		HudScript hud = player.hudScript = Scenes.Add<HudScript> ("Hud", null, "Hud");
		hud.enabled = false;
		hud.player = player;
		HitParts (player);
		hud.enemiesKilledBar = Scenes.Object ("KillBar", hud.transform);
		hud.txtEnemyCount = Scenes.Add<TextMesh> ("EnemyCount", hud.transform);
		Scenes.Add<HealthManager> ("HealthManager");
		return player;
	}

	// what a hit on the player shows: the blood splat, the hit flash and the HUD's health bar
	public static void HitParts (PlayerScript player) {
		player.BloodSplat = Scenes.Add<tk2dSpriteAnimator> ("BloodSplat", player.transform);
		player.hitSprite = Scenes.Add<tk2dSprite> ("HitFlash", player.transform);
		player.hitSprite.gameObject.SetActive (false);
		player.hudScript.HealthBar = Scenes.Object ("HealthBar", player.hudScript.transform);
	}

	public static T Trigger<T> (GameObject g, float size) where T : Component {
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = Vector3.one * size;
		return g.AddComponent<T> ();
	}

	static T Enemy<T> (string name) where T : EnemyScript {
		GameObject g = Scenes.Prefab (name);
		g.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		return g.AddComponent<T> ();
	}

	static AudioSource Sound (string name, Component owner, float seconds) {
		AudioSource a = Scenes.Add<AudioSource> (name, owner.transform);
		a.clip = new AudioClip (name, seconds);
		return a;
	}

	static GameObject Points (string name, Transform parent, string prefix, params Vector3[] at) {
		GameObject g = Scenes.Object (name, parent);
		for (int i = 0; i < at.Length; i++) Scenes.Object (prefix + i, g.transform).transform.position = at[i];
		return g;
	}

	// "Start" holds s0.., "Exit" the matching e0.. that many units along x
	static GameObject Lanes (string name, Transform parent, float length, params Vector3[] starts) {
		GameObject g = Scenes.Object (name, parent);
		Points ("Start", g.transform, "s", starts);
		Points ("Exit", g.transform, "e", System.Array.ConvertAll (starts, s => s + Vector3.right * length));
		return g;
	}
}
