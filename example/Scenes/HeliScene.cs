// Scene "heli": the intro helicopter dropping the player into a wave level. Scene "heli-boss": a
// mission where after Begin the boss's helicopter flies in, the boss shows, an auto-die zombie dies
// and two zombies climb to their victim; an F22 sits on its path.
using UnityEngine;

public static class HeliScene
{
	public static void Build () {
		// the player, off until the helicopter drops him; the rig (SniperRig) is not built here
		GameObject player = Scenes.Object ("Player", null, "Player");
		player.transform.position = new Vector3 (0, 5, 0);
		PlayerScript ps = player.AddComponent<PlayerScript> ();
		ps.controlScript = Scenes.Add<MouseLook> ("Camera", player.transform);
		ps.controlScript.enabled = false;
		ps.controlScript.Guns = Scenes.Object ("Guns", ps.controlScript.transform);
		ps.controlScript.Guns.SetActive (false);
		ps.hudScript = Scenes.Add<HudScript> ("Hud", null, "Hud");
		ps.hudScript.enabled = false;
		ps.hudScript.player = ps;
		WavesScene.HitParts (ps);
		ps.hudScript.TutorialPanel = Hidden ("TutorialPanel", ps.hudScript.transform);
		ps.HUDItems = Hidden ("HUDItems", ps.hudScript.transform);
		ps.GameItems = Hidden ("GameItems", null);
		ps.radar = ps.hudScript.gameObject.AddComponent<Radar> ();
		ps.radar.enabled = false;
		player.SetActive (false);

		// the level: five soldiers, spawned once LevelSwitchHandler starts it
		LevelData data = ScriptableObject.CreateInstance<LevelData> ();
		data.enemyCount = new[] { 5, 0, 0, 0, 0 };
		LMC.currentLevelData = data;	// as the level menu would
		GameObject level = Scenes.Object ("Level");
		EnemySpawnManager spawn = level.AddComponent<EnemySpawnManager> ();
		spawn.player = ps;
		spawn.hud = ps.hudScript;
		spawn.simpleSoldierPrefab = Scenes.Prefab ("Soldier").AddComponent<EnemySoldierScript> ();
		spawn.commandoPrefab = Scenes.Prefab ("Commando").AddComponent<EnemyCommandoScript> ();
		spawn.humVPrefab = Scenes.Prefab ("Humvee").AddComponent<EnemyHUMVScript> ();
		spawn.helicopterPrefab = Scenes.Prefab ("Copter").AddComponent<EnemyCopterScript> ();
		spawn.tankPrefab = Scenes.Prefab ("Tank").AddComponent<EnemyTankScript> ();
		LevelPositionData points = new LevelPositionData { SoldierSpawnPointParent = Scenes.Object ("SoldierPoints", level.transform),
			TankSpawnPointParent = Scenes.Object ("TankPoints", level.transform), CopterSpawnPointParent = Scenes.Object ("CopterPoints", level.transform) };
		Scenes.Object ("s0", points.SoldierSpawnPointParent.transform).transform.position = new Vector3 (0, 5, 200);
		spawn.SADlevelPositionData = new[] { points };
		LevelSwitchHandler handler = level.AddComponent<LevelSwitchHandler> ();
		handler.player = ps;
		handler.playerPoint = Scenes.Object ("PlayerPoint", level.transform).transform;
		handler.playerPoint.position = new Vector3 (-5, 5, 0);
		handler.spawnManager = spawn;

		MoveHeli intro = Scenes.Add<MoveHeli> ("IntroHeli");
		intro.origin = Scenes.Object ("HeliOrigin");
		intro.player = player;
		intro.level = level;
		intro.cam = Scenes.Add<Camera> ("HeliCam", intro.transform).gameObject;
	}

	public static void BuildBoss () {
		// the player's MouseLook only raises the fire event here: the rig (SniperRig) is not built
		Scenes.Add<MouseLook> ("Player", null, "Player").enabled = false;
		HeliMovement heli = Scenes.Add<HeliMovement> ("Heli");
		heli.transform.position = new Vector3 (50, 60, -100);
		heli.initialPoint = heli.transform;
		heli.EndPoint = Scenes.Object ("HeliEnd").transform;
		heli.EndPoint.position = new Vector3 (50, 10, 0);
		heli.Speed = 24;
		Scenes.Add<HeliShake> ("Body", heli.transform).shakevalue = 0.5f;
		EnemyScript boss = Enemy ("Boss", heli.transform, new Vector3 (50, 59, -98));
		heli.PrisonerScript = boss.gameObject.AddComponent<PrisonerBehaviour> ();
		boss.gameObject.AddComponent<BossBehaviour> ();
		boss.gameObject.SetActive (false);
		Scenes.Add<EnableBoss> ("BossSpawner").Boss = boss.gameObject;

		Enemy ("Zombie", null, new Vector3 (20, 0, 30)).gameObject.AddComponent<Sniper3DAutoDieScript> ().DieAfterSeconds = 5;
		EnemyScript victim = Enemy ("Victim", null, new Vector3 (-1.311f, 11.519f, 12));
		Climber ("Climber", victim);
		Climber ("ClimberB", victim).transform.position = new Vector3 (10, 0, 20);

		F22Script jet = Scenes.Add<F22Script> ("F22");
		jet.WayPoints = new Transform[3];
		for (int i = 0; i < 3; i++) {
			jet.WayPoints[i] = Scenes.Object ("F22Path" + i).transform;
			jet.WayPoints[i].position = new Vector3 (-200 + 200 * i, 80, 100);
		}
	}

	static GameObject Hidden (string name, Transform parent) {
		GameObject g = Scenes.Object (name, parent);
		g.SetActive (false);
		return g;
	}
	static EnemyScript Enemy (string name, Transform parent, Vector3 position) {
		GameObject g = Scenes.Object (name, parent);
		g.transform.position = position;
		Scenes.Set (g.AddComponent<ModelAnimatorScript> (), "animator", g.AddComponent<Animator> ());
		EnemyScript e = g.AddComponent<EnemyScript> ();
		e.isSoldier = false;
		return e;
	}
	// climbs 10 up the wall at z 20, crosses onto the roof and walks to the victim
	static EnemyScript Climber (string name, EnemyScript victim) {
		EnemyScript e = Enemy (name, null, new Vector3 (0, 0, 20));
		e.target = victim.gameObject;
		e.behaviourStartDelay = 1;
		e.gameObject.AddComponent<CapsuleCollider> ();
		e.gameObject.AddComponent<Sniper3DClimberZombie> ();
		return e;
	}
}
