// The sniper player rig the gameplay scenes share: the player and its camera (MouseLook, the sniper
// arms, the 24 gun sections, the kill-shot bullet), the HUD, the pools, the sounds and managers.
using UnityEngine;

/// <summary>
/// Holds the parts of the rig that scenes and commands use after building.
/// </summary>
public class SniperRig
{
	public MouseLook look;
	public PlayerScript player;
	public HudScript hud;
	public Sniper3DEnemyHandler handler;

	/// <summary>
	/// Adds an object that starts inactive.
	/// </summary>
	static GameObject Off (string name, Transform parent) { GameObject g = Scenes.Object (name, parent); g.SetActive (false); return g; }
	static TextMesh Text (string name, Transform parent) { return Scenes.Add<TextMesh> (name, parent); }
	static AudioSource Sound (string name, Transform parent) {
		AudioSource a = Scenes.Add<AudioSource> (name, parent);
		a.clip = new AudioClip (name, 0.5f);
		return a;
	}
	static Material[] Materials (int n) {
		Material[] m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = new Material (Shader.Find ("Standard"));
		return m;
	}

	// a mission as the level menu and login leave it (tutorial done unless asked), the rig and
	// the enemy handler counting its enemies
	public static SniperRig Mission (int enemies, bool tutorialDone = true) {
		// Saving the pref skips the gameplay tutorial.
		if (tutorialDone) PlayerPrefs.SetInt ("HasBeenThroughGamePlayTutorial", 1);
		LevelData level = ScriptableObject.CreateInstance<LevelData> ();
		// Only the first enemy slot is counted.
		level.enemyCount = new[] { enemies, 0, 0, 0, 0 };
		LMC.currentLevelData = level;
		LMC.gameplayOver = false;
		// Bullet_Fired is static, so it is cleared here; otherwise a previous mission's count
		// would carry over.
		Constants.Bullet_Fired = 0;
		// The level data is set before Build, because the rig's components read it at Start.
		SniperRig rig = Build ();
		rig.handler = Scenes.Add<Sniper3DEnemyHandler> ("EnemyHandler");
		rig.handler.player = rig.player;
		rig.handler.hud = rig.hud;
		rig.handler.totalEnemies = enemies;
		return rig;
	}

	// The scene sets the level menu's choices first: MouseLook reads LMC.currentLevelData at Start.
	public static SniperRig Build () {
		SniperRig rig = new SniperRig ();
		// the player: the camera under a swaying parent, the arms and guns under the camera
		PlayerScript player = rig.player = Scenes.Add<PlayerScript> ("Player", null, "Player");
		player.timer = player.gameObject.AddComponent<Timer> ();
		GameObject parent = Scenes.Object ("CameraParent", player.transform);
		GameObject cam = Scenes.Object ("Camera", parent.transform, "MainCamera");
		cam.AddComponent<Camera> ();
		CameraFade fade = cam.AddComponent<CameraFade> ();
		// The view starts fully black.
		fade.m_CurrentScreenOverlayColor = Color.black;
		fade.Speed = 1;
		MouseLook look = rig.look = cam.AddComponent<MouseLook> ();
		look.CameraParent = parent;
		look.Player = player.gameObject;
		look.noZoomSensitivity = 10;
		look.zoomSensitivity = 2;
		look.overrideStability = true;
		look.maxStabilityOffset = 0.5f;
		look.isMovementDisabled = true;
		look.bulletCastPoint = look.shellTransform = cam.transform;
		look.Guns = Scenes.Object ("Guns", cam.transform);
		look._SniperAnimator = Scenes.Add<Animator> ("Sniper", look.Guns.transform);
		Scenes.Add<SkinnedMeshRenderer> ("Model", look._SniperAnimator.transform).materials = Materials (1);
		look.GunsSection = new GameObject[24];
		look.GunsAnimators = new Animator[24];
		look.MuzzleFlash = new GameObject[24];
		look.fireEffectTransform = new GameObject[24];
		look.SGAnimation = new SpecialGunAnimScript[8];
		// s counts the special guns in gun order. isSpecialGun must hold for at most 8 of the 24
		// indices, or SGAnimation overflows.
		for (int i = 0, s = 0; i < 24; i++) {
			GameObject gun = look.GunsSection[i] = Scenes.Object ("Gun" + (i + 1), look.Guns.transform);
			look.GunsAnimators[i] = gun.AddComponent<Animator> ();
			Scenes.Add<Sniper3DCannonEmitPoint> ("EmitPoint", gun.transform).transform.localPosition = new Vector3 (0, 0, 1);
			// The muzzle flash and the fire effect are the same inactive object.
			look.MuzzleFlash[i] = look.fireEffectTransform[i] = Off ("Muzzle", gun.transform);
			if (look.isSpecialGun (i)) (look.SGAnimation[s++] = gun.AddComponent<SpecialGunAnimScript> ()).animator = look.GunsAnimators[i];
		}
		look.stickmanModel = Off ("Stickman", cam.transform);
		Scenes.Add<DummyScript> ("Dummy", cam.transform);
		Scenes.Add<EmptyScript> ("Empty", cam.transform);
		look.killShotBullet = Off ("KillShotBullet", player.transform);
		Scenes.Add<ParticleSystem> ("Fire Burst", look.killShotBullet.transform);
		look.killshotShell = Scenes.Add<MeshRenderer> ("Shell", look.killShotBullet.transform).gameObject;
		look.killshotParticle = Scenes.Add<ParticleSystem> ("Trail", look.killShotBullet.transform).gameObject;
		look.KillShotCamera = Scenes.Add<Animation> ("KillShotCamera", look.killShotBullet.transform);
		look.KillShotCamera.gameObject.AddComponent<Camera> ();
		Bullet bullet = look.bulletPrefab = Scenes.Prefab ("Bullet").AddComponent<Bullet> ();
		bullet.explosionPrefab = Scenes.Prefab ("Explosion").AddComponent<Explosion> ();
		bullet.explosionPrefab.animationCurve = AnimationCurve.Linear (0, 0, 1, 1);
		bullet.explosionPrefab.duration = 0.5f;
		look.shellSound = Sound ("ShellSound", cam.transform);

		// the HUD
		HudScript hud = rig.hud = Scenes.Add<HudScript> ("Hud", null, "Hud");
		Transform h = hud.transform;
		hud.player = player;
		hud.hudCamera = Scenes.Add<tk2dCamera> ("HudCamera", h);
		hud.hudCamera.gameObject.AddComponent<Camera> ();
		// The player and the HUD share the same HudItems and GameItems objects.
		player.HUDItems = hud.hudItems = Scenes.Object ("HudItems", h);
		player.GameItems = hud.gameItems = Scenes.Object ("GameItems", h);
		hud.aim = Scenes.Object ("Aim", h);
		hud.zoomScope = Off ("ZoomScope", h);
		hud.TutorialPanel = Off ("TutorialPanel", h);
		hud.pausePanel = Off ("PausePanel", h);
		hud.CivilianWarning = Off ("CivilianWarning", h);
		hud.headShot = Off ("HeadShot", h);
		hud.wingShot = Off ("WingShot", h);
		hud.distaceShot = Off ("DistanceShot", h);
		hud.levelFailComplete = Off ("LevelFailComplete", h);
		hud.failReasonText = Text ("FailReason", hud.levelFailComplete.transform);
		hud.successText = Text ("Success", hud.levelFailComplete.transform);
		hud.txtEnemyCount = Text ("EnemyCount", hud.hudItems.transform);
		hud.enemiesKilledBar = Scenes.Object ("EnemiesKilledBar", hud.hudItems.transform);
		hud.HealthBar = Scenes.Object ("HealthBar", hud.hudItems.transform);
		hud.PowerBar = Scenes.Object ("PowerBar", hud.hudItems.transform);
		hud.BreatherBar = Scenes.Object ("BreatherBar", hud.hudItems.transform).transform;
		hud.txtCoin = Text ("Coins", hud.hudItems.transform);
		hud.txtCash = Text ("Cash", hud.hudItems.transform);
		hud.SoundText = Text ("SoundText", h);
		hud.MissionDetailsDialog = Scenes.Object ("MissionDetails", h).transform;
		player.hitSprite = Scenes.Add<tk2dSprite> ("HitSprite", h);
		player.hitSprite.gameObject.SetActive (false);
		player.BloodSplat = Scenes.Add<tk2dSpriteAnimator> ("BloodSplat", h);
		player.hudScript = hud;
		player.controlScript = look;
		player.guns = look.Guns;
		// There are two fire buttons, one on the left and one on the right.
		look.FireButton = new[] { Scenes.Add<tk2dSprite> ("FireLeft", hud.gameItems.transform), Scenes.Add<tk2dSprite> ("FireRight", hud.gameItems.transform) };
		look.bullets = new GameObject[5];
		// Five bullet icons, Bullet1 to Bullet5.
		for (int i = 0; i < 5; i++) look.bullets[i] = Scenes.Object ("Bullet" + (i + 1), hud.gameItems.transform);
		look.gunBullets = Text ("GunBullets", hud.gameItems.transform);
		look.gunCapacity = Text ("GunCapacity", hud.gameItems.transform);
		look.reloadText = Off ("Reload", hud.gameItems.transform);
		look.beginScreen = Scenes.Object ("BeginScreen", h);
		look.beginScreenObjective = Text ("Objective", look.beginScreen.transform);
		look.d2txt = Text ("Message", look.beginScreen.transform);
		look.promoPanel = Off ("PromoPanel", h);
		look.drag = Scenes.Add<DragRecognizer> ("Drag", h);
		look.drag.gameObject.AddComponent<FingerDownDetector> ();
		ScopeZoomScript slider = look.scopeSlider = Scenes.Add<ScopeZoomScript> ("ScopeSlider", hud.gameItems.transform);
		slider.look = look;
		slider.rotTol = 10;
		// The slider's start angle is set from the zoom level MouseLook has when the rig is built.
		slider.transform.localRotation = Quaternion.Euler (0, 0, look.zoomLevel * slider.topZRot);
		Scenes.Add<tk2dSprite> ("zoomSprite", slider.transform);

		// pools, sounds and managers
		PoolHandler pools = Scenes.Add<PoolHandler> ("PoolHandler");
		pools.bslpatPrefab = Scenes.Prefab ("Splat").AddComponent<BloodSplatScript> ();
		pools.bslpatPrefab.particles = pools.bslpatPrefab.gameObject.AddComponent<ParticleSystem> ();
		pools.bulletPrefab = Scenes.Prefab ("ShellCase").AddComponent<DestroyBullet> ();
		pools.fireEffectPrefab = Scenes.Prefab ("FireEffect").AddComponent<FireEffectParticleScript> ();
		pools.fireEffectPrefab.particles = pools.fireEffectPrefab.gameObject.AddComponent<ParticleSystem> ();
		pools.fireEffectPrefab.gameObject.AddComponent<ParticleRenderer> ();
		pools.fireEffectPrefab.materials = Materials (4);
		PoolingSystem pooling = Scenes.Add<PoolingSystem> ("PoolingSystem");
		// Pool prefab i ("Gun" + (i + 1)) matches gun section i. Each prefab carries its own shot
		// sound.
		pooling.prefabs = new GameObject[24];
		for (int i = 0; i < 24; i++) {
			pooling.prefabs[i] = Scenes.Prefab ("Gun" + (i + 1));
			pooling.prefabs[i].AddComponent<AudioSource> ().clip = new AudioClip ("Gun" + (i + 1), 0.5f);
		}
		Transform container = Scenes.Object ("SoundContainer", null, "SoundContainer").transform;
		foreach (string n in new[] { "SniperReload", "AutoReload" }) Sound (n, container);
		SoundManager sounds = Scenes.Add<SoundManager> ("SoundManager");
		// The order of these sounds is the order SoundManager indexes them by.
		sounds.sounds = new[] { Sound ("MenuBg", sounds.transform), Sound ("BgMusic2", sounds.transform), Sound ("Complete", sounds.transform), Sound ("Thunder", sounds.transform) };
		Scenes.Add<EnvironmentLoadingManager> ("EnvironmentLoadingManager")._Environment = Scenes.Add<EnvironmentManager> ("Environment");
		Scenes.Add<HealthManager> ("HealthManager");
		return rig;
	}
}
