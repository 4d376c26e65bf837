/*
 * Holds the player's health, shield and hit feedback: projectiles entering its trigger become
 * damage through HealthManager, which refreshes the HUD health bar and the fading hit sprite, and
 * health at or below zero runs game over and raises OnGameOver. enableShield starts a timed shield
 * that makes setDamage ignore hits until a coroutine shrinks it again and raises OnShieldDisaled.
 * Other methods show or hide the guns and HUD items and pass fire control and movement back to
 * controlScript, with showGuns also starting the timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Extensions.ObjectPool;
using System;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.UI;

public class PlayerScript 
	: MonoBehaviour  {
	
	private const float DEATH_TWEEN_TIME = 1f;
	private const float SHIELD_OFFSET_TIME = 5f;
	private const float SHIELD_TWEEN_TIME = 2f;
	private const float MAX_HEALTH = 100.0f;
    public Timer timer;
    public HudScript hudScript;
    public bool immortal;
    public GameObject guns;
	public MouseLook controlScript;
    public GameObject shield;
	public GameObject HUDItems;
	public GameObject GameItems;
	public float dirNum;
	public bool isHit;
	public AudioSource completeSound;
	public static event Action OnShieldDisaled;
	public static event Action OnGameOver;
    RocketScript hitBullet;

	private bool isDead;
	public Transform movTransform;
	private float shieldTime = SHIELD_OFFSET_TIME;
    /// <summary>
    /// Flipped between -1 and 1 every frame by Update, which drives the tiny back-and-forth shift.
    /// </summary>
    float offsetForShake = -1;
    Vector3 startLocalPos;
    NavMeshAgent  self;
	private float hitTweenTime = 0.1f;
	public float MaxHealth= MAX_HEALTH;
	private Animator _anim;
    bool isShieldEnabled;
    public tk2dSpriteAnimator BloodSplat;
	public CheckPointGuns[] GunsCheckPoint;
	public tk2dSprite hitSprite;
    bool isHitSpriteAnimating;
    public Radar radar;
	public float playerCurrentHealth;
	int randomizeFactor;

	void Start () {
		_anim = GetComponentInChildren<Animator>();
		playerCurrentHealth = MaxHealth;
        updateStartingHealth();
        self = GetComponent<NavMeshAgent>();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void updateStartingHealth()
    {
        hudScript.updateHealthBar();
    }
	public void onMovementComplete(){
				
		}

    void Update()
    {
        // Each frame moves the object one millionth of a unit along its local x in alternating
        // directions, so after two frames it is back where it began.
        offsetForShake = offsetForShake * (-1);
        transform.Translate(0.000001f * offsetForShake, 0, 0);
    }
	public void CalculateEnemyDirection(Transform target){
		BloodSplat.Play ();
		Constants.isGotHit = true;
	}
	/// <summary>
	/// Returns the sign of the turn from fwd to targetDir about up: with fwd (0,0,1), targetDir
	/// (1,0,0) and up (0,1,0) the cross product is (0,1,0), the dot is 1 and the result is 1, while
	/// parallel vectors give 0.
	/// </summary>
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		
		if (dir > 0.0f) {
			return 1.0f;
		} else if (dir < 0.0f) {
			return -1.0f;
		} else {
			return 0.0f;
		}
	}

	/// <summary>
	/// isDead makes later setDamage and DamageHealth calls return at once, so game over runs at
	/// most once.
	/// </summary>
	void gameoverFunctionality(){
        hitSprite.gameObject.SetActive(false);
		isDead = true;
		LMC.gameplayOver = true;
        guns.SetActive(false);
        if (_anim!=null)
        _anim.gameObject.SetActive(false);
        if (OnGameOver != null)
        {
            OnGameOver();
        }
	}
	private void loadLoadingScene(){
		SceneManager.LoadScene("LoadingScene");
	}

    void OnTriggerEnter(Collider collider){
        // Rockets are checked first, and a ShipRocketScript is looked for only when the collider
        // has no RocketScript.
        hitBullet = collider.GetComponent<RocketScript>();
        if (hitBullet!=null)
        {
            setDamage(hitBullet.getDamage());
            // Damage is applied before the projectile goes back to its pool.
            hitBullet.Recycle();
            
        }
        else
        {
            ShipRocketScript hitShipBullet = collider.GetComponent<ShipRocketScript>();
            if (hitShipBullet != null)
            {
                setDamage(hitShipBullet.getDamage());
                hitShipBullet.Recycle();

            }
        }
    }
	public void DamageHealth(float damage){
		if (isDead)
			return;
		// Range with ints leaves out the upper bound, so the factor is 0, 1 or 2 and health drops
		// on only one of the three outcomes.
		randomizeFactor = UnityEngine.Random.Range(0,3);
		if (randomizeFactor == 1) {
			playerCurrentHealth = playerCurrentHealth - damage;
			hudScript.updateHealthBar();
			animateHitEffect();
		}

		// This check runs even when no damage was taken on this call, and unlike setDamage it does
		// not look at immortal.
		if (playerCurrentHealth <= 0) {
			gameoverFunctionality();
		}
	}
	
	public void setDamage(float pDamage){
		if (isDead) {
			return;
		}
		// While the shield is up the hit is dropped entirely, with no health change and no hit
		// effect.
		if (!isShieldEnabled) {
			HealthManager.DeductHealth (pDamage);
			// The field is copied from HealthManager after the deduction so it matches the value
			// getHealth returns.
			playerCurrentHealth = HealthManager.HealthValue;
			hudScript.updateHealthBar ();
			animateHitEffect ();

			// With immortal set, health can fall to zero or below without ending the game.
			if (HealthManager.HealthValue <= 0 && !immortal) {
				gameoverFunctionality ();
			}
		}
	}

    public bool isPlayerDead()
    {
        return isDead;
    }

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn){
        
    }

    public void directStart(Vector3 pos)
    {
        transform.position = pos;
        controlScript.showGuns();
        Methods.stopSound(completeSound);
        if (!PreferenceManager.getGameTutorialShowin()) {
			Debug.Log ("Show tutorial");
            hudScript.TutorialPanel.SetActive(true);
        }
        HUDItems.SetActive(true);
		GameItems.SetActive(true);
        radar.enabled = true;

    }
    void moveToNewPosition()
    {
		controlScript.showGuns();
		Methods.stopSound(completeSound);
		if (!PreferenceManager.getGameTutorialShowin())
        {
			Debug.Log ("Show tutorial");
			hudScript.TutorialPanel.SetActive(true);
        }
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
    }

    /// <summary>
    /// Returns the last tail_length characters, or the whole string when it is not longer than
    /// that: GetLast("abcdef", 2) gives "ef" and GetLast("abc", 5) gives "abc".
    /// </summary>
    public string GetLast(string source, int tail_length)
    {
        if (tail_length >= source.Length)
            return source;
        return source.Substring(source.Length - tail_length);
    }

    /// <summary>
    /// GetFirst("abcdef", 2) gives "ab", and a head_length at or beyond the length returns source
    /// unchanged.
    /// </summary>
    public string GetFirst(string source, int head_length)
    {
        if (head_length >= source.Length)
            return source;
        return source.Substring(0, head_length);
    }
	
	public void updatePlayerDetails(){
		updateStartingHealth ();
		controlScript.updateGunAndRate ();
		showGuns ();
	}
	public void hideGuns(){
		HUDItems.SetActive(false);
		// dFire switches fire control off one second later, after the HUD and guns are already
		// hidden.
		Invoke("dFire",1);
		guns.SetActive (false);
        // Uses Unity's object-to-bool conversion, which is false for a missing or destroyed
        // Animator.
        if ((bool)_anim) {
            _anim.gameObject.SetActive(false);
        }
	}
	void dFire(){
		controlScript.disableFireControl ();
	}
	public void showGuns(){
			guns.SetActive (true);
			onShowGunComplete();
	}

    public void onShowGunComplete()
    {
        hudScript.updateHUD();
        hudScript.disableEnableHudCamera();
        HUDItems.SetActive(true);
        GameItems.SetActive(true);
        controlScript.enableFireControl();
		Debug.Log ("Gun show complete");
		timer.startTime ();
    }


    public void enableShield(){
		// The guard stops a second call from starting duplicate spin and timeout coroutines while
		// a shield is active.
		if (!isShieldEnabled) {
            isShieldEnabled = true;
            LeanTween.scale(shield, UnityEngine.Vector3.one, SHIELD_TWEEN_TIME);
            // Both coroutines are started by name so that disableShield can stop spinShield with
            // StopCoroutine and the same string.
            StartCoroutine ("disableShield");
			StartCoroutine ("spinShield");
		}
    }

	IEnumerator spinShield(){
		while (true) {
			yield return new WaitForEndOfFrame();
			// Turns the shield 10 degrees per second about its y axis.
			shield.transform.Rotate(0f, 10f * Time.deltaTime, 0f);
			yield return Methods._sync(this);
		}
	}

    IEnumerator disableShield(){
		// The shield lasts the invisibility level plus 5 seconds, so a level of 3 gives 8 seconds
		// before the 2-second shrink.
		yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel () + SHIELD_OFFSET_TIME);
		// Hits count again as soon as the shrink begins, not when it ends.
		isShieldEnabled = false;
		LeanTween.scale (shield, UnityEngine.Vector3.zero, SHIELD_TWEEN_TIME);
		StopCoroutine ("spinShield");
		if (OnShieldDisaled != null) {
			OnShieldDisaled ();
		}
    }

    public void setHealth(float pValue)
    {
		HealthManager.SetHealthValues(pValue);
		playerCurrentHealth = pValue;
		hudScript.updateHealthBar();
    }

    public float getHealth()
    {
		return HealthManager.HealthValue; 
    }

	private void animateHitEffect(){
        // A hit during a running fade stops the fade and hides the sprite instead of restarting
        // it, so every second hit in quick succession clears the effect.
        if (!isHitSpriteAnimating)
        {
            onHitStart();
        }
        else
        {
            StopCoroutine("hitEffectRoutine");
            hitSprite.gameObject.SetActive(false);
            isHitSpriteAnimating = false;
        }
    }

    void onHitStart()
    {
        isHitSpriteAnimating = true;
        hitSprite.gameObject.SetActive(true);
        StartCoroutine("hitEffectRoutine");
    }

    Color color;
    IEnumerator hitEffectRoutine()
    {
        isHitSpriteAnimating = true;
        color = hitSprite.color;
        color.a = 1f;
        hitSprite.color = color;
        hitSprite.gameObject.SetActive(true);
        // Alpha falls by 0.05 per frame from 1, so the fade takes about twenty frames, followed by
        // a 0.1 second wait before the sprite is hidden.
        while (hitSprite.color.a>0)
        {
            color = hitSprite.color;
            color.a = color.a - 0.05f;
            hitSprite.color = color;
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(hitTweenTime);

        hitSprite.gameObject.SetActive(false);
        isHitSpriteAnimating = false;
    }
    public void seeAtEnemy(){
	}

	/// <summary>
	/// Resets the camera rotations and lets movement resume.
	/// </summary>
	void onSeeAtEnemyEnd(){
        controlScript.resetRotations();
        controlScript.isMovementDisabled = false;
	}
}
