// Scene "encounters": a car theft (the thief walks to the owner into the theft zone), the player's
// car driving into an enemy encounter (three PrisonerBehaviour enemies, one beating a hostage with
// its AnimationEvents), and a helicopter flying into an encounter of its own.
using UnityEngine;
using UnityEngine.AI;
using UnitySampleAssets.Vehicles.Aeroplane;
using UnitySampleAssets.Vehicles.Car;

public static class EncountersScene
{
	public static void Build () {
		// the theft: the thief walks into the zone by the car, beats the owner, then the gang takes the car
		CarTheftModule theft = Zone ("TheftZone", Vector3.zero).AddComponent<CarTheftModule> ();
		theft.ThiefAnimStartTime = 1;
		theft.CarOwnerAnimStartTime = 2;
		theft.CarOwner = Man ("CarOwner", new Vector3 (1, 0, 0));
		GameObject thief = Man ("Thief", new Vector3 (0, 0, -20), "enemy");
		thief.AddComponent<BoxCollider> ();
		AI walk = thief.AddComponent<AI> ();
		walk.self = thief.AddComponent<NavMeshAgent> ();
		walk.self.speed = 5;
		walk.target = theft.CarOwner.transform;
		theft.TheifCar = Scenes.Add<CarAIControl> ("TheftCar");
		theft.TheifCar.transform.position = new Vector3 (-3, 0, 0);
		theft.TheifCar.target = Scenes.Object ("Hideout").transform;
		theft.TheifCar.target.position = new Vector3 (-3, 0, 100);
		GameObject driver = Man ("Driver", Vector3.zero, "enemy", theft.TheifCar.transform);
		driver.AddComponent<EnemyScript> ().isDriver = true;
		driver.SetActive (false);
		theft.EnemiesToActivate = new[] { driver };
		theft.EnemiesToDeactivate = new[] { Man ("Lookout", new Vector3 (-15, 0, 10), "enemy") };

		// the player's car and its encounter
		GameObject car = Scenes.Object ("PlayerCar", null, "Vehicle");
		car.transform.position = new Vector3 (100, 0, -30);
		car.AddComponent<BoxCollider> ();
		CarAIControl drive = car.AddComponent<CarAIControl> ();
		drive.isCarOn = true;
		drive.target = Scenes.Object ("RoadEnd").transform;
		drive.target.position = new Vector3 (100, 0, 200);
		EnemyEncounterScript encounter = Zone ("EncounterZone", new Vector3 (100, 0, 0)).AddComponent<EnemyEncounterScript> ();
		encounter.First_person_controller = Scenes.Object ("FPSController", car.transform);
		encounter.is_to_rotate_camera = true;
		encounter.y_degree_rotate = 90;
		encounter.speedOfEncounter = 2;
		encounter.EnemiesToBeActivated = new[] { Prisoner ("Gunman1", 106), Prisoner ("Gunman2", 94), Prisoner ("Beater", 110) };
		GameObject hostage = Man ("Hostage", new Vector3 (111, 0, 5));
		hostage.AddComponent<EnemyScript> ().isCivilian = true;
		PrisonerBehaviour beater = encounter.EnemiesToBeActivated[2];
		beater.should_not_panic_if_activated = true;
		beater.enemyTarget = hostage;
		beater.gameObject.AddComponent<AnimationEvents> ().prisonerScript = beater;

		// the helicopter and its encounter
		GameObject heli = Scenes.Object ("Helicopter", null, "Vehicle");
		heli.transform.position = new Vector3 (200, 30, -200);
		heli.AddComponent<BoxCollider> ().size = new Vector3 (4, 3, 8);
		AeroplaneAiControl fly = heli.AddComponent<AeroplaneAiControl> ();
		fly.target = Scenes.Object ("HeliPad").transform;
		fly.target.position = new Vector3 (200, 30, 100);
		Zone ("HeliEncounterZone", new Vector3 (200, 30, 0)).AddComponent<HeliToEnemyEncounter> ().EnemiesToBeActivated =
			new[] { Prisoner ("RoofSniper1", 195), Prisoner ("RoofSniper2", 205) };
	}

	static GameObject Zone (string name, Vector3 at) {
		GameObject zone = Scenes.Object (name);
		zone.transform.position = at;
		BoxCollider box = zone.AddComponent<BoxCollider> ();
		box.size = new Vector3 (10, 4, 10);
		box.isTrigger = true;
		return zone;
	}

	static GameObject Man (string name, Vector3 at, string tag = null, Transform parent = null) {
		GameObject man = Scenes.Object (name, parent, tag);
		man.transform.localPosition = at;
		Scenes.Set (man.AddComponent<ModelAnimatorScript> (), "animator", man.AddComponent<Animator> ());
		return man;
	}

	// an enemy waiting off to the side, its PrisonerBehaviour off until the encounter enables it
	static PrisonerBehaviour Prisoner (string name, float x) {
		GameObject man = Man (name, new Vector3 (x, 0, 8), "enemy");
		man.AddComponent<EnemyScript> ().isSoldier = false;
		PrisonerBehaviour p = man.AddComponent<PrisonerBehaviour> ();
		p.enabled = false;
		return p;
	}
}
