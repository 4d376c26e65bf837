// Scene "animation": the animation and effect helpers: a soldier and a menu model with their
// animator states, a shining mask and a stretching banner, the gun kicks, an explosion, sprites that
// fade in and glow, a turning radar, and a target that takes damage under its health bar.
using UnityEngine;

/// <summary>
/// Puts each animation and effect helper on its own named object, so commands can reach them by
/// those names, such as show Target or call Radar/Sniper3DRotationScript.Speed.
/// </summary>
public static class AnimationScene
{
	public static void Build () {
		Scenes.Add<Camera> ("Main Camera", null, "MainCamera").transform.position = new Vector3 (0, 0, -10);
		ModelAnimatorScript soldier = Scenes.Add<ModelAnimatorScript> ("Soldier");
		// The animator is set through Scenes.Set by member name instead of a plain assignment.
		Scenes.Set (soldier, "animator", soldier.gameObject.AddComponent<Animator> ());
		soldier.Default_Anim = ANIMATIONSTATES.Infantry.CAUTIOUSWALK;
		soldier.is_play_default_anim = true;

		GameObject model = Scenes.Object ("MenuModel");
		model.AddComponent<Animator> ();
		AnimateGameplayModel gameplayModel = model.AddComponent<AnimateGameplayModel> ();
		gameplayModel.startingAnim = AnimateGameplayModel.StartupEnumType.WALK;
		gameplayModel.cam = Scenes.Add<Camera> ("ModelCamera");
		CameraFade fade = gameplayModel.cam.gameObject.AddComponent<CameraFade> ();
		fade.m_TargetScreenOverlayColor = Color.black;
		fade.Speed = 2;

		AnimateMask shine = Scenes.Add<AnimateMask> ("Shine");
		shine.depthMask = Scenes.Object ("DepthMask", shine.transform);
		shine.targetPosition = new Vector3 (5, 0, 0);
		shine.IsPingPong = true;
		AnimateMask banner = Scenes.Add<AnimateMask> ("Banner");
		banner.ScalingObject = Scenes.Object ("Stripe", banner.transform);

		GunAnimScript guns = Scenes.Add<GunAnimScript> ("Guns");
		guns.Gun1Parent = Scenes.Object ("Gun1", guns.transform);
		guns.Gun2Parent = Scenes.Object ("Gun2", guns.transform);
		// Only the second gun is moved; the first stays where Scenes.Object placed it under Guns.
		guns.Gun2Parent.transform.localPosition = new Vector3 (0, 0, 1.9f);

		Explosion explosion = Scenes.Add<Explosion> ("Explosion");
		// The curve starts slow and ends fast: at 0.5 it gives 0.25, and at the end of the
		// one-second duration it gives 1.
		explosion.animationCurve = new AnimationCurve (new Keyframe (0, 0), new Keyframe (0.5f, 0.25f), new Keyframe (1, 1));
		explosion.duration = 1;
		// The fade and glow helpers go on objects that already carry a tk2dSprite.
		Scenes.Add<tk2dSprite> ("FadeSprite").gameObject.AddComponent<FadeInSprite> ();
		Scenes.Add<tk2dSprite> ("GlowSprite").gameObject.AddComponent<GlowScript> ();
		Sniper3DRotationScript radar = Scenes.Add<Sniper3DRotationScript> ("Radar");
		radar.Speed = 90;
		radar.Axis = Vector3.up;

		// The target has the collider, the HealthController and the HealthScript bar on one
		// object, with its animated model as the Body child.
		GameObject target = Scenes.Object ("Target");
		target.transform.position = new Vector3 (2, 1, 0);
		target.AddComponent<SphereCollider> ();
		target.AddComponent<HealthController> ();
		Scenes.Object ("Body", target.transform).AddComponent<Animator> ();
		HealthScript bar = target.AddComponent<HealthScript> ();
		bar.positionOffset = new Vector2 (-14, -40);
		// Naming the textures lets Format print BarBackground and BarFill when show lists the
		// bar's fields.
		bar.bgTexture = new Texture2D (1, 1) { name = "BarBackground" };
		bar.barTexture = new Texture2D (1, 1) { name = "BarFill" };
	}
}
