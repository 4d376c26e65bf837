// Scene "attackers": the player and one air attacker per GenericMovementScript pattern, each named
// after its pattern, with a CPU Canon on its body under its GenericCannonScript. Shells fly
// straight, missiles follow the player; both leave a shrinking pooled explosion.
using UnityEngine;
using M = GenericMovementScript.MovementType;

/// <summary>
/// Builds the attackers scene: the WavesScene player, one shared explosion prefab behind both shot
/// prefabs, and then seven planes placed through Plane.
/// </summary>
public static class AttackersScene
{
	public static void Build () {
		WavesScene.Player ();
		Explosion blast = Scenes.Prefab ("Explosion").AddComponent<Explosion> ();
		blast.animationCurve = AnimationCurve.Linear (0, 0, 1, 1);
		blast.duration = 0.5f;
		// Both shot prefabs point at the same Explosion prefab, so a change to blast affects
		// shells and missiles alike.
		Bullet shell = Shot ("Shell", blast), missile = Shot ("Missile", blast);
		Plane (M.Straight, new Vector3 (0, 0, -150), shell);
		Plane (M.StraightToLeft, new Vector3 (-40, 0, -150), shell);
		Plane (M.StraightToRight, new Vector3 (40, 0, -150), shell);
		Plane (M.UpDown, new Vector3 (150, 0, -150), shell);
		Plane (M.LeftRight, new Vector3 (-150, 0, -150), shell);
		// Only the circler and the copter fire missiles, and they get pattern-specific settings on
		// top of the defaults Plane sets.
		GenericMovementScript circler = Plane (M.PlaneRotate, new Vector3 (150, 10, 150), missile);
		circler.fireDistance = 60;
		circler.radius = 50;
		circler.radiusSpeed = 5;
		GenericMovementScript copter = Plane (M.Helicopter_Circle, new Vector3 (0, 15, 100), missile);
		copter.isCopter = true;
		copter.movementSpeed = 20;
		copter.copterStopDistance = 40;
		copter.circleSpeed = 30;
	}

	static Bullet Shot (string name, Explosion blast) {
		Bullet b = WavesScene.Trigger<Bullet> (Scenes.Prefab (name), 0.5f);
		b.explosionPrefab = blast;
		b.shootSpeed = 40;
		b.lifeTime = 4;
		return b;
	}

	static GenericMovementScript Plane (M movement, Vector3 at, Bullet shot) {
		// The object is named after its movement, such as PlaneRotate, so its gun can be reached
		// as PlaneRotate/Body/Gun.
		GenericMovementScript plane = Scenes.Add<GenericMovementScript> (movement.ToString ());
		plane.transform.position = at;
		plane.Movement = movement;
		plane.movementSpeed = 30;
		// The chained assignments give both sway offsets 3 and both sway times 1.
		plane.upDownOffset = plane.leftRightOffset = 3;
		plane.upDownTime = plane.leftRightTime = 1;
		plane.rotationSpeed = 30;
		plane.jetBody = Scenes.Object ("Body", plane.transform);
		Canon gun = Scenes.Add<Canon> ("Gun", plane.jetBody.transform);
		gun.bulletPrefab = shot;
		// The pattern is chosen by the shot's object name: Missile gets FOLLOW, and every other
		// name gets STRIGHT.
		gun.mBulletPattern = shot.name == "Missile" ? Constants.Bullet_Pattern.FOLLOW : Constants.Bullet_Pattern.STRIGHT;
		gun.isFiredByPlayer = gun.isPlayerBullet = false;
		gun.mBulletDamage = 1;
		gun.rateOfFire = 0.5f;
		gun.bulletSpeed = 40;
		plane.cannon = plane.gameObject.AddComponent<GenericCannonScript> ();
		// The cannon script gets a one-element array holding this plane's only gun.
		plane.cannon.canons = new[] { gun };
		return plane;
	}
}
