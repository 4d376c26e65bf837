/*
 * Fires pooled bullets from a spawn transform on a timer. Start sets up the bullet pool and, for
 * player weapons, the bullet damage. setFire stores where bullets spawn and starts the firing
 * coroutine. The coroutine waits startDelay, then calls Fire every rateOfFire seconds until
 * stopCPUFire stops it. Fire picks straight or homing shots by mBulletPattern.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Canon : MonoBehaviour
{
	public Bullet bulletPrefab;
	public Constants.Bullet_Pattern mBulletPattern;
	public float rateOfFire = 0.25f;
	public float angleOfFire = 90.0f;
	public int numberOfBullets = 2;
	public float bulletSpeed = 10.0f;
	public bool isFiredByPlayer = true;
	public float startDelay = 1.0f;
    public bool isTriggerOn = false;
    public float followShotTolerance = 2.0f;
	private Transform BulletTransform;
	public bool isPlayerBullet = true;
	public float mBulletDamage;
	private bool isFiring = false;

	// Use this for initialization

	void Start ()
	{
		if (isFiredByPlayer)
        {
			setBulletDmaage ();
		}

        if (isTriggerOn)
        {
            triggerOn();
        }

		// The pool must exist before getBullet spawns from it.
		ObjectPool.CreatePool<Bullet> (bulletPrefab);
	}	

	// Update is called once per frame
	void Update ()
	{
		
	}
    public void triggerOn() {
        isTriggerOn = true;

        if (!isFiring) {
            isFiring = true;
        }
    }

    public void triggerOff() {
        isTriggerOn = false;
    }

    public void setFire(Transform posTransform)
    {
		BulletTransform = posTransform;
		if(isFiredByPlayer)
		{
			// The coroutine is started by name so stopCPUFire can stop it with the same name.
			StartCoroutine("continuousFire",startDelay);

		}
		else
		{
			
			StartCoroutine("continuousFire",startDelay);
		}
    }

	public void stopCPUFire()
	{
		StopCoroutine ("continuousFire");
	}

    void Fire ()
	{
		// While the object is inactive, the shot is skipped.
		if (!this.gameObject.activeSelf)
			return;

		switch (mBulletPattern) {
		case (Constants.Bullet_Pattern.STRIGHT):
			straightFire ();
			break;

		case (Constants.Bullet_Pattern.FOLLOW):
			followFire ();
			break;

		}

        // isFiring is cleared after each shot once the trigger is off. triggerOn sets it again.
        if (!isTriggerOn) {
            isFiring = false;
        }
    }

	IEnumerator continuousFire (float delay)
	{
		yield return new WaitForSeconds(delay);
		// The loop never ends on its own; only StopCoroutine ends it.
		for (;;) {
            Fire();
            yield return new WaitForSeconds(rateOfFire);
		}
	}

    void straightFire ()
	{
		Bullet bullet = getBullet ();
		bullet.shootSpeed = bulletSpeed;
		bullet.fire ();
	}

    void followFire ()
	{
		//if it is fired by player then it targets enemy
		//so need to know location of the enemy

		GameObject target;
		if (isFiredByPlayer) {
			target = GameObject.FindGameObjectWithTag ("enemy");
			// A player bullet with no object tagged enemy is not fired at all.
			if (target == null) {
				return;		
			} 
		} else {
			target = GameObject.FindGameObjectWithTag ("Player").gameObject;

		}

		Bullet bullet = getBullet ();
		bullet.shootSpeed = bulletSpeed;
		bullet.startFollowShot (target, bulletSpeed, followShotTolerance)
;	}

    /// <summary>
    /// BulletTransform comes from setFire, which must run before any shot.
    /// </summary>
    private Bullet getBullet ()
	{
		Bullet bullet = ObjectPoolExtensions.Spawn (bulletPrefab, BulletTransform.position, BulletTransform.rotation);
		bullet.onSpawn (isPlayerBullet, mBulletDamage);
		return bullet;

	}

	private void setBulletDmaage ()
	{
		// Damage is read from saved preferences for the currently selected gun.
		mBulletDamage = PreferenceManager.getAirGunAttack (Constants.currentSelectedGunAttack);
	}
}
