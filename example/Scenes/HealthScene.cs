// Scene "health": one HealthManager, refilling the player's health over time.
using UnityEngine;

public static class HealthScene
{
	public static void Build () {
		HealthManager health = Scenes.Add<HealthManager> ("HealthManager");
		health.maxSecToRefillHealth = 6000;
		health.maxHealth = 100;
	}
}
