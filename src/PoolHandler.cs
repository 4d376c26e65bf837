/*
 * Gives central access to pooled effects and projectiles: one instance, set in Awake, spawns
 * prefabs from ObjectPool at a given position and starts playback for some of them.
 */
using UnityEngine;
using System.Timers;
using Extensions.ObjectPool;

public class PoolHandler : MonoBehaviour {
    public static PoolHandler Instance { get; private set; }

    

    public RocketScript rocketPrefab;
    public ShipRocketScript shipRocketPrefab;
    public FireEffectParticleScript fireEffectPrefab;
    public BloodSplatScript bslpatPrefab;
    public DestroyBullet bulletPrefab;
    public BulletHit bulletHit;
    public BulletExplosion bulletExplode;
  
  

  

    int rocketQuantity = 0;
    int fireEffectQuantity = 0;


    void Awake() {
        
        // The last PoolHandler to run Awake becomes Instance.
        Instance = this;
        // Splats, shells and fire effects each get five pooled copies up front, and the other
        // prefabs get no pool here.
        ObjectPool.CreatePool(bslpatPrefab, 5);
        ObjectPool.CreatePool(bulletPrefab, 5);
        ObjectPool.CreatePool(fireEffectPrefab, 5);
    }

    public RocketScript getRocket(Vector3 position)
    {
        return ObjectPool.Spawn(rocketPrefab,position);
    }

    public ShipRocketScript getShipRocket(Vector3 position)
    {
        return ObjectPool.Spawn(shipRocketPrefab, position);
    }

    public FireEffectParticleScript getFireEffect(Vector3 position)
    {
        return ObjectPool.Spawn(fireEffectPrefab, position);
    }

    public void showSplat(Vector3 pos)
    {
        BloodSplatScript bs = ObjectPool.Spawn(bslpatPrefab, pos);
        bs.playSplat();
    }

    public BloodSplatScript CreateSplat(Vector3 pos)
    {
        BloodSplatScript bs = ObjectPool.Spawn(bslpatPrefab, pos);
        // Unlike showSplat, this returns the splat inactive and unplayed, so the caller decides
        // when to show it.
        bs.gameObject.SetActive(false);
        return bs;
    }

    public void spawnShell(Vector3 pos)
    {
        ObjectPool.Spawn(bulletPrefab, pos).playAnim();
    }

    public void spawnFireEffect(Vector3 pos, Vector3 angle,int matId)
    {
        ObjectPool.Spawn(fireEffectPrefab, pos).fire(angle,matId);
    }

    public void ShowBulletHit(Vector3 pos)
    {
        ObjectPool.Spawn(bulletHit, pos);
    }

    public void ShowBulletExplosion(Vector3 pos)
    {
        ObjectPool.Spawn(bulletExplode, pos);
    }
}
