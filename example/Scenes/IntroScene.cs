// Scene "intro": the opening cinematic (a zombie, a screaming civilian, the sniper's shot) before
// the loading objects; played only on the very first play.
using UnityEngine;

public static class IntroScene
{
	public static void Build () {
		// The pool's prefabs are made before the cinematic, which spawns blood, shells and fire.
		PoolHandler pool = Scenes.Add<PoolHandler> ("PoolHandler");
		pool.bslpatPrefab = Scenes.Prefab ("BloodSplat").AddComponent<BloodSplatScript> ();
		pool.bslpatPrefab.particles = pool.bslpatPrefab.gameObject.AddComponent<ParticleSystem> ();
		pool.bulletPrefab = Scenes.Prefab ("Shell").AddComponent<DestroyBullet> ();
		pool.fireEffectPrefab = Scenes.Prefab ("FireEffect").AddComponent<FireEffectParticleScript> ();

		IntroCinematics intro = Scenes.Add<IntroCinematics> ("IntroCinematics");
		intro.env = Scenes.Object ("Environment");
		intro.zombieAnimator = Scenes.Add<Animator> ("Zombie", intro.env.transform);
		intro.zombieAnimator.transform.position = new Vector3 (0, 0, 40);
		intro.playerAnimator = Scenes.Add<Animator> ("Sniper", intro.env.transform);
		intro.zombieCam = Cam ("ZombieCam", intro.zombieAnimator.transform);
		intro.CivilianCam = Cam ("CivilianCam", Scenes.Object ("Civilian", intro.env.transform).transform);
		// The civilian camera's Animator starts disabled.
		intro.CivilianCam.AddComponent<Animator> ().enabled = false;
		intro.PlayerCam = Cam ("PlayerCam", intro.playerAnimator.transform);

		GameObject sounds = Scenes.Object ("Sounds");
		intro.ZombieSound = Sound (sounds, "ZombieGrowl", 2);
		intro.CivilianScream = Sound (sounds, "Scream", 4);
		intro.SniperShot = Sound (sounds, "SniperShot", 1);
		intro.SoldierSound = Sound (sounds, "SoldierTalk", 2);
		intro.Reload = Sound (sounds, "Reload", 1);
		// The music source gets no clip here; BGMusic is kept separately on the cinematic.
		intro.MusicSource = Sound (sounds, null, 0);
		intro.ZombieScream = new AudioClip ("ZombieScream", 2);
		intro.BGMusic = new AudioClip ("BGMusic", 60);
		intro.loadingscene = new[] { Scenes.Object ("LoadingCamera"), Scenes.Object ("LoadingScreen") };
		// The loading objects start inactive.
		foreach (GameObject g in intro.loadingscene) g.SetActive (false);
	}

	/// <summary>
	/// Adds a camera that starts inactive.
	/// </summary>
	static GameObject Cam (string name, Transform parent) {
		GameObject g = Scenes.Add<Camera> (name, parent).gameObject;
		g.SetActive (false);
		return g;
	}
	/// <summary>
	/// With a null clip the source is left empty.
	/// </summary>
	static AudioSource Sound (GameObject g, string clip, float seconds) {
		AudioSource s = g.AddComponent<AudioSource> ();
		if (clip != null) s.clip = new AudioClip (clip, seconds);
		return s;
	}
}
