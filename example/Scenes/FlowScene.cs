// Scene "flow": the scene flow: the splash, the wait scene that moves on to the environment
// loader, the loader with the environment its additive scene brings (no scene files exist, so the
// scene holds it), the two managers that outlive loads, and a HUD whose pause-menu "yes" quits.
using UnityEngine;

public static class FlowScene
{
	public static void Build () {
		Scenes.Add<Sniper3DSplashScript> ("Splash");
		Scenes.Add<WaitScene> ("WaitScene");
		EnvironmentManager environment = Scenes.Add<EnvironmentManager> ("EnvironmentManager");
		Scenes.Add<EnvironmentLoadingManager> ("EnvironmentLoadingManager")._Environment = environment;
		Transform loader = Scenes.Add<GamePlayEnvirontmentLoader> ("EnvironmentLoader").transform;
		loader.position = new Vector3 (100, 0, 50);
		loader.eulerAngles = new Vector3 (0, 90, 0);
		loader.localScale = Vector3.one * 2;
		Scenes.Object ("Environment");

		SoundManager sound = Scenes.Add<SoundManager> ("SoundManager");
		sound.sounds = new[] { Scenes.Add<AudioSource> ("MenuMusic", sound.transform) };
		sound.sounds[0].clip = new AudioClip ("menu_bg", 60);
		HudScript hud = Scenes.Add<HudScript> ("Hud", null, "Hud");
		hud.SoundText = Scenes.Add<TextMesh> ("SoundText", hud.transform);
		hud.PowerBar = Scenes.Object ("PowerBar", hud.transform);
	}
}
