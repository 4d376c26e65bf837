// Traffic and encounters.
using UnityEngine;
using UnityEngine.AI;
using UnitySampleAssets.Vehicles.Aeroplane;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

/// <summary>
/// Checks traffic and encounter scenes by loading a scene, advancing time with Engine.Run and
/// asserting on objects found by name. Each assertion observes the state left by the runs and calls
/// before it, so the steps must stay in order.
/// </summary>
public class WorldTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns null for a missing name, so GetComponent then throws instead of
	/// failing an assertion.
	/// </summary>
	static T Get<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }
	/// <summary>
	/// Applies 1000 damage with a zero vector.
	/// </summary>
	static void Kill (string name) { Get<EnemyScript> (name).setDamage (1000, Vector3.zero); }
	static int State (string name) { return Get<Animator> (name).GetInteger ("State"); }

	[Fact]
	public void TrafficDrivesAfterTwoSecondsAndStopsWhenACivilianDies () {
		Scenes.Load ("traffic");
		// 1.9 seconds is just under two, so CarA must not have moved yet.
		Engine.Run (1.9f);
		Assert.Equal (Vector3.zero, Get<Transform> ("CarA").position);
		Engine.Run (10);
		Assert.True (Vector3.Distance (Get<Transform> ("CarA").position, new Vector3 (20, 0, 40)) < 5);
		Assert.False (Get<NavMeshAgent> ("CarA").enabled);
		Assert.True (Get<NavMeshAgent> ("CarB").enabled);
		Assert.Equal ("WP2", Get<CarAIControl> ("MenuCar").target.name);
		Assert.True (Vector3.Distance (Get<Transform> ("Pedestrian").position, Get<Transform> ("Guard").position) < 15);
		Get<AdjustNavmeshOffset> ("Guard").setSitOffset (Get<NavMeshAgent> ("Guard"));
		Assert.Equal (0.34f, Get<NavMeshAgent> ("Guard").baseOffset);
		Kill ("Pedestrian");
		// One second lets the pedestrian's death reach CarB.
		Engine.Run (1);
		Assert.False (Get<NavMeshAgent> ("CarB").enabled);
	}

	[Fact]
	public void EncountersPlayAndEndWithTheirEnemies () {
		Scenes.Load ("encounters");
		Engine.Run (5);
		CarController car = Get<CarController> ("PlayerCar");
		Assert.Equal (2f, car.MaxSpeed);
		Assert.Equal (28, State ("Gunman2"));
		// SendMessage calls any method with this name on Beater's components.
		GameObject.Find ("Beater").SendMessage ("HitToFace");
		Assert.Equal (21, State ("Hostage"));
		GameObject.Find ("Beater").SendMessage ("Death");
		Assert.False (Get<EnemyScript> ("Hostage").IsAlive);
		Engine.Run (3.5f);
		Assert.Null (GameObject.Find ("Thief"));
		CarAIControl stolen = Get<CarAIControl> ("TheftCar");
		Assert.True (stolen.isCarOn);
		Kill ("TheftCar/Driver");
		Engine.Run (2);
		Assert.False (stolen.isCarOn);
		foreach (string n in new[] { "Gunman1", "Gunman2", "Beater" }) Kill (n);
		// No run happens between the kills and this check, so MaxSpeed must change at once.
		Assert.Equal (10f, car.MaxSpeed);
		Engine.Run (13);
		Assert.True (Get<AeroplaneAiControl> ("Helicopter").StopHeli);
		Kill ("RoofSniper1");
		Kill ("RoofSniper2");
		Assert.False (Get<AeroplaneAiControl> ("Helicopter").StopHeli);
	}
}
