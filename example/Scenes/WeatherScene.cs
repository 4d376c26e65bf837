// Scene "weather": the EffectsManager's rain and lightning around a player with its camera,
// the sheet (tk2dSprite) and light prefabs it puts under that camera, and the SoundManager whose
// THUNDER source plays with each strike.
using UnityEngine;

public static class WeatherScene
{
	public static void Build () {
		GameObject player = Scenes.Object ("Player", null, "Player");
		player.transform.position = new Vector3 (30, 0, 40);
		Scenes.Add<Camera> ("PlayerCamera", player.transform, "MainCamera").transform.localPosition = new Vector3 (0, 1.6f, 0);

		SoundManager sounds = Scenes.Add<SoundManager> ("SoundManager");
		string[] names = { "MenuBG", "BGMusic2", "Complete", "Thunder" };
		sounds.sounds = new AudioSource[names.Length];
		for (int i = 0; i < names.Length; i++) {
			sounds.sounds[i] = Scenes.Add<AudioSource> (names[i], sounds.transform);
			sounds.sounds[i].clip = new AudioClip (names[i].ToLower (), i == 3 ? 4 : 60);
		}

		EffectsManager effects = Scenes.Add<EffectsManager> ("EffectsManager");
		effects.Rain = Scenes.Add<ParticleEmitter> ("Rain").transform;
		effects.Rain.gameObject.AddComponent<ParticleRenderer> ();
		effects.Rain.position = new Vector3 (0, 30, 0);
		effects.Rain.gameObject.SetActive (false);
		effects.Lightnings = new[] { Scenes.Object ("Lightning1").transform, Scenes.Object ("Lightning2").transform };
		effects.SheetReference = Scenes.Prefab ("Sheet");
		effects.SheetReference.AddComponent<tk2dSprite> ();
		effects.LightReference = Scenes.Prefab ("Flash");
		effects.LightReference.AddComponent<Light> ();
	}
}
