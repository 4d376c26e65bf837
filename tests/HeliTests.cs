// Helicopters, boss and special enemies; the intro cinematic.
using UnityEngine;
using Xunit;

public class HeliTests : GameTest
{
	/// <summary>
	/// CommandReader.Find also returns inactive objects, since later checks read activeSelf as
	/// false on what it finds.
	/// </summary>
	static GameObject Find (string name) { return CommandReader.Find (name); }
	static T Get<T> (string name) { return Find (name).GetComponent<T> (); }

	[Fact]
	public void HeliDropStartsLevelThenMissionRunsAfterBegin () {
		Scenes.Load ("heli");
		// After 23 s the intro helicopter is gone, the player stands at (-5, 5, 0) with the guns
		// showing, and a soldier has spawned.
		Engine.Run (23);
		Assert.False (GameObject.Find ("IntroHeli"));
		Assert.Equal (new Vector3 (-5, 5, 0), Find ("Player").transform.position);
		Assert.True (Find ("Guns").activeInHierarchy);
		Assert.True (GameObject.Find ("Soldier(Clone)"));

		Scenes.Load ("heli-boss");
		Constants.BeginPressed = true;
		Engine.Run (3);
		// ClimberB is hit for 100 three seconds in. By 6.5 s later it must stand at (10, 0, 20),
		// the zombie must be dead and the helicopter must be within 5 units of HeliEnd.
		Get<EnemyScript> ("ClimberB").setDamage (100, Vector3.zero);
		Engine.Run (6.5f);
		Assert.Equal (new Vector3 (10, 0, 20), Find ("ClimberB").transform.position);
		Assert.False (Get<EnemyScript> ("Zombie").IsAlive);
		Assert.InRange (Vector3.Distance (Find ("Heli").transform.position, Find ("HeliEnd").transform.position), 0, 5);
		// Panic sets the boss animator's State to 19 on the next frame, and three seconds later
		// the victim is dead.
		Get<MouseLook> ("Player").TriggerPanic ();
		Engine.Step ();
		Assert.Equal (19, Get<Animator> ("Boss").GetInteger ("State"));
		Engine.Run (3);
		Assert.False (Get<EnemyScript> ("Victim").IsAlive);
		// While the kill shot is active, the body must not move for a whole second.
		Constants.KillShotActive = true;
		Engine.Step ();
		Vector3 body = Find ("Body").transform.position;
		Engine.Run (1);
		Assert.Equal (body, Find ("Body").transform.position);
		Constants.KillShotActive = false;
		// Flying back from HeliEnd takes under 17 s and ends near (50, 60, -100).
		Get<HeliMovement> ("Heli").HeliFlyBack ();
		Engine.Run (17);
		Assert.InRange (Vector3.Distance (Find ("Heli").transform.position, new Vector3 (50, 60, -100)), 0, 5);
	}

	[Fact]
	public void AHelicopterFacingItsEndFromAnySideFliesThereAndBack () {
		Scenes.Load ("heli-boss");
		Transform heli = Find ("Heli").transform;
		// Moving the start to the other side and turning the helicopter to face +x checks that
		// both legs follow wherever it began, not a fixed route.
		heli.position = new Vector3 (-50, 60, 0);
		heli.rotation = Quaternion.Euler (0, 90, 0);
		Constants.BeginPressed = true;
		Engine.Run (20);
		Assert.InRange (Vector3.Distance (heli.position, Find ("HeliEnd").transform.position), 0, 5);
		heli.GetComponent<HeliMovement> ().HeliFlyBack ();
		Engine.Run (17);
		Assert.InRange (Vector3.Distance (heli.position, new Vector3 (-50, 60, 0)), 0, 5);
	}

	[Fact]
	public void IntroPlaysOnFirstPlayThenGoesStraightToLoading () {
		Scenes.Load ("intro");
		Engine.Run (10.5f);
		Assert.Equal (1, Get<Animator> ("Zombie").GetInteger ("State"));
		Assert.True (Get<Animator> ("Sniper").GetBool ("Reload"));
		Assert.Equal ("Sniper", Find ("CivilianCam").transform.parent.name);
		Assert.False (Find ("LoadingScreen").activeSelf);
		Engine.Run (1);
		Assert.True (Find ("LoadingScreen").activeSelf);
		Assert.False (Find ("Environment").activeSelf);
		// Nothing is reset between two loads within one test, so the second load follows the first
		// play and opens on the loading screen with the zombie camera off.
		Scenes.Load ("intro");
		Engine.Step ();
		Assert.True (Find ("LoadingScreen").activeSelf);
		Assert.False (Find ("ZombieCam").activeSelf);
	}
}
