// Scene "ship": the sniper player rig (with a body trigger and a shield) facing a ship whose rockets
// climb, turn and hit the player; the HUD's shield, airstrike, mines, sounds and store wired.
using UnityEngine;

public static class ShipScene
{
	static AudioSource Sound (string name, Transform parent) {
		AudioSource a = Scenes.Add<AudioSource> (name, parent);
		a.clip = new AudioClip (name, 0.5f);
		return a;
	}

	public static void Build () {
		Constants.Selected_Level = 3;
		Constants.Level_Message = "Survive the ship";
		SniperRig rig = SniperRig.Mission (1);
		PlayerScript player = rig.player;
		BoxCollider body = player.gameObject.AddComponent<BoxCollider> ();
		body.isTrigger = true;
		body.size = new Vector3 (1, 2, 1);
		player.shield = Scenes.Object ("Shield", player.transform);
		player.shield.transform.localScale = Vector3.zero;

		// the ship 40 m ahead; its rockets come from the pool
		ShipFireScript ship = Scenes.Add<ShipFireScript> ("Ship");
		ship.transform.position = new Vector3 (0, 0, 40);
		ship.Muzzle = Scenes.Object ("Muzzle", ship.transform);
		ship.Muzzle.transform.localPosition = new Vector3 (0, 2, 0);
		ship.Muzzle.SetActive (false);
		ship.fireRate = 2;
		ship.damage = 30;
		ship.fireSound = Sound ("FireSound", ship.transform);
		ShipRocketScript rocket = Scenes.Prefab ("ShipRocket").AddComponent<ShipRocketScript> ();
		rocket.movementSpeed = 15;
		rocket.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		rocket.gameObject.AddComponent<SphereCollider> ().radius = 0.3f;
		Object.FindObjectOfType<PoolHandler> ().shipRocketPrefab = rocket;

		// the HUD's powers and sounds; the store screen over the HUD
		HudScript hud = rig.hud;
		hud.plusBtnSound = Sound ("PlusSound", hud.transform);
		hud.airstrikeLaunchSound = Sound ("AirstrikeSound", hud.transform);
		hud.minePlotSound = Sound ("MineSound", hud.transform);
		AirStrikeScript strike = hud.airstrike = Scenes.Add<AirStrikeScript> ("AirStrike");
		strike.player = player.gameObject;
		strike.jet = Scenes.Object ("Jet", strike.transform);
		strike.jet.transform.position = new Vector3 (0, 20, -30);
		strike.jet.SetActive (false);
		strike.SPEED = 10;
		strike.jetSound = Sound ("JetSound", strike.transform);
		strike.launchSound = Sound ("LaunchSound", strike.transform);
		AirStrikeBomb bomb = strike.bombPrefab = Scenes.Prefab ("Bomb").AddComponent<AirStrikeBomb> ();
		bomb.gameObject.AddComponent<MeshRenderer> ();
		bomb.particles = Scenes.Add<ParticleEmitter> ("Blast", bomb.transform);
		bomb.particles.gameObject.AddComponent<SphereCollider> ().isTrigger = true;
		PowerMineScript mines = hud.mine = Scenes.Add<PowerMineScript> ("Mines");
		mines.player = player.gameObject;
		mines.minePrefab = Scenes.Prefab ("Mine").AddComponent<MineItemScript> ();
		mines.minePrefab.gameObject.AddComponent<SphereCollider> ().isTrigger = true;
		hud.store = Scenes.Add<NewStoreScript> ("Store", hud.transform);
		hud.store.gameObject.SetActive (false);
	}
}
