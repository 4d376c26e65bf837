/// <summary>
/// What one spawned enemy type fights with: health, damage per shot, seconds between shots,
/// move speed (degrees per second once a copter circles) and the distance it stops at.
/// </summary>
public class EnemyDO {
	public float health;
	public float damage;
	public float fireRate;
	public float moveSpeed;
	public float fireDistance;

	public EnemyDO (float pHealth, float pDamage, float pFireRate, float pMoveSpeed, float pFireDistance) {
		health = pHealth;
		damage = pDamage;
		fireRate = pFireRate;
		moveSpeed = pMoveSpeed;
		fireDistance = pFireDistance;
	}
}
