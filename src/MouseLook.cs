/*
 * Drives a first-person sniper camera. Drag gestures turn the view, and the fire button or the
 * Space key shoots by raycasting from bulletCastPoint along the camera's forward axis. A zoom
 * toggle swaps the gun model for a scope with a narrower field of view and a wandering shake.
 * Start and updateGun load the selected gun's capacity, damage, stability, zoom limits and fire
 * rate from PreferenceManager, and they activate one gun section. Shots are counted in the shared
 * Constants.Bullet_Fired; once it reaches capacity, the next tap starts a timed reload that can
 * drop the zoom and restore it afterwards. A killing hit on a soldier when no enemy units remain
 * plays a kill-shot sequence that drives Time.timeScale directly, and slow motion is drained and
 * refilled through the HUD breather bar.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	/// <summary>
	/// Delay, in scaled seconds, that disableBloodSplat waits before hiding BloodSplat.
	/// </summary>
	private const float BLOODSPLAT_DISABLE_TIME = 0.2f;

	/// <summary>
	/// Raised by every onDown and by TriggerPanic. It starts with an empty handler, so invoking it
	/// with no subscribers does not throw.
	/// </summary>
	public static event System.Action PlayerFire = () => { };

	public AudioClip FlirtWhistle;
	public AudioClip beginSound;

	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float noZoomSensitivity;
	public float zoomSensitivity;
	/// <summary>
	/// Holds either noZoomSensitivity or zoomSensitivity. OnScopeViewActive switches it to the zoom
	/// value and ToggleZoom switches it back. OnDrag multiplies every rotation step by it.
	/// </summary>
	private float currentSensitivity;

	public Animator _SniperAnimator;

	private float rotationY = 0F;
	public Bullet bulletPrefab;
	private bool isDown = false;
	public bool canFire = false;
	private bool HitYes = false;
	public GameObject Player;
	public Canon Gun;
	private float FIRE_RATE;

	private int mGrenadeLauncherReLoadingTime;
	private int mGrenadeLauncherTotalDelay;
	private FingerGestures.SwipeDirection direction;
    private float rotationX;
	private float dragStepX;
	private float dragStepY;
	private Animator gunAnimator;
	private Animator Right;
	public GameObject[] GunsSection;
	public Animator[] GunsAnimators;
	/// <summary>
	/// Shared raycast result written by WarnCivilianAim, OnTap and PerformRaycast. The non-final
	/// branch of PlayKillShot reads the splat position from it.
	/// </summary>
	private RaycastHit hit;
	private RaycastHit hit1;
	private RaycastHit hit2;
	private RaycastHit hit3;
	private RaycastHit hit4;
	public Transform bulletCastPoint;
	public Transform bulletCastPointLeft;
	public Transform bulletCastPointRight;
	public Transform bulletCastPointUp;
	public Transform bulletCastPointDown;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	public float smoothing = 3;
	private float mBulletDamage;
	public GameObject Gun1MuzzleLeft;
	public GameObject Gun1MuzzleRight;
	public GameObject Gun2MuzzleLeft;
	public GameObject Gun2MuzzleRight;
	public GameObject Gun3MuzzleLeft;
	public GameObject Gun3MuzzleRight;
	public GameObject Gun4MuzzleLeft;
	public GameObject Gun4MuzzleRight;
	public GameObject Gun5MuzzleLeft;
	public GameObject Gun5MuzzleRight;
	public GameObject BloodSplat;
	public DragRecognizer drag;
	private bool isTouchOver = true;
	private Vector3 MuzzleScale;
	private Vector3 MuzzleScale1;
	private Vector3 MuzzleScale2;
	private Vector3 MuzzleScale3;
	private Vector3 MuzzleScale4;
	private Vector3 MuzzleScale5;
	private bool SwitchMuzzle = true;

	public bool isEnabled = false;
	private int CurrentGun;

	public bool isMovementDisabled;
	public bool isZoomSlider;
	public AudioSource[] gunSounds;
	private AudioSource cg1Sound;
	private AudioSource cg2Sound;
	public AudioSource shellSound;
	private HudScript hud;
	/// <summary>
	/// Magazine size. OnTap fires only while it is greater than Constants.Bullet_Fired and starts a
	/// reload otherwise.
	/// </summary>
	private float AirGunCapacity = 0;
	/// <summary>
	/// Seconds reloadBullets waits before refilling. updateGun sets it to 2.
	/// </summary>
	private float AirGunReloadtime = 0;
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	/// <summary>
	/// Index into bullets advanced by drawNow; reloadBullets resets it to 0.
	/// </summary>
	private int Count = 0;
	private float progress = 0.0f;
	private Vector2 pos = new Vector2(20, 40);
	private Vector2 size = new Vector2(96, 96);
	private float b2width = 80f;
	private float b2height = 40f;
	/// <summary>
	/// True during the reloadBullets wait. It blocks starting another reload and skips the
	/// special-gun fire and stop animations.
	/// </summary>
	private bool loading = false;
	public GameObject[] bullets;
	public LevelSwitchHandler LevelSwitcher;

	/// <summary>
	/// Force Stability & zoom effects
	/// </summary>
	public float minFOV = 10;
	/// <summary>
	/// CalculateZoomMin overwrites this and minFOV for each gun. Update lerps the zoomed view
	/// toward (maxFOV - minFOV) * zoomLevel + minFOV, so zoomLevel 0 gives minFOV (the most zoom)
	/// and 1 gives maxFOV. For example, 10 and 40 with zoomLevel 0.1 gives 13.
	/// </summary>
	public float maxFOV = 45;
	[Range(0, 1)]
	public float zoomLevel = 0.1f;
	/// <summary>
	/// Restored when the scope closes. OnDrag also uses it to scale turn speed by the current field
	/// of view.
	/// </summary>
	public float defaultFOV = 60;
	[Range(0, 1)]
	public float Stability = 0.5f;
	/// <summary>
	/// Upper bound of the random shake angle in ShakeZoom. Unless overrideStability is set,
	/// updateGun derives it as 5 * (1 - stability / 100), so a stability of 60 gives 2.
	/// </summary>
	public float maxStabilityOffset = 5f;
	public float minStabilityOffset;
	public bool overrideStability;
	public GameObject CameraParent;
	private Vector3 GunPosition = new Vector3(0, 0, -0.96f);
	/// <summary>
	/// Shot cooldown in seconds, loaded per gun. enableFireWRTRateOfFire divides it by SloMoScale.
	/// </summary>
	private float rateOfFire = 1f;
	public bool isZoomed;
	/// <summary>
	/// True while a ShakeZoom tween is running, so Update starts only one shake at a time and can
	/// cancel it when the scope closes.
	/// </summary>
	private bool isTweening;

	/// <summary>
	/// Gun Options
	/// </summary>
	public GameObject Guns;
	public Texture FrontBlue;
	public Texture SideBlue;
	public Texture FrontGreen;
	public Texture SideGreen;
	public Texture FrontRed;
	public Texture SideRed;
	public Texture FrontViolet;
	public Texture SideViolet;
	public Texture FrontFire;
	public Texture SideFire;
	public GameObject MuzzleFront;
	public GameObject MuzzleSide;
	public GameObject MuzzleSide2;

	/// <summary>
	/// Recoil for Scope View!
	/// </summary>
	public float recoilThreshold = 0.4f;
	/// <summary>
	/// recoilThreshold is the pitch kick in degrees applied on a zoomed hit. recoilTime is how long
	/// the tween takes to return to the previous angles.
	/// </summary>
	public float recoilTime = 0.2f;

	/// <summary>
	/// Set by onDown and cleared by onUp. While it is true, Update calls OnTap every frame, so
	/// holding the button fires as fast as canFire allows.
	/// </summary>
	private bool isPressed = false;
	public tk2dSprite[] FireButton;
	public GameObject reloadText;
	private Rect box2;
	private GameObject[] gos;
	private AudioSource emptyGunSound;
	private float Speed = 3f;
	public Transform[] firePoints;
	private int firePtIndex;
	private int fireMaterialId;
	public ScopeZoomScript scopeSlider;

	#region KILLSHOT VARIABLES
	public DragonsSceneBehaviour dragonsController;
	public GameObject beginScreen;
	public GameObject beginScreenCamera;
	public TextMesh beginScreenObjective;
	private bool waiting = true;
	public AnimateTweenUsingPositionArray Fire1;
	public AnimateTweenUsingPositionArray Fire2;
	public AnimateTweenUsingPositionArray ZoomButton;
	public TextMesh gunCapacity;
	public TextMesh gunBullets;
	public SpecialGunAnimScript[] SGAnimation;
	public TextMesh d2txt;
	private int totalEnemyCount;
	public Transform shellTransform;
	public GameObject[] MuzzleFlash;
	private GameObject currentMuzzle;
	public GameObject[] fireEffectTransform;

	/// <summary>
	/// Killshot
	/// </summary>
	public GameObject killshotShell;
	public GameObject killshotParticle;
	public GameObject promoPanel;

	/// <summary>
	/// Clip names on KillShotCamera; killShot plays the entry at index 0.
	/// </summary>
	private string[] KillShotAnimations = new string[] { "KillshotCamera", "KillshotCamera 1", "KillshotCamera 2" };
	public bool MovementTutorialOverride;
	#endregion

	#region SLOMO VARIABLES
	/// <summary>
	/// 1 normally and 15 during slow motion. Scaled delta times are multiplied by it and waits are
	/// divided by it. With timeScale 0.1 and a scale of 15, camera lerps therefore run at 1.5 times
	/// their real-time rate.
	/// </summary>
	private float SloMoScale = 1f;
	/// <summary>
	/// SloMoTime is the length of a full breather-bar drain, and SloMoRefillTime the length of a
	/// refill. Both are counted in Time.deltaTime * SloMoScale.
	/// </summary>
	private float SloMoTime = 15f;
	private float SloMoRefillTime = 10f;
	public Animation KillShotCamera;
	#endregion

	/// <summary>
	/// 0-based gun index; CurrentGun holds the same gun as a 1-based value.
	/// </summary>
	private int GunSelected;


	/// <summary>
	/// Runs once when the component starts. It fades the camera in, loads the level texts, caches
	/// the HUD, starts the aim-warning poll, creates the bullet pools and selects the gun.
	/// </summary>
	void Start()
	{
		GetComponent<CameraFade>().Fade();
		Constants.SNIPER_3D_GAMEPLAY_TUTORIAL = Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial();
		_SniperAnimator.SetTrigger("DrawGunPose");
		rotationX = transform.localEulerAngles.y;
		rotationY = -transform.localEulerAngles.x;
		// The targets are set equal to the current angles so that OnDrag's LerpAngle starts from
		// the present view.
		TargetX = rotationX;
		TargetY = rotationY;
		if (LMC.currentLevelData != null)
		{
			totalEnemyCount = Methods.calculateSum(LMC.currentLevelData.enemyCount);
			beginScreenObjective.text = LMC.calculateKp(LMC.currentLevelData) + "";
			d2txt.text = Constants.ResolveTextSize(Constants.Level_Message, 32);
		}
		GunPosition = Guns.transform.localPosition;
		// Centers a b2width by b2height rectangle on the screen. On a 1920x1080 screen this gives
		// (920, 520, 80, 40).
		box2 = new Rect(Screen.width / 2 - b2width / 2f, Screen.height / 2 - b2height / 2f, b2width, b2height);
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		StartCoroutine(WarnCivilianAim());
		// The bullet pool and its explosion pool are created here, before any shot can spawn from
		// them.
		bulletPrefab.CreatePool();
		bulletPrefab.explosionPrefab.CreatePool();
		setGunsFiringRate();
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
		gunAnimator = GunsAnimators[0];
		AirGunCapacity = PreferenceManager.getAirGunCapacity(CurrentGun);
		// Requires bullets to have at least five entries; all five start hidden.
		for (int i = 0; i < 5; i++)
		{
			bullets[i].SetActive(false);
		}
		currentSensitivity = noZoomSensitivity;
		// updateGun replaces the capacity read above with the value for GunSelected, so the texts
		// below show the selected gun's magazine.
		updateGun();
		gunCapacity.text = "/" + AirGunCapacity.ToString();
		gunBullets.text = AirGunCapacity.ToString();
		// Recorded after updateGun has activated the gun. ToggleZoom restores this position when
		// the scope closes.
		orignalPosBeforeAnim = Guns.transform.localPosition;
	}

	private void spawnFireEffect()
	{

	}

	/// <summary>
	/// The FOV range depends on the saved zoom value: minFOV = 40 / zoom and maxFOV = 40. A zoom of
	/// 4 gives a range of 10 to 40.
	/// </summary>
	private void CalculateZoomMin(int gunIndex)
	{
		float HighestFOV = 40;
		float CurrentZoomValue = PreferenceManager.getAirGunZoom(gunIndex);
		minFOV = HighestFOV * (1.0f / CurrentZoomValue);
		maxFOV = HighestFOV;
	}

	/// <summary>
	/// Chooses the gun and loads its stats. The promo weapon is used while a discount exists, the
	/// promo is enabled, it has not been played and the gun is still locked; otherwise the saved
	/// selection is used. Both ids are 1-based, hence the subtraction.
	/// </summary>
	private void updateGun()
	{
		if (Constants.discountedWeaponInfo != null && Constants.shouldShowPromoWeapon && Constants.hasPlayedWithPromo == false && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id))
		{
			GunSelected = ((int)Constants.discountedWeaponInfo.id) - 1;
			promoPanel.SetActive(true);
			// Makes the first call to OnBeginPressedOld only close the promo panel and reopen the
			// mission dialog.
			Constants.DoubleFoldBegin = true;
			FindObjectOfType<HudScript>().ShowMissionDetailDialog(false);
		}
		else
		{
			GunSelected = PreferenceManager.getSelectedGun() - 1;
			promoPanel.SetActive(false);
		}

		CurrentGun = GunSelected + 1;
		// loadGunSound runs one second later through Invoke. Until then currentGunSound keeps
		// whatever it held before.
		Invoke("loadGunSound", 1f);
		AirGunCapacity = PreferenceManager.getAirGunCapacity(GunSelected);
		AirGunReloadtime = 2;
		fireMaterialId = GunSelected + 1;
		mBulletDamage = PreferenceManager.getAirGunDamage(GunSelected);
		if (!overrideStability)
			maxStabilityOffset = 5f * (1f - PreferenceManager.getAirGunStability(GunSelected) / 100.0f);
		CalculateZoomMin(GunSelected);
		rateOfFire = PreferenceManager.getAirGunRateOfFire(GunSelected);
		// Needs 24 gun sections; only the selected one stays active. Special guns keep the
		// previously assigned animator in gunAnimator.
		for (int i = 0; i < 24; i++)
		{
			if (i == GunSelected)
			{
				GunsSection[i].SetActive(true);
				if (!isSpecialGun(i))
				{
					gunAnimator = GunsAnimators[i];
				}
			}

			else
			{
				GunsSection[i].SetActive(false);
			}
		}
		// A null MuzzleFlash entry leaves currentMuzzle at its previous value.
		if (MuzzleFlash[GunSelected] != null)
		{
			currentMuzzle = MuzzleFlash[GunSelected];
		}
		setGunsFiringRate();
	}

	/// <summary>
	/// Shows the muzzle flash for 0.05 scaled seconds, then hides it.
	/// </summary>
	private IEnumerator animateMuzzle()
	{
		currentMuzzle.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		currentMuzzle.SetActive(false);
	}


	/// <summary>
	/// Public entry point for a gun change. It refreshes only the capacity text; gunBullets is
	/// updated on the next shot or reload.
	/// </summary>
	public void updateGunAndRate()
	{
		updateGun();
		gunCapacity.text = "/" + AirGunCapacity.ToString();
	}

	private void OnFingerUp()
	{

	}

	/// <summary>
	/// Each enable subscribes the drag and finger-down handlers, and OnDisable removes them, so
	/// repeated enables do not stack handlers.
	/// </summary>
	void OnEnable()
	{
		canFire = true;
		drag.OnGesture += OnDrag;
		drag.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
	}
	void OnDisable()
	{
		drag.OnGesture -= OnDrag;
		if (drag)
		{
			drag.GetComponent<FingerDownDetector>().OnFingerDown -= OnFingerDown;
		}
	}

	/// <summary>
	/// Resyncs on every touch so the next drag starts from the transform's actual rotation,
	/// including turns made by LookAtEnemyCoRoutine or the recoil tween.
	/// </summary>
	void OnFingerDown(FingerDownEvent ev)
	{
		rotationX = transform.localEulerAngles.y;
		rotationY = -transform.localEulerAngles.x;
		TargetX = rotationX;
		TargetY = rotationY;
	}

	/// <summary>
	/// Tweens CameraParent to a small random angle over 5 seconds using LeanTween's estimated time.
	/// The x range is narrowed by Stability at both ends: with bounds 0 and 5 and Stability 0.5, x
	/// is drawn from 0.5 to 4.5 and y from 0 to 5, and each is then scaled by sin(time * 0.5).
	/// </summary>
	void ShakeZoom()
	{
		isTweening = true;
		LeanTween.rotateLocal(CameraParent, new Vector2(Mathf.Sin(Time.time * 0.5f) * Random.Range(minStabilityOffset + Stability, maxStabilityOffset - Stability), Mathf.Sin(Time.time * 0.5f) * Random.Range(minStabilityOffset, maxStabilityOffset)), 5f).setOnComplete(ShakeDone).setEase(LeanTweenType.easeInOutCubic).setUseEstimatedTime(true);
	}

	void ShakeDone()
	{
		isTweening = false;
	}

	/// <summary>
	/// Space acts as a keyboard fire button. fDown ensures onUp fires only after a matching
	/// key-down.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			onDown();
			fDown = true;
		}
		if (fDown && Input.GetKeyUp(KeyCode.Space))
		{
			onUp();
			fDown = false;
		}
		if (isZoomed == true)
		{
			// Eases the field of view toward the zoom target every frame while zoomed, at twice
			// the scaled delta time.
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, ((maxFOV - minFOV) * zoomLevel + minFOV), Time.deltaTime * SloMoScale * 2);
		}
		if (isZoomed == true && !isTweening)
		{
			ShakeZoom();
		}
		else if (isZoomed == false && isTweening)
		{
			LeanTween.cancel(CameraParent);
			isTweening = false;
		}
		// Both early returns only skip OnTap, because nothing follows in Update.
		if (isPressed)
		{
			if (Methods.isPaused())
			{
				return;
			}
			if (isMovementDisabled)
			{
				return;
			}
			OnTap();
		}
		if (Input.GetMouseButtonUp(0))
		{
		}

	}
	/// <summary>
	/// Runs in stages. After 0.1 s it sets isZoomed, which starts the FOV ease and shake in Update.
	/// After another 0.3 s it moves the guns 40 units down out of view, hides the sniper model,
	/// switches to zoom sensitivity and swaps the HUD crosshair for the scope.
	/// </summary>
	IEnumerator OnScopeViewActive()
	{
		yield return new WaitForSeconds(0.1f / SloMoScale);
		isZoomed = true;
		yield return new WaitForSeconds(0.3f / SloMoScale);
		Guns.transform.localPosition = new Vector3(0, -40f, -0.96f);
		SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
		if (model != null)
			model.enabled = false;
		Vector3 pos = orignalPosBeforeAnim;
		pos.y = -40f;
		Guns.transform.localPosition = pos;
		currentSensitivity = zoomSensitivity;
		Constants.ZoomPressed = true;
		hud.aim.SetActive(false);
		hud.zoomScope.SetActive(true);
	}
	/// <summary>
	/// Closes the scope if it is open and restores the model, gun position, sensitivity, FOV and
	/// HUD. The Aim flag is cleared only while enemies remain. If the scope is closed, it raises
	/// Aim and starts ZoomIn.
	/// </summary>
	private void ToggleZoom()
	{
		if (isZoomed == true)
		{
			if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
			{
				FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceElimination();
			}
			// A scope still coming up would hide the model again.
			StopCoroutine("OnScopeViewActive");
			SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
			model.enabled = true;
			Guns.transform.localPosition = orignalPosBeforeAnim;
			currentSensitivity = noZoomSensitivity;
			isZoomed = false;
			GetComponent<Camera>().fieldOfView = defaultFOV;
			hud.aim.SetActive(true);
			hud.zoomScope.SetActive(false);
			if (LMC.g_enemyUnitsRemaining > 0)
				_SniperAnimator.SetBool("Aim", false);
		}
		else
		{
			_SniperAnimator.SetBool("Aim", true);
			ZoomIn();
		}
	}

	
	void ZoomIn()
	{
		if (isZoomed == false)
		{
			if (!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL)
			{
				FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomScope();
			}
			// Started by name so that ToggleZoom can stop it with StopCoroutine(string), which
			// only stops coroutines started by name.
			StartCoroutine("OnScopeViewActive");
		}
	}

	public void SlowThenStopGuns()
	{
	}

	public void TriggerPanic() { PlayerFire(); }
	/// <summary>
	/// Press handler. It shows sprite 17 on both fire buttons and raises PlayerFire. Unzoomed, it
	/// triggers the Fire animation; zoomed, it plays scope recoil only while more than one enemy
	/// remains. The shot itself happens in OnTap, called from Update.
	/// </summary>
	public void onDown()
	{
		FireButton[0].SetSprite(17);
		FireButton[1].SetSprite(17);
		isPressed = true;
		PlayerFire();
		if (!isZoomed)
			_SniperAnimator.SetTrigger("Fire");
		else
		{
			if (LMC.g_enemyUnitsRemaining > 1)
			{
				hud.RecoilScope();
			}
		}
		if (canFire == false)
		{
			return;
		}
	}

	/// <summary>
	/// Release handler. It returns non-special guns to the FireUP pose, stops the special-gun
	/// animation unless a reload is running, and shows sprite 18.
	/// </summary>
	public void onUp()
	{
		if (isSpecialGun(GunSelected))
		{
			if (!loading)
			{
				specialGunAnimationStop(GunSelected);
			}
		}
		else
		{
			gunAnimator.SetBool("FireUP", true);
			gunAnimator.SetBool("FireDown", false);
		}
		FireButton[0].SetSprite(18);
		FireButton[1].SetSprite(18);
		isTouchOver = true;
		isPressed = false;
	}


	/// <summary>
	/// Maps special gun ids 8–11 to SGAnimation slots 0–3 and ids 20–23 to slots 4–7; any other id
	/// uses slot 0. The stop and reload variants below use the same mapping, and isSpecialGun lists
	/// the same ids, so all four must change together.
	/// </summary>
	private void specialGunAnimationPlay(int id)
	{
		int x = 0;
		switch (id)
		{
			case 8:
				x = 0;
				break;
			case 9:
				x = 1;
				break;
			case 10:
				x = 2;
				break;
			case 11:
				x = 3;
				break;
			case 20:
				x = 4;
				break;
			case 21:
				x = 5;
				break;
			case 22:
				x = 6;
				break;
			case 23:
				x = 7;
				break;
		}
		SGAnimation[x].playAnim(SpecialGunAnimScript.GunState.Fire);
	}

	private void specialGunAnimationStop(int id)
	{
		int x = 0;
		switch (id)
		{
			case 8:
				x = 0;
				break;
			case 9:
				x = 1;
				break;
			case 10:
				x = 2;
				break;
			case 11:
				x = 3;
				break;
			case 20:
				x = 4;
				break;
			case 21:
				x = 5;
				break;
			case 22:
				x = 6;
				break;
			case 23:
				x = 7;
				break;
		}
		SGAnimation[x].playAnim(SpecialGunAnimScript.GunState.Stop);
	}

	private void specialGunAnimationReload(int id)
	{
		int x = 0;
		switch (id)
		{
			case 8:
				x = 0;
				break;
			case 9:
				x = 1;
				break;
			case 10:
				x = 2;
				break;
			case 11:
				x = 3;
				break;
			case 20:
				x = 4;
				break;
			case 21:
				x = 5;
				break;
			case 22:
				x = 6;
				break;
			case 23:
				x = 7;
				break;
		}
		SGAnimation[x].playAnim(SpecialGunAnimScript.GunState.Reload);
	}


	private void setGunsFiringRate()
	{
		float rate = getAirgunRate(CurrentGun);
		if (rate < 90)
		{
			// Below 90 the value falls linearly with the rate; for example, 40 gives 0.6.
			FIRE_RATE = 1.0f - (float)(rate * 0.01);
		}
		else
		{
			FIRE_RATE = 0.1f;
		}
		FIRE_RATE = 0.2f;
	}

	/// <summary>
	/// Splits the cooldown into two halves. The first half ends by returning the gun animation to
	/// its raised state, and the second re-enables canFire. With rof 1 at normal speed, each half
	/// is 0.5 s. In slow motion each half is 1/30 scaled seconds, which is about 0.33 real seconds
	/// at timeScale 0.1.
	/// </summary>
	private IEnumerator enableFireWRTRateOfFire(float rof)
	{
		yield return new WaitForSeconds(rof / (2f * SloMoScale));
		if (isSpecialGun(GunSelected))
		{
			if (!loading)
			{
				specialGunAnimationStop(GunSelected);
			}
		}
		else
		{
			gunAnimator.SetBool("FireUP", true);
			gunAnimator.SetBool("FireDown", false);
		}
		yield return new WaitForSeconds(rof / (2f * SloMoScale));
		canFire = true;
	}

	/// <summary>
	/// Hides the five bullet icons, then steps Count through them at AirGunReloadtime / 5
	/// intervals; a 2 s reload gives 0.4 s per step.
	/// </summary>
	private IEnumerator drawNow()
	{
		int i = 0;
		while (i < 5)
		{
			bullets[i++].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(0.1f);
		while (Count < 5)
		{
			bullets[Count++].gameObject.SetActive(false);
			if (Count == 5)
			{
				yield return 1;
			}
			yield return new WaitForSeconds(AirGunReloadtime / 5f);
		}
	}

	/// <summary>
	/// Toggles reloadText every 0.2 s. It ends only when stopped or when its GameObject is
	/// deactivated.
	/// </summary>
	private IEnumerator reloadEffectRoutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.2f);
			reloadText.SetActive(!reloadText.activeSelf);
		}
	}



	/// <summary>
	/// Started by name from OnTap. It sets loading, waits the reload time, then resets the shared
	/// shot counter and Count. It reopens the scope if OnTap closed it for the reload, and
	/// refreshes the ammo texts.
	/// </summary>
	private IEnumerator reloadBullets()
	{
		Methods.playSound(shellSound);
		_SniperAnimator.SetTrigger("Reload");
		loading = true;
		yield return new WaitForSeconds(AirGunReloadtime);
		Constants.Bullet_Fired = 0;
		loading = false;
		Count = 0;
		if (ZoomBack)
		{
			ZoomBack = false;
			ToggleZoom();
		}
		reloadText.SetActive(false);
		gunCapacity.text = "/" + AirGunCapacity.ToString();
		gunBullets.text = AirGunCapacity.ToString();
	}

	private void playReloadSound()
	{
		// Ranges are checked against the 0-based GunSelected. A value outside 0–23 plays no sound.
		if ((GunSelected >= 0 && GunSelected <= 3) || (GunSelected >= 12 && GunSelected <= 15))
		{
			// This group hears the SniperReload clip one second later through
			// PlayDelayedReloadSound.
			StartCoroutine("PlayDelayedReloadSound");
		}
		else if ((GunSelected >= 4 && GunSelected <= 7) || (GunSelected >= 16 && GunSelected <= 19))
		{
			Methods.playSound(Constants.getAudioFromContainer("AutoReload"));
		}
		else if ((GunSelected >= 8 && GunSelected <= 11) || (GunSelected >= 20 && GunSelected <= 23))
		{
			Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
		}
	}

	/// <summary>
	/// Until the gameplay tutorial is done, this hands over to TutorialAim and exits. Otherwise it
	/// polls every 0.1 s for the rest of the object's life. The civilian warning shows only when
	/// the ray's first hit is a collider named Head or an enemy-tagged object whose EnemyScript is
	/// flagged civilian.
	/// </summary>
	IEnumerator WarnCivilianAim()
	{
		bool Break = false;
		if (!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL)
		{
			StartCoroutine(TutorialAim());
			Break = true;
		}
		while (!Break)
		{
			if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
			{
				if (hit.collider.gameObject.name.Equals("Head") || hit.transform.tag.Equals("enemy"))
				{
					EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
					if (enemy && enemy.isCivilian)
					{
						hud.ShowCivilianWarning(true);
					}
					else
					{
						hud.ShowCivilianWarning(false);
					}
				}
				else
				{
					hud.ShowCivilianWarning(false);
				}
			}
			else
			{
				hud.ShowCivilianWarning(false);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	IEnumerator TutorialAim()
	{
		bool Break = false;
		while (!Break)
		{
			// RaycastAll finds the tutorial target even when other colliders lie in front of it.
			// After the first match, the event is logged, the zoom button is forced and the loop
			// ends.
			RaycastHit[] hits = Physics.RaycastAll(bulletCastPoint.position, transform.forward);
			foreach (RaycastHit hit in hits)
			{
				if (hit.collider.tag.Equals("TutorialEnemy"))
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step2");
					FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
					Break = true;
					break;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator PlayDelayedReloadSound()
	{
		yield return new WaitForSeconds(1f);
		Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
	}

	/// <summary>
	/// Fires one shot when the magazine has rounds and the cooldown has passed. It starts the
	/// animation and cooldown, counts the round, plays effects and sound, then resolves the first
	/// collider on the aim ray. With an empty magazine and no reload running, it starts the reload
	/// instead.
	/// </summary>
	public void OnTap()
	{
		if (AirGunCapacity > Constants.Bullet_Fired)
		{
			if (canFire == true)
			{
				isDown = true;
				canFire = false;
				Constants.IsFirstBulletFired = true;
				if (isSpecialGun(GunSelected))
				{
					if (!loading)
					{
						specialGunAnimationPlay(GunSelected);
					}
				}
				else
				{
					if (gunAnimator.GetBool("FireUP"))
					{
						gunAnimator.SetBool("FireUP", false);
					}
					gunAnimator.SetBool("FireDown", true);
					PoolHandler.Instance.spawnShell(shellTransform.position);
				}
				StartCoroutine(enableFireWRTRateOfFire(rateOfFire));
				Constants.Bullet_Fired++;
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
				{
					FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
				}
				if (currentMuzzle != null)
				{
					StartCoroutine(animateMuzzle());
				}
				if (fireEffectTransform[GunSelected] != null)
				{
					// GunSelected % 4 picks the effect variant, so gun index 13 uses variant 1.
					PoolHandler.Instance.spawnFireEffect(fireEffectTransform[GunSelected].transform.position, fireEffectTransform[GunSelected].transform.eulerAngles, GunSelected % 4);
				}
				Methods.playPoolSound(currentGunSound);
				SoundManager.GetInstance().StopSound(SoundManager.Sound.MENU_BG);
				SoundManager.GetInstance().Play(SoundManager.Sound.BG_MUSIC2);
				// Remaining rounds shown are capacity minus fired; for example, 5 - 3 = 2.
				gunBullets.text = (AirGunCapacity - Constants.Bullet_Fired).ToString();
				if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
				{
					// Recoil sits inside the raycast branch, so a shot that hits nothing gets no
					// kick. It pitches up by recoilThreshold and tweens back to the previous x and
					// y.
					if (isZoomed && !KillshotPlaying)
					{
						float prevX = transform.rotation.eulerAngles.x;
						float prevY = transform.rotation.eulerAngles.y;
						transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x - recoilThreshold, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z));
						LeanTween.rotate(gameObject, new Vector3(prevX, prevY, transform.rotation.eulerAngles.z), recoilTime).setEase(LeanTweenType.easeOutSine);

					}
					if (hit.collider.gameObject.name.Equals("Head"))
					{
						Constants.HeadShots++;
						hud.ShowHeadShot();
						EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
						if (enemy.isCivilian)
						{
							Constants.IsKilledByPlayer = true;
						}
						// Head hits deal double damage; a bullet damage of 50 becomes 100. The
						// kill shot is attempted only when setDamage returns true for a
						// non-civilian, non-vehicle soldier.
						if (enemy.setDamage(mBulletDamage * 2, bulletCastPoint.position))
						{
							if (enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical)
							{
								if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
								{
									FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
								}
								PlayKillShot(hit, enemy);
							}
						}
						else if (!enemy.isVehical)
						{
							animateBloodSplat(hit.point, enemy.isSoldier);
						}
					}
					else if (hit.transform.tag.Equals("DummyHead") || hit.transform.tag.Equals("DummyBase"))
					{
						// Firing-range dummy parts forward their own tag to the FiringRangeDummy
						// on their parent.
						hit.transform.parent.GetComponent<FiringRangeDummy>().OnHit(hit.transform.tag);
					}
					else if (hit.transform.tag.Equals("enemy"))
					{
						EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
						if (enemy.isCivilian)
						{
							Constants.IsKilledByPlayer = true;
						}
						if (enemy.setDamage(mBulletDamage, bulletCastPoint.position))
						{
							if ((enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical))
							{
								PlayKillShot(hit, enemy);
								if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
								{
									FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
								}
							}
							else if (enemy.isVehical)
							{
								// Spawns the explosion 5 units below the hit point on a vehicle
								// for which setDamage returned true.
								Instantiate(PoolHandler.Instance.bulletExplode, hit.point - Vector3.up * 5, PoolHandler.Instance.bulletExplode.transform.rotation);
							}
						}
						else if (!enemy.isVehical)
						{
							animateBloodSplat(hit.point, enemy.isSoldier);
						}
						else if (enemy.isVehical)
						{
							Instantiate(PoolHandler.Instance.bulletHit, hit.point, Quaternion.identity);
						}
					}
				}
			}
		}
		else
		{
			if (!loading)
			{
				// The icon reset, the timed reload and its sound start together. Closing the scope
				// sets ZoomBack, so reloadBullets reopens the scope once the reload ends.
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
				playReloadSound();
				if (isZoomed)
				{
					ToggleZoom();
					ZoomBack = true;
				}
				if (isSpecialGun(GunSelected))
				{
					specialGunAnimationReload(GunSelected);
				}
			}
		}
	}

	#region KILLSHOT VARIABLES
	/// <summary>
	/// True between a Space key-down and its key-up.
	/// </summary>
	private bool fDown = false;

	#endregion

	public void showGuns()
	{
		Guns.SetActive(true);
	}

	/// <summary>
	/// Only soldiers get a pooled blood splat.
	/// </summary>
	private void animateBloodSplat(Vector3 pos, bool isSoldier)
	{
		if (isSoldier)
		{
			PoolHandler.Instance.showSplat(pos);
		}
	}
	private IEnumerator disableBloodSplat()
	{
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive(false);
	}
	private IEnumerator StopBarrel()
	{
		yield return new WaitForSeconds(0.5f);
	}

	private IEnumerator SlowBarrel()
	{
		yield return new WaitForSeconds(0.2f);
	}

	Vector3 orignalPosBeforeAnim;
	bool found;
	bool ZoomBack;
	/// <summary>
	/// TargetX and TargetY accumulate every drag step, and the view lerps toward them. LastX and
	/// LastY keep the most recent step.
	/// </summary>
	float TargetX;
	float TargetY;
	float LastX;
	float LastY;

	/// <summary>
	/// Handles drags only when axes is MouseXAndY. In slider mode, a vertical drag turns
	/// scopeSlider around z within its low and top limits and updates zoom instead of turning the
	/// camera.
	/// </summary>
	void OnDrag(DragGesture gesture)
	{
		if (Methods.isPaused())
		{
			return;
		}
		if (isMovementDisabled)
		{
			return;
		}
		isTouchOver = false;

        if (axes == RotationAxes.MouseXAndY)
        {
			if (isZoomSlider)
			{
                dragStepY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * scopeSlider.rotTol);
				float zRotate = scopeSlider.transform.localRotation.eulerAngles.z + dragStepY;
				zRotate = Mathf.Clamp(zRotate, scopeSlider.lowZRot, scopeSlider.topZRot);
				scopeSlider.transform.localRotation = Quaternion.Euler(0, 0, zRotate);
				scopeSlider.UpdateZoomLevel();
				return;
			}
			if (MovementTutorialOverride)
				return;
			// Step = delta * scaled deltaTime * sensitivity * Speed * FOV factor. The factor is
			// clamp(FOV * 2, 0.75 * default, default) / default, which stays between 0.75 and 1.
			// With defaultFOV 60, an FOV of 20 gives 0.75 and an FOV of 45 gives 1.
			dragStepX = gesture.DeltaMove.x * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV);
            dragStepY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV);
			TargetX += dragStepX;
			TargetY += dragStepY;
			LastX = dragStepX;
			LastY = dragStepY;
			// Each gesture event moves the current angles a fraction deltaTime * SloMoScale toward
			// the targets. Only pitch is clamped to minimumY and maximumY, and pitch is negated
			// because positive Euler x tilts down.
			rotationX = Mathf.LerpAngle(rotationX, TargetX, Time.deltaTime * SloMoScale);
			rotationY = Mathf.LerpAngle(rotationY, TargetY, Time.deltaTime * SloMoScale);
            rotationY = Constants.ClampAngle(rotationY, minimumY, maximumY);
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
        }
	}

	public void disableFireControl()
	{
		canFire = false;
	}

	public void enableFireControl()
	{
		canFire = true;
	}
	public GameObject binoculour;

	/// <summary>
	/// Only ids 1–4 have stored rates; any other id returns -1.
	/// </summary>
	public int getAirgunRate(int id)
	{
		if (id == 1)
		{
			return PreferenceManager.getAirGunRate1();
		}
		else if (id == 2)
		{
			return PreferenceManager.getAirGunRate2();
		}
		else if (id == 3)
		{
			return PreferenceManager.getAirGunRate3();
		}
		else if (id == 4)
		{
			return PreferenceManager.getAirGunRate4();
		}
		return -1;
	}

	/// <summary>
	/// Zeroes the current angles but not TargetX and TargetY. A drag that begins without a fresh
	/// OnFingerDown therefore lerps back toward the old targets.
	/// </summary>
	public void resetRotations()
	{
		rotationX = rotationY = 0;
	}

	/// <summary>
	/// Takes a 1-based gun and reads two consecutive gunSounds entries; gun 3 uses indices 4 and 5.
	/// </summary>
	public void setSound(int selectedGun)
	{
		selectedGun--;
		cg1Sound = gunSounds[selectedGun * 2];
		cg2Sound = gunSounds[selectedGun * 2 + 1];
	}

	private bool KillshotPlaying;
	public GameObject killShotBullet;
	public GameObject stickmanModel;
	EnemyScript enemy;
	/// <summary>
	/// Runs the kill-shot sequence only when no enemy units remain. It closes the scope, stops all
	/// coroutines on this component, resets time, swaps the model for the stickman, hides the HUD,
	/// stores the enemy for followBody and starts killShot. Otherwise it only attaches a blood
	/// splat to the enemy.
	/// </summary>
	public void PlayKillShot(RaycastHit shotHit, EnemyScript enemy)
	{
		if (LMC.g_enemyUnitsRemaining < 1)
		{
			if (isZoomed)
			{
				ToggleZoom();
			}
			StopAllCoroutines();
			SloMoScale = Time.timeScale = 1f;
			Material[] mat = GetComponentInChildren<SkinnedMeshRenderer>().materials;
			mat[0].color = new Color(1f, 1f, 1f, 1f);
			GetComponentInChildren<SkinnedMeshRenderer>().gameObject.SetActive(false);
			stickmanModel.SetActive(true);
			Player.GetComponent<PlayerScript>().BloodSplat.gameObject.SetActive(false);
			this.enemy = enemy;
			hud.gameItems.SetActive(false);
			hud.hudItems.SetActive(false);
			StartCoroutine(killShot(shotHit));
			hud.hudItems.SetActive(false);
		}
		else
		{
			BloodSplatScript splat = PoolHandler.Instance.CreateSplat(hit.point);
			splat.transform.parent = enemy.transform;
			splat.gameObject.SetActive(true);
			splat.playSplat();
		}
	}
	private GameObject currentGunSound;
	/// <summary>
	/// Disables the main camera except when Selected_Level - 1 is 3, 5 or 8, then nearly freezes
	/// time. The bullet's 6 s move runs on LeanTween's estimated time, so it advances while the
	/// world barely moves.
	/// </summary>
	private IEnumerator killShot(RaycastHit hit)
	{
		GameObject maincamera = GameObject.FindGameObjectWithTag("MainCamera");
		if (maincamera && (Constants.Selected_Level - 1 != 3 && Constants.Selected_Level - 1 != 5 && Constants.Selected_Level - 1 != 8))
		{
			maincamera.GetComponent<Camera>().enabled = false;
		}
		KillshotPlaying = true;
		Constants.KillShotActive = true;
		isMovementDisabled = true;
		SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		{
			FindObjectOfType<Sniper3DGameplayTutorialManager>().SlowMotion.gameObject.SetActive(false);
			Constants.EventTutorialString += ":TapFire2";
			Constants.LogGAEvent(Constants.EventTutorialString);
		}
		Sniper3DCannonEmitPoint cannonEmission = GunsSection[GunSelected].GetComponentInChildren<Sniper3DCannonEmitPoint>();
		cannonEmission.SetCannonEmitPoint();
		Time.timeScale = 0.005f;
		Constants.DontPause = true;
		Vector3 pos = new Vector3(hit.point.x, hit.point.y + 0.1f, hit.point.z);
		Vector3 origPos = killShotBullet.transform.position;
		killShotBullet.SetActive(true);
		KillShotCamera.Play(KillShotAnimations[0]);
		// Reparenting the Fire Burst leaves it behind instead of letting it travel with the
		// bullet.
		Transform fireBurst = killShotBullet.transform.Find("Fire Burst");
		fireBurst.parent = killShotBullet.transform.parent;
		yield return new WaitForSeconds(0.005f);
		LeanTween.move(killShotBullet, pos, 6f).setOnComplete(killShotAnimFinish).useEstimatedTime = true;
		Time.timeScale = 0.01f;
		Vector3 initialEulers = enemy.transform.rotation.eulerAngles;
		float stopWatch = 0;
		float OneThirdDistance = Vector3.Distance(killShotBullet.transform.position , pos) / 3;
		BloodSplatScript bloodSplat = PoolHandler.Instance.CreateSplat(pos);
		bloodSplat.transform.parent = enemy.transform;
		bool isClimber = enemy.GetComponent<Sniper3DClimberZombie>() != null;
		if (enemy.GetComponent<BossBehaviour>())
		{
			enemy.GetComponent<BossBehaviour>().HaltAnim();
		}
		// Until the remaining distance drops to a third of the initial distance, timeScale grows
		// by the tiny scaled deltaTime each frame.
		while (Vector3.Distance(killShotBullet.transform.position , pos) > OneThirdDistance)
		{
			stopWatch += Time.deltaTime;
			yield return null;
			Time.timeScale += Time.deltaTime;
		}
		killshotParticle.gameObject.SetActive(false);
		// Ramps 0.24 per frame, then pins to 0.75. From about 0.01, that is 0.25, 0.49, 0.73, 0.97
		// over four frames.
		while(Time.timeScale < 0.75f)
		{
			Time.timeScale += 0.24f;
			yield return null;
		}
		Time.timeScale = 0.75f;
		// The enemy dies and the camera starts tracking once the bullet is within one unit. A
		// short 0.1 timeScale dip follows before normal time and pausing return.
		while (Vector3.Distance(killShotBullet.transform.position , pos) > 1f)
		{
			stopWatch += Time.deltaTime;
			yield return null;
		}
		enemy.playDeathAnimation();
		StartCoroutine("followBody");
		bloodSplat.gameObject.SetActive(true);
		bloodSplat.playSplat();
		killshotShell.gameObject.GetComponent<Renderer>().enabled = false;
		SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
		yield return new WaitForSeconds(0.2f);
		Time.timeScale = 0.1f;
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1f;
		Constants.DontPause = false;
		Constants.KillShotActive = false;
	}


	DummyScript dummy;
	/// <summary>
	/// Detaches the child DummyScript helper to this object's grandparent. After one second, it
	/// turns KillShotCamera toward the helper's look rotation at the stored enemy's DummyScript.
	/// </summary>
	private IEnumerator followBody()
	{
		dummy = GetComponentInChildren<DummyScript>();
		dummy.transform.parent = dummy.transform.parent.parent;
		yield return new WaitForSeconds(1f);
		dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
		// This loop stops once the camera turns within 3 degrees of the dummy.
		while (Quaternion.Angle(KillShotCamera.transform.rotation, dummy.transform.rotation) > 3f)
		{
			dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
			KillShotCamera.transform.rotation = Quaternion.Lerp(KillShotCamera.transform.rotation, dummy.transform.rotation, Time.deltaTime * 2f);
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
	}
	GameObject enemytoLook;
	/// <summary>
	/// Aims at the GameObject of the first BoxCollider found under the given object. The coroutine
	/// is started by name.
	/// </summary>
	public void LookAtEnemy(GameObject go)
	{
		enemytoLook = go.GetComponentInChildren<BoxCollider>().gameObject;
		StartCoroutine("LookAtEnemyCoRoutine");
	}
	EmptyScript es;
	/// <summary>
	/// Detaches the EmptyScript helper, then eases rotation toward it and slides local x toward
	/// 0.44. It stops within 0.5 degrees or when the target leaves the hierarchy.
	/// </summary>
	private IEnumerator LookAtEnemyCoRoutine()
	{
		es = GetComponentInChildren<EmptyScript>();
		es.transform.parent = es.transform.parent.parent;
		es.transform.LookAt(enemytoLook.transform.position);
		while (Quaternion.Angle(transform.rotation, es.transform.rotation) > 0.5f && enemytoLook.activeInHierarchy)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, es.transform.rotation, Time.deltaTime * 3f);
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0.44f, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * 3f);
			es.transform.LookAt(enemytoLook.transform.position);
			yield return null;
		}
		yield return new WaitForSeconds(0.1f);
	}
	private void killShotAnimFinish()
	{
		waiting = false;
	}
	private PoolingSystem poolingSystem;

	/// <summary>
	/// Requests an ad and hides the begin screen. When Selected_Level - 1 is 7 or 15 and no promo
	/// is pending, it runs a binocular zoom before OnBeginPressedOld.
	/// </summary>
	public IEnumerator OnBeginPressed()
	{
		SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, 3, string.Empty);
		beginScreen.SetActive(false);
		if (Constants.Selected_Level - 1 == 7 || Constants.Selected_Level - 1 == 15)
		{
			if (!Constants.DoubleFoldBegin)
			{
				if (binoculour)
				{
					binoculour.SetActive(true);
				}
				float startingFOV = GetComponent<Camera>().fieldOfView;
				// Lerps toward 2.8 while testing against 3, so the loop reaches its threshold. The
				// return pass likewise aims one degree past startingFOV.
				while (GetComponent<Camera>().fieldOfView > 3f)
				{
					GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 2.8f, Time.deltaTime * SloMoScale * 2);
					yield return new WaitForEndOfFrame();
				}
				yield return new WaitForSeconds(3f);
				while (GetComponent<Camera>().fieldOfView < startingFOV)
				{
					GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, startingFOV + 1f, Time.deltaTime * SloMoScale * 2);
					yield return new WaitForEndOfFrame();
				}
				if (binoculour)
				{
					binoculour.SetActive(false);
				}
			}
		}
		beginScreen.SetActive(true);
		OnBeginPressedOld();
	}

	/// <summary>
	/// When updateGun showed the promo, the first call only closes it and reopens the mission
	/// dialog; a later call starts play. Play start draws the gun, enables movement, shows the HUD
	/// and shows the tutorial panel if any of the three tutorials is unseen. It then logs
	/// analytics.
	/// </summary>
	public void OnBeginPressedOld()
	{
		if(Constants.DoubleFoldBegin)
		{
			promoPanel.gameObject.SetActive(false);
			Constants.DoubleFoldBegin = false;
			FindObjectOfType<HudScript>().ShowMissionDetailDialog(true);
			return;
		}
		_SniperAnimator.SetTrigger("DrawGun");
		playReloadSound();
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		{
			FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceDrag();
		}
		Constants.BeginPressed = false;
		Constants.BeginPressed = true;
		isMovementDisabled = false;
		if (PreferenceManager.getStoreTutorialShown() && Constants.Selected_Level == 1)
		{
		}
		if (!PreferenceManager.getStoreTutorialShown() || !PreferenceManager.getLevel5TutorialShowin() || !PreferenceManager.getLevel3TutorialShowin())
		{
			hud.TutorialPanel.SetActive(true);
		}
		else
		{
			hud.TutorialPanel.SetActive(false);
		}
		beginScreen.SetActive(false);
		if (FlirtWhistle != null)
		{
			AudioSource.PlayClipAtPoint(FlirtWhistle, new Vector3(0f, 0f, 0f));
		}
		hud.hudItems.SetActive(true);
		hud.gameItems.SetActive(true);
		hud.updateHUD();
		Constants.AppendIfContainsAndLog(ref Constants.EventTutorialString, ":Begin", "Welcome");
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Begin", ":Play");
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":PlayArea", ":Play");
		Constants.LogGAEvent(string.Format("{0}:Mission{1}:Begin", Constants.LevelType, Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()) ? string.Empty : (Constants.Selected_Level - 1).ToString()));
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "StickmanEnv", "Start", "Mission" + (Constants.Selected_Level - 1), 0);
	}
	/// <summary>
	/// Takes the 0-based GunSelected index; the ids must match the special-gun slot mappings.
	/// </summary>
	public bool isSpecialGun(int gunId)
	{
		if (gunId == 8 || gunId == 9 || gunId == 10 || gunId == 11 || gunId == 20 || gunId == 21 || gunId == 22 || gunId == 23)
		{
			return true;
		}
		return false;
	}

	private void loadGunSound()
	{
		poolingSystem = PoolingSystem.Instance;
		// Pooled object names use the 1-based id; CurrentGun 3 gives "Gun3".
		currentGunSound = poolingSystem.InstantiateAPS("Gun" + CurrentGun);
	}

    public void PerformRaycast(GameObject ragDoll)
    {
        if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
        {
            // The push direction is flattened to the horizontal plane. A hit on a jointed ragdoll
            // part pushes that part; otherwise the first Rigidbody found in ragDoll is pushed.
            Vector3 forceDirection = transform.forward;
            forceDirection = new Vector3(forceDirection.x, 0, forceDirection.z);
            if (hit.collider.gameObject.GetComponent<CharacterJoint>())
            {
                hit.rigidbody.AddForce(forceDirection * 100, ForceMode.Acceleration);
            }
            else if (ragDoll)
            {
                ragDoll.GetComponentInChildren<Rigidbody>().AddForce(forceDirection * 100, ForceMode.Acceleration);
            }
        }
    }



	/// <summary>
	/// Drops timeScale to 0.1 with SloMoScale 15 and runs the animator on unscaled time.
	/// ConsumeSloMo then drains 15 * 0.1 = 1.5 units per real second, so SloMoTime 15 lasts 10 real
	/// seconds.
	/// </summary>
	public void StartSloMo()
	{
		_SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		Time.timeScale = 0.1f;
		SloMoScale = 15f;
		StartCoroutine("ConsumeSloMo");
	}

	IEnumerator ConsumeSloMo()
	{
		float timer = SloMoTime;
		while (timer > 0f)
		{
			timer -= Time.deltaTime * SloMoScale;
			hud.BreatherBar.localScale = new Vector3(Mathf.Clamp(timer / SloMoTime, 0f, 1f), 1f, 1f);
			yield return new WaitForEndOfFrame();
		}
		StopSloMo();
	}

	/// <summary>
	/// Refills at normal speed over SloMoRefillTime scaled seconds, then lets the HUD allow slow
	/// motion again.
	/// </summary>
	IEnumerator RefillSloMo()
	{
		float timer = 0;
		while (timer < SloMoRefillTime)
		{
			timer += Time.deltaTime * SloMoScale;
			hud.BreatherBar.localScale = new Vector3(Mathf.Clamp(timer / SloMoRefillTime, 0f, 1f), 1f, 1f);
			yield return new WaitForEndOfFrame();
		}
		hud.AllowSloMo();
	}

	/// <summary>
	/// Restores normal time and animator mode, then starts the refill.
	/// </summary>
	public void StopSloMo()
	{
		_SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
		Time.timeScale = 1f;
		SloMoScale = 1f;
		StartCoroutine("RefillSloMo");
	}

	/// <summary>
	/// OnDrag handles only MouseXAndY.
	/// </summary>
	public enum RotationAxes
	{
        MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}

}
