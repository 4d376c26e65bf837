// Scene "traffic": two cars on MovePoint routes under MoveTraffic (A parks at its end, B loops),
// a menu car on a VehicleWaypoint chain, a pedestrian wandering among "Targets" (a civilian: its
// death stops all cars), a guard chasing it, and the camera's waypoints.
using UnityEngine;
using UnityEngine.AI;
using UnitySampleAssets.Vehicles.Car;

public static class TrafficScene
{
	public static void Build () {
		Transform traffic = Scenes.Add<MoveTraffic> ("Traffic").transform;
		// CarA's route does not loop, so it stops at its last point. CarB's route ends at its
		// start, (50,0,0), and loops.
		Car ("CarA", traffic, Vector3.zero, Route ("RouteA", new Vector3 (0, 0, 20), new Vector3 (20, 0, 20), new Vector3 (20, 0, 40)), false);
		Car ("CarB", traffic, new Vector3 (50, 0, 0), Route ("RouteB", new Vector3 (50, 0, 20), new Vector3 (70, 0, 20), new Vector3 (70, 0, 0), new Vector3 (50, 0, 0)), true);

		GameObject menuCar = Scenes.Object ("MenuCar");
		menuCar.transform.position = new Vector3 (0, 0, -50);
		menuCar.AddComponent<CarController> ().MaxSpeed = 8;
		CarAIControl ai = menuCar.AddComponent<CarAIControl> ();
		ai.isCarOn = true;
		menuCar.AddComponent<MainMenuAIController> ();
		Transform chain = Scenes.Object ("MenuWaypoints").transform;
		Vector3[] corners = { new Vector3 (0, 0, -30), new Vector3 (20, 0, -30), new Vector3 (20, 0, -50), new Vector3 (0, 0, -50) };
		VehicleWaypoint[] wps = new VehicleWaypoint[corners.Length];
		for (int i = 0; i < wps.Length; i++) {
			wps[i] = Scenes.Add<VehicleWaypoint> ("WP" + (i + 1), chain);
			wps[i].transform.position = corners[i];
			wps[i].radius = 3;
		}
		// The chain is closed: WP4's next point is WP1.
		for (int i = 0; i < wps.Length; i++) wps[i].nextPoint = wps[(i + 1) % wps.Length];
		ai.target = wps[0].transform;

		Transform targets = Scenes.Object ("Targets").transform;
		// i % 2 sets x to -30 or -45 and i / 2 sets z to 0 or 15, so T1 is (-30,0,0) and T4 is
		// (-45,0,15).
		for (int i = 0; i < 4; i++) Scenes.Object ("T" + (i + 1), targets).transform.position = new Vector3 (-30 - 15 * (i % 2), 0, 15 * (i / 2));
		GameObject walker = Scenes.Object ("Pedestrian");
		walker.transform.position = new Vector3 (-20, 0, 0);
		walker.AddComponent<NavMeshAgent> ().speed = 4;
		walker.AddComponent<MoveTowardsTarget> ().targets = targets.gameObject;
		walker.AddComponent<EnemyScript> ().isCivilian = true;

		GameObject guard = Scenes.Object ("Guard");
		guard.transform.position = new Vector3 (-60, 0, 30);
		AI chase = guard.AddComponent<AI> ();
		chase.self = guard.AddComponent<NavMeshAgent> ();
		chase.self.speed = 2;
		// The guard, at speed 2, is slower than the pedestrian at speed 4.
		chase.target = walker.transform;
		guard.AddComponent<AdjustNavmeshOffset> ();

		Transform cameraPath = Scenes.Add<WaypointCam> ("CameraPath").transform;
		// The camera's waypoints C1 to C3 stand 20 units up, at x 0, 10 and 20.
		for (int i = 0; i < 3; i++) Scenes.Object ("C" + (i + 1), cameraPath).transform.position = new Vector3 (10 * i, 20, -10);
	}

	static Transform Route (string name, params Vector3[] points) {
		Transform route = Scenes.Object (name).transform;
		// The points are named P1, P2 and so on, in the order given.
		for (int i = 0; i < points.Length; i++) Scenes.Add<MovePoint> ("P" + (i + 1), route).transform.position = points[i];
		return route;
	}

	static void Car (string name, Transform parent, Vector3 start, Transform path, bool loop) {
		MoveCar car = Scenes.Add<MoveCar> (name, parent);
		car.transform.position = start;
		car.gameObject.AddComponent<NavMeshAgent> ().speed = 10;
		car.Path = path;
		car.loop_path = loop;
	}
}
