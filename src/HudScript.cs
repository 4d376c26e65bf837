/*
 * Drives the in-level HUD: the cash, coin, level and kill counters, the health, power and kill
 * bars, the power-up buttons, the pause and sound menus, the shared fail/complete panel and short
 * shot callouts. It listens to static events from the player, enemies, firing-range dummies, the
 * airstrike, the exit and the store. It raises OnShieldPressed and OnRefillBtnPressed for the
 * gameplay tutorial. Power is one pool read from PreferenceManager at start and again when the
 * store closes; each power-up button spends its cost from it and redraws the bar. The shield and
 * the airstrike each stay locked by a flag until their completion event clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class HudScript : MonoBehaviour
{
    public tk2dCamera hudCamera;

    public PlayerScript player;
    public AirStrikeScript airstrike;
    public PowerMineScript mine;

    public GameObject distaceShot;

    public GameObject headShot;

    public GameObject CivilianWarning;

    public GameObject wingShot;

    public TextMesh txtCash;
    public TextMesh txtCoin;
    public TextMesh txtLvl;
    public TextMesh txtEnemyCount;
    public TextMesh txtEscapeCount;

    public GameObject HealthBar;
    public GameObject PowerBar;

    public tk2dSprite hBarSprite;

    public GameObject levelFailComplete;
    public TextMesh failReasonText;
    public TextMesh successText;
    /// <summary>
    /// Set when a shield is bought and cleared only by PlayerScript.OnShieldDisaled, so a second
    /// shield cannot be bought while one is up.
    /// </summary>
    private bool isShieldOn;
    /// <summary>
    /// Blocks a second strike until OnAirstrikeComplete fires or resetPowers runs after the store
    /// closes.
    /// </summary>
    private bool isAirstrikeOn;
    /// <summary>
    /// Power pool on a 0–100 scale: the bar draws it as currentPower/100 and the refill sets it to
    /// 100.
    /// </summary>
    private float currentPower;
    /// <summary>
    /// Power each use takes from currentPower, set by setPowerValues from the stored upgrade
    /// levels; all three stay 0 until Start's first updatePowerCapacity.
    /// </summary>
    private int pAirstrikePower;
    private int pMinesPower;
    private int pInvulPower;
	public NewStoreScript store;
    public GameObject hudItems;
    public GameObject gameItems;
    public GameObject aim;
    public GameObject TutorialPanel;
    public GameObject pausePanel;
    public GameObject zoomScope;

    public AudioSource plusBtnSound;
    public AudioSource airstrikeLaunchSound;
    public AudioSource minePlotSound;
    public GameObject enemiesKilledBar;

    public EnemySpawnManager spawnManager;

    /// <summary>
    /// Raised only while PreferenceManager reports the game tutorial as not yet shown, and only if
    /// something is subscribed.
    /// </summary>
    public static event Action OnShieldPressed;
    public static event Action OnRefillBtnPressed;

    public Transform MissionDetailsDialog;
    public TextMesh SoundText;
    public Transform BreatherBar;
    private MouseLook mouseLook;
    private bool isSloMoAllowed = true;

    /// <summary>
    /// Kicks the scope up to 1.3 times its size over 0.1 s and back to 1 over 0.1 s.
    /// setUseEstimatedTime runs both tweens on real time, so the kick still plays while time is
    /// slowed or paused.
    /// </summary>
    public void RecoilScope()
    {
        LeanTween.scale(zoomScope, Vector3.one * 1.3f, 0.1f).setUseEstimatedTime(true).setOnComplete(() =>
         {
             LeanTween.scale(zoomScope, Vector3.one, 0.1f).setUseEstimatedTime(true);
         });
    }

	void Awake(){
        // Adds a ChangeTxt only when the object has none, so Awake never adds a second copy.
        if (GetComponent<ChangeTxt>() == null)
        {
            gameObject.AddComponent<ChangeTxt>();
        }
	}
	
	/// <summary>
	/// Hooks static events, and OnDisable removes each one so the static delegates stop calling a
	/// disabled HUD. The player's and the exit's game-over events both lead to gameOver.
	/// </summary>
	void OnEnable() {
		PlayerScript.OnShieldDisaled+=onShieldDisabled;
		PlayerScript.OnGameOver+=gameOver;
		ExitBehavior.OnGameOver+=gameOver;
		AirStrikeScript.OnAirstrikeComplete+=OnAirStrikeComplete;
        EnemyScript.OnEnemyKilled+= OnEnemyKilled;
        FiringRangeDummy.OnDummyHit+= OnDummyHit;
        NewStoreScript.OnStorePlayPressed += onStoreClosed;
	}

	void OnDisable() {
		PlayerScript.OnShieldDisaled-=onShieldDisabled;
		PlayerScript.OnGameOver-=gameOver;
		ExitBehavior.OnGameOver-=gameOver;
		AirStrikeScript.OnAirstrikeComplete-=OnAirStrikeComplete;
        EnemyScript.OnEnemyKilled-= OnEnemyKilled;
        FiringRangeDummy.OnDummyHit-= OnDummyHit;
        NewStoreScript.OnStorePlayPressed -= onStoreClosed;
	}

void OnSloMoPressed()
{
    // An ad is requested on every press. Slow motion itself only starts while isSloMoAllowed is
    // true, which stays false from BlockSloMo until AllowSloMo.
    SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.PAUSEMENU, string.Empty);
    if (isSloMoAllowed)
    {
        mouseLook.StartSloMo();
    BlockSloMo();
        // During the first gameplay tutorial, the tutorial manager is looked up by type at that
        // moment and told that slow motion began.
        if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
            GameObject.FindObjectOfType<Sniper3DGameplayTutorialManager>().slowMo();
        }
    }
}

public void BlockSloMo()
{
    isSloMoAllowed = false;
}

public void AllowSloMo()
{
    isSloMoAllowed = true;
}

public void ShowMissionDetailDialog(bool flag)
{
    MissionDetailsDialog.gameObject.SetActive(flag);
}

/// <summary>
/// Runs as a coroutine. The flags and the menu music are set at once, while the play count, ad
/// requests, power setup, sound label and MouseLook lookup wait for the end of the first frame. The
/// scene is marked GAMEPLAY four seconds later through Invoke.
/// </summary>
IEnumerator Start(){
    Constants.MenuFromPause = false;
    Constants.LevelFail = false;
    SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
    yield return new WaitForEndOfFrame();
    PreferenceManager.NumberOfTimesGameIsPlayed++;

    Debug.Log("Mopub load request to admanager");
    AdManager.RequestAdMobInterstitial();
    AdManager.showChartBoost();

    Invoke("setCurrentSceneValue",4);

	updatePowerCapacity();
    SetSoundText();
    Constants.IsFirstBulletFired = false;
    // mouseLook is set only here, after the frame wait, and OnSloMoPressed depends on it.
    mouseLook = GameObject.FindObjectOfType<MouseLook>();
}
void setCurrentSceneValue()
{
    Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY; 
    
}
	/// <summary>
	/// Subscribed to the store's play button. It resumes play, unlocks the airstrike, refreshes the
	/// player and re-reads the stored power and upgrade levels, so the costs and the bar match
	/// whatever the store changed.
	/// </summary>
	public void onStoreClosed(){
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		resetPowers();
		player.updatePlayerDetails();
        aim.SetActive(true);
		updatePowerCapacity();
	}

	public void updateHUD(){
		
		UpdateEnemyCountAndBar();
		updateHealthBar();
	}

	private void updatePowerCapacity(){
		currentPower = PreferenceManager.getPlayePower();
		setPowerValues();
		updatePowerBar();		
	}

    public void ShowCivilianWarning(bool flag)
    {
        CivilianWarning.SetActive(flag);
    }

	#region button events
	public void OnPausePressed(){
        Methods.pauseGame();
    }

	public void OnResumePressed(){
		Methods.resumeGame();
	}
	
	/// <summary>
	/// Spends pInvulPower only when the pool covers it and no shield is up. For example, 50 power
	/// and a cost of 33 leave 17 and a bar at 0.17. The new value stays in the field; only the
	/// refill button writes power back to preferences.
	/// </summary>
	public void OnInvulPressed(){
		if(currentPower >= pInvulPower && !isShieldOn){
			currentPower-=pInvulPower;
			updatePowerBar();
			player.enableShield();
			isShieldOn = true;			
			Methods.playSound(plusBtnSound);
            if (!PreferenceManager.getGameTutorialShowin() && OnShieldPressed != null)
            {
                OnShieldPressed();
            }
		}
	}
	
	/// <summary>
	/// Same spend rule as the shield, locked by isAirstrikeOn until the strike reports completion.
	/// </summary>
	public void OnAirStrikePressed(){
		if(currentPower >= pAirstrikePower && !isAirstrikeOn){
			currentPower-=pAirstrikePower;
			updatePowerBar();
			airstrike.launchStrike();
			isAirstrikeOn = true;
			Methods.playSound(airstrikeLaunchSound);
		}
	}

	/// <summary>
	/// Mines have no lock flag, so they can be deployed again at once while power lasts.
	/// </summary>
	public void OnMinesPressed(){
        if (currentPower >= pMinesPower)
        {
            currentPower -= pMinesPower;
            updatePowerBar();
            mine.deployMines();
            Methods.playSound(minePlotSound);
        }
	}
	
	public void On3(){
    }

	/// <summary>
	/// Costs one coin, only when health is below 100, and sets health straight to 100.
	/// </summary>
	public void OnHealthBtnPressed(){
		if (Constants.getPlayerCoins()>=1 && player.getHealth()<100) {
			Constants.decrementPlayerCoins(1);
			player.setHealth(100);
			UpdateCoin();
            Methods.playSound(plusBtnSound);
		}
	}

    public void OnPowerUpBtnPressed()
    {
        Debug.Log("Pressed");
        // One coin refills the pool to 100 from any lower value and saves it. At 100 the press
        // does nothing and costs nothing.
        if (Constants.getPlayerCoins() >= 1 && currentPower < 100)
        {
            currentPower = 100;
            PreferenceManager.setPlayePower(currentPower);
            Constants.decrementPlayerCoins(1);
            updatePowerBar();
            UpdateCoin();
            Methods.playSound(plusBtnSound);
            if (!PreferenceManager.getGameTutorialShowin() && OnRefillBtnPressed != null)
            {
                OnRefillBtnPressed();
            }
        }
    }
	#endregion

	#region Events
	
	//<Summary>subscribed to enemy killed event fired from EnemyScript class </Summary>
	void OnEnemyKilled(){
		UpdateEnemyCountAndBar();
        // During the gameplay tutorial, each kill resumes the tutorial's zoom step one frame later
        // through ContinueTutorial.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            StartCoroutine(ContinueTutorial());
        }
    }

    void OnDummyHit()
    {
        UpdateEnemyCountAndBar();
    }

    IEnumerator ContinueTutorial()
    {
        yield return null;
        GameObject.FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
    }

	/// <summary>
	/// Shows kills over the handler's totalEnemies and scales the kill bar's x by that fraction;
	/// for example, 3 of 10 shows "3/10" and x 0.3. A total above 1000 is shown as "/Infinity" with
	/// an empty bar.
	/// </summary>
	void UpdateEnemyCountAndBar(){
        int totalEnemies = GameObject.FindObjectOfType<Sniper3DEnemyHandler>().totalEnemies;
		int currentKills = Constants.getLevelKP();
		txtEnemyCount.text = currentKills + "/" + totalEnemies;
		// Both values are cast to float because integer division would give 0 for 3/10.
		float killedFraction = (float)currentKills / (float)totalEnemies;
        if(totalEnemies > 1000)
        {
            killedFraction = 0;
            txtEnemyCount.text =  currentKills + "/Infinity";
        }
		enemiesKilledBar.transform.localScale = new Vector3(killedFraction,1,1);
	}
	
	void UpdateCoin(){
        Methods.UpdateText(txtCoin, Constants.getPlayerCoins().ToString());
	}
	
	void UpdateCash(){
        Methods.UpdateText(txtCash, Constants.getPlayerCash().ToString());
    }
	
	#endregion
	
	#region delegate
	void OnAirStrikeComplete(){
		isAirstrikeOn = false;
	}

	void onShieldDisabled(){
		isShieldOn = false;
	}
	
	/// <summary>
	/// Keeps the bar's y and z scale and sets x to the pool fraction; for example, 66 power gives
	/// 0.66.
	/// </summary>
	void updatePowerBar(){
		Vector3 localScaleBefore = PowerBar.transform.localScale;
		PowerBar.transform.localScale = new Vector3(currentPower/100f, localScaleBefore.y, localScaleBefore.z);
	}

	public void updateHealthBar(){
		// Skipped at zero or negative health and when HealthBar is unassigned or destroyed
		// (Unity's object-to-bool test), so the bar keeps its last width at death.
		if(player.playerCurrentHealth>0 && HealthBar){
            float xVal = player.playerCurrentHealth/player.MaxHealth;
            Vector3 localScaleBefore = HealthBar.transform.localScale;
            HealthBar.transform.localScale = new Vector3(xVal, localScaleBefore.y, localScaleBefore.z);
		}
	}
	/// <summary>
	/// A level above 12 makes a power's cost 99 and any other level makes it 33; each of the three
	/// powers is set the same way.
	/// </summary>
	void setPowerValues(){
        if (PreferenceManager.getAirStrikeLevel()>12) {
			pAirstrikePower = 99;
		} else if(PreferenceManager.getAirStrikeLevel()>12){
			pAirstrikePower = 66;
		}else pAirstrikePower = 33;

		if (PreferenceManager.getInvisiabilityLevel()>12) {
			pInvulPower = 99;
		} else if(PreferenceManager.getInvisiabilityLevel()>12){
			pInvulPower = 66;
		}else pInvulPower = 33;

		if (PreferenceManager.getMinesLevel()>12) {
			pMinesPower = 99;
		} else if(PreferenceManager.getMinesLevel()>12){
			pMinesPower = 66;
		}else pMinesPower = 33;
	}

  /// <summary>
  /// Only the airstrike lock is cleared; the shield flag waits for its own event.
  /// </summary>
  public void resetPowers(){
		isAirstrikeOn = false;
	}
	
	/// <summary>
	/// Hides the hit sprite, HUD and aim, shows the shared fail/complete panel and flags the level
	/// as failed.
	/// </summary>
	void gameOver(){
        player.hitSprite.gameObject.SetActive(false);
        Constants.isGameOver = true;
		Constants.LevelFail = true;
		hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
        SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.FAILPANEL, string.Empty);
	}
	#endregion

	
	void InvokePause(){
		Methods.pauseGame();
	}

	public void SetFailReasonText(string failReason)
	{
		failReasonText.text = Constants.ResolveTextSize(failReason,30);
	}

	/// <summary>
	/// Uses the same panel as gameOver but sets isGameOver to false and leaves LevelFail as it is,
	/// which Start reset to false.
	/// </summary>
	public void lvlComplete() {
        player.hitSprite.gameObject.SetActive(false);
        Constants.isGameOver = false;
        hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
        SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.FAILPANEL, string.Empty);
	}
	
	/// <summary>
	/// Restores only the aim; the HUD items hidden by gameOver or lvlComplete stay hidden.
	/// </summary>
	public void disableLvlComplete() {
		levelFailComplete.gameObject.SetActive(false);
		aim.SetActive(true);
	}
	
	/// <summary>
	/// StoreFromMenu false marks the store as opened from gameplay; its play button comes back
	/// through onStoreClosed.
	/// </summary>
	public void showStore() {
		Constants.StoreFromMenu = false;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		aim.SetActive(false);
		store.gameObject.SetActive(true);
	}
    
	public void ShowDistanceShot()
	{
	}

    /// <summary>
    /// Shows the callout and grows it to 1.2 over 0.5 s, then onHeadTextShowComplete hides it.
    /// </summary>
    public void ShowHeadShot()
    {
        headShot.SetActive(true);
        LeanTween.scale(headShot, new Vector2(1.2f, 1.2f), 0.5f).setOnComplete(()=>onHeadTextShowComplete());
    }

    /// <summary>
    /// Same sequence as ShowHeadShot for the wing callout.
    /// </summary>
    public void ShowWingShot()
    {
        wingShot.SetActive(true);
        LeanTween.scale(wingShot, new Vector2(1.2f, 1.2f), 0.5f).setOnComplete(()=>onWingTextShowComplete());
    }
   
    void onDistanceTextShowComplete()
    {
        LeanTween.scale(distaceShot, new Vector2(1f, 1f), 0.4f);
        distaceShot.SetActive(false);
    }

    void onHeadTextShowComplete()
    {
        LeanTween.scale(headShot, new Vector2(1f, 1f), 0.4f);
        headShot.SetActive(false);
    }

    void onWingTextShowComplete()
    {
        LeanTween.scale(wingShot, new Vector2(1f, 1f), 0.4f);
        wingShot.SetActive(false);
    }

	/// <summary>
	/// Pause menu: hides the aim, HUD, hit sprite and game items and shows pausePanel; onPauseNo
	/// reverses this.
	/// </summary>
	public void onBackPause() {
        SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.FAILPANEL, string.Empty);

		aim.SetActive(false);
		Methods.pauseGame();
		hudItems.SetActive(false);
		pausePanel.SetActive(true);
        player.hitSprite.gameObject.SetActive(false);
        player.GameItems.SetActive(false);
	}

	/// <summary>
	/// Flips the stored sound setting and relabels to match; SetSoundText writes the same labels
	/// from the stored value at start.
	/// </summary>
	public void OnSound() {
		bool isSoundOn = PreferenceManager.getSoundStatus();
		PreferenceManager.setSoundStatus(!isSoundOn);
		isSoundOn = !isSoundOn;
		if (isSoundOn) {
			SoundText.text = "Sound/On";
		} else {
			SoundText.text = "Sound/Off";
		}
	}

	void SetSoundText() {
		bool isSoundOn = PreferenceManager.getSoundStatus();
		if (isSoundOn) {
			SoundText.text = "Sound/On";
		} else {
			SoundText.text = "Sound/Off";
		}
	}

	void ShowAdd() {
        Debug.Log("Mopub show request to admanager");
        AdManager.ShowAdmonInterstitial();
    }

	/// <summary>
	/// Leaving for the menu: sets MenuFromPause, shows an interstitial and marks a pending promo
	/// weapon as played once. It then calls resumeGame before loading LoadingScene with Menu set as
	/// the target.
	/// </summary>
	public void onPauseYes(){
        SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.PAUSEMENU, string.Empty);
        Constants.MenuFromPause = true;
		ShowAdd();

		if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo) {
			Constants.hasPlayedWithPromo = true;
			Constants.isComingFromGameplay = true;
        }
		Methods.resumeGame();
		SwitchScreenScript.Target = "Menu";
		SceneManager.LoadScene("LoadingScene");
	}
	
	public void onPauseNo() {
        SDKManager.GetInstance().AdShowRequest_Unity((int)Constants.AdType.UNITY, (int)Constants.AdRefferalType.PAUSEMENU, string.Empty);
        // The aim comes back only if the zoom scope is not showing.
        if (!zoomScope.activeSelf)
        {
            aim.SetActive(true);
        }
		Methods.resumeGame();
		disableEnableHudCamera();
		player.GameItems.SetActive(true);
		hudItems.SetActive(true);
		pausePanel.SetActive(false);
	}

	/// <summary>
	/// Turns the tk2d camera component off and on, then sets the HUDLayer bit in the camera's
	/// culling mask. For example, layer 8 ORs in 1&lt;&lt;8 = 256 and leaves the other layers
	/// unchanged.
	/// </summary>
	public void disableEnableHudCamera(){
		hudCamera.enabled = false;
		hudCamera.enabled = true;
		hudCamera.GetComponent<Camera> ().cullingMask |= 1 << LayerMask.NameToLayer("HUDLayer");
	}
}
