// Scene "airstrike": the sniper player rig and HUD with the airstrike power: a jet on the player's
// z line, 60 m behind and 30 m up, that flies over the player dropping pooled bombs.
using UnityEngine;

public static class AirstrikeScene
{
	public static AudioSource Sound (string name, GameObject on, float seconds) {
		AudioSource a = on.AddComponent<AudioSource> ();
		a.clip = new AudioClip (name, seconds);
		return a;
	}

	public static void Build () {
		SniperRig rig = SniperRig.Mission (0);
		AirStrikeScript strike = rig.hud.airstrike = Scenes.Add<AirStrikeScript> ("AirStrike");
		rig.hud.airstrikeLaunchSound = Sound ("AirstrikeLaunch", rig.hud.gameObject, 1);
		strike.player = rig.player.gameObject;
		strike.jet = Scenes.Object ("Jet");
		strike.jet.transform.position = new Vector3 (0, 30, -60);
		strike.jet.AddComponent<MeshRenderer> ();
		strike.jetSound = Sound ("JetFlyBy", strike.jet, 6);
		strike.jet.SetActive (false);
		strike.launchSound = Sound ("BombRelease", strike.gameObject, 1);
		// 20 m/s moves the jet 0.33 m a frame: no frame jumps the 0.4 m wide drop window
		strike.SPEED = 20;
		GameObject bomb = Scenes.Prefab ("AirStrikeBomb");
		bomb.tag = "Bomb";
		bomb.AddComponent<MeshRenderer> ();
		Sound ("Blast", bomb, 1.5f);
		strike.bombPrefab = bomb.AddComponent<AirStrikeBomb> ();
		strike.bombPrefab.particles = Scenes.Add<ParticleEmitter> ("Explosion", bomb.transform);
		SphereCollider blast = strike.bombPrefab.particles.gameObject.AddComponent<SphereCollider> ();
		blast.isTrigger = true;
		blast.radius = 4;
	}
}
