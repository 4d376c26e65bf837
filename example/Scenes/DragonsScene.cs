// Scene "dragons": the dragon hunt. The contract's one definition holds the inactive dragons (a
// fire-breathing grounded one ahead, a runner, four flyers up in the sky) and switches on its
// level's count; the sniper rig is the player's gun; a flock switches its models on one by one.
// PlayerPrefs hold the tutorial flags as the menu leaves them; the contract level is the stored one.
using UnityEngine;
using UnityEngine.AI;

public static class DragonsScene
{
	public static void Build () {
		foreach (string t in new[] { "HasBeenThroughGamePlayTutorial", "GameTutorialShown", "StoreTutorialShown", "Level3TutorialShown", "Level5TutorialShown" })
			PlayerPrefs.SetInt (t, 1);
		LMC.currentLevelData = ScriptableObject.CreateInstance<LevelData> ();
		// a new hunt: nothing over yet
		LMC.gameplayOver = false;
		Constants.isGameOver = false;
		Constants.Bullet_Fired = 0;
		SniperRig rig = SniperRig.Build ();
		// the HUD's kill counter reads a handler; an endless one never completes a mission here
		Sniper3DEnemyHandler handler = Scenes.Add<Sniper3DEnemyHandler> ("EnemyHandler");
		handler.player = rig.player;
		handler.hud = rig.hud;
		handler.totalEnemies = 9999;
		Transform sounds = GameObject.FindGameObjectWithTag ("SoundContainer").transform;
		foreach (string n in new[] { "GameplayBG", "GameplayBGDragon" }) Scenes.Add<AudioSource> (n, sounds).clip = new AudioClip (n, 120);
		foreach (string n in new[] { "DragonAlerted", "DragonScreamFlying", "DragonDie", "DragonIdle", "DragonScream", "DragonClaw", "DragonFire" })
			Scenes.Add<AudioSource> (n, sounds).clip = new AudioClip (n, 1.5f);

		DragonsSceneBehaviour scene = Scenes.Add<DragonsSceneBehaviour> ("DragonsScene");
		rig.look.dragonsController = scene;
		scene.controlScript = rig.look;
		scene.LevelTotalTime = 90;
		scene.timer = Scenes.Add<TextMesh> ("Timer", rig.hud.hudItems.transform);
		scene.dragonCounts = Scenes.Add<TextMesh> ("DragonCount", rig.hud.hudItems.transform);
		scene.LevelWinFailPrefab = Scenes.Object ("LevelWinFail", rig.hud.transform);
		scene.LevelWinFailPrefab.SetActive (false);
		DragonsContractController contracts = scene.contracts = Scenes.Add<DragonsContractController> ("Contracts");
		Transform runAway = Scenes.Object ("RunAwayPoint").transform;
		// the runner stands 15 degrees right, facing away, and flees further along that line
		Quaternion right = Quaternion.Euler (0, 15, 0);
		runAway.position = right * Vector3.forward * 150;
		DragonController fire = Dragon ("FireDragon", new Vector3 (0, 0, 70), 90, 150, true);
		fire.startMoveDelay = 30;
		DragonController runner = Dragon ("RunnerDragon", right * Vector3.forward * 70, 15, 100, true);
		runner.isRunner = true;
		runner.runAwayPos = runAway;
		// flyers facing the player at 80 m, 15 degrees up: 30 left, ahead, 30 right, 60 right; the second claws
		DragonController[] flyers = new DragonController[4];
		for (int i = 0; i < 4; i++) flyers[i] = Dragon ("FlyingDragon" + (i + 1), Quaternion.Euler (-15, 30 * i - 30, 0) * Vector3.forward * 80, 180, 100, false);
		flyers[1].isFireBreather = false;
		// Random.Range (5, 6): five dragons, the sixth prefab stays out
		contracts.dragons = new[] { new DragonDefination { value = 400, minSpawn = 5, prefabs = new[] { fire.gameObject, runner.gameObject, flyers[0].gameObject, flyers[1].gameObject, flyers[2].gameObject, flyers[3].gameObject } } };

		DragonDelayedActivate flock = Scenes.Add<DragonDelayedActivate> ("DragonFlock");
		flock.animModels = new Animator[2];
		for (int i = 0; i < 2; i++) {
			flock.animModels[i] = Scenes.Add<Animator> ("FlockDragon" + (i + 1), flock.transform);
			flock.animModels[i].gameObject.SetActive (false);
		}
	}

	// an inactive dragon: its flight Animator, the model's Animator, fire, agent, collider and health
	static DragonController Dragon (string name, Vector3 position, float yaw, float health, bool grounded) {
		GameObject g = Scenes.Object (name, null, "enemy");
		g.transform.position = position;
		g.transform.rotation = Quaternion.Euler (0, yaw, 0);
		g.AddComponent<Animator> ();
		g.AddComponent<BoxCollider> ().size = new Vector3 (6, 4, 6);
		if (grounded) g.AddComponent<NavMeshAgent> ().speed = 12;
		EnemyScript enemy = g.AddComponent<EnemyScript> ();
		enemy.health = health;
		enemy.isSoldier = false;
		DragonController dragon = g.AddComponent<DragonController> ();
		dragon.isGrounded = grounded;
		dragon.anim = Scenes.Add<Animator> ("Model", g.transform);
		dragon.fire = Scenes.Add<ParticleSystem> ("Fire", dragon.anim.transform);
		dragon.flightPos = position;
		g.SetActive (false);
		return dragon;
	}
}
