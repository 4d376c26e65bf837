/*
 * Helicopter enemy that circles its target at myData.moveSpeed degrees per second once firing
 * starts. On death it adds a kill bonus, stops circling, spins three full turns while sinking to y
 * = -10 over 3 seconds, and 2 seconds in plays the death sound and starts its particles.
 */
using UnityEngine;
using System.Collections;

public class EnemyCopterScript : EnemyScript {
	public ParticleEmitter particles;

	public override void playDeathAnimation(){
		Constants.killBonus += Methods.getRandomNumber(17,20);
		Constants.kill_count_copter++;
		// Stopping by name only affects coroutines started with the same string, as OnStartingFire
		// does.
		StopCoroutine("rotateAroundPlayer");
		LeanTween.rotateY(gameObject, 1080, 3);
		LeanTween.moveY(gameObject, -10, 3);
		StartCoroutine("showParticles");
		Invoke("crashSound", 2);
	}

	IEnumerator showParticles(){
		yield return new WaitForSeconds(2);
		Methods.playSound(deathSound);
		particles.emit = true;
	}

	override public void OnStartingFire(){
		StartCoroutine("rotateAroundPlayer");
	}
	
	private IEnumerator rotateAroundPlayer(){
		while(true){
			transform.RotateAround(getTarget().transform.position, Vector3.up, myData.moveSpeed * Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
	}

	public void onCopterSpawnSAD(EnemyDO pData){
		onSpawn(pData, null);
		// Particles stay off from spawn until the death sequence turns them on.
		particles.emit = false;
	}
	
	public void onCopterSpawnPAB(EnemyDO pData, Transform pExit){
		onSpawn(pData, pExit);
		particles.emit = false;
	}
}
