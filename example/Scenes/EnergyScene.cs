// Scene "energy": one EnergyManager, the object that keeps the player's energy, and the push
// service object its quit schedules the refill notification on.
using UnityEngine;

public static class EnergyScene
{
	public static void Build () {
		EnergyManager energy = Scenes.Add<EnergyManager> ("EnergyManager");
		energy.maxEnergy = 100;
		energy.maxSecToRefillEnergy = 600;
		energy.energyPerLevel = 10;
		Scenes.Add<FuelPushServiceHandler> ("FuelPushService", null, "FuelServiceManager");
	}
}
