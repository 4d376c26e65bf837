// Dragon hunt through the dragons scene, then the flyers' rules: one attacks at a time, and a
// hit flyer's breath does not end the game.
using System.Linq;
using UnityEngine;
using Xunit;

public class DragonTests : GameTest
{
	static void Begin () {
		Scenes.Load ("dragons");
		Engine.Run (1.5f);
		GameObject.Find ("Camera").SendMessage ("OnBeginPressed");
	}
	// the camera turned as the player's drag leaves it, then the fire key
	static void Shoot (float pitch, float yaw) {
		GameObject.Find ("Camera").transform.localEulerAngles = new Vector3 (pitch, yaw, 0);
		Input.PressKey ("space"); Engine.Step (); Input.ReleaseKey ("space"); Engine.Run (2);
	}
	static GameObject WinFail () { return Object.FindObjectOfType<DragonsSceneBehaviour> ().LevelWinFailPrefab; }
	static bool CanAttack (string dragon) { return "trigger".Equals (GameObject.Find (dragon).GetComponent<Animator> ().parameters["CanAttack"]); }
	// the grounded attacker killed: the flyers' turns begin
	static void KillFireDragon () {
		Begin ();
		for (int i = 0; i < 3; i++) Shoot (0, 0);
		Assert.Equal ("(1/5)", GameObject.Find ("DragonCount").GetComponent<TextMesh> ().text);
		Engine.Step ();
	}

	[Fact]
	public void AShotAlertsAllAndTheChargingDragonsBreathEndsTheGame () {
		Begin ();
		Shoot (0, 0);
		Assert.True (GameObject.Find ("GameplayBGDragon").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GameObject.Find ("GameplayBG").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (GameObject.Find ("RunAwayPoint").transform.position, GameObject.Find ("RunnerDragon").GetComponent<UnityEngine.AI.NavMeshAgent> ().destination);
		Assert.False (Constants.isGameOver);
		Engine.Run (6);
		Assert.True (Constants.isGameOver && WinFail ().activeSelf);
		Assert.InRange (Vector3.Distance (GameObject.Find ("RunnerDragon").transform.position, GameObject.Find ("RunAwayPoint").transform.position), 0, 1);
	}

	[Fact]
	public void AContractRollingATypeTwiceCountsItsDragonsOnceAndGroundedOnesWalkOn () {
		// level 10: two spawn rounds, both of the one type
		PlayerPrefs.SetInt ("RandomLevelNumber", 10);
		Scenes.Load ("dragons");
		Engine.Run (1.5f);
		Assert.Equal ("(0/5)", GameObject.Find ("DragonCount").GetComponent<TextMesh> ().text);
		Transform runner = GameObject.Find ("RunnerDragon").transform;
		Vector3 wandering = runner.position;
		Engine.Run (0.5f);
		Assert.NotEqual (wandering, runner.position);
		GameObject.Find ("Camera").SendMessage ("OnBeginPressed");
		// hit again while charging: it stops for 0.5 s, then reaches the player and breathes
		Shoot (0, 0);
		Shoot (0, 0);
		Engine.Run (4);
		Assert.True (Constants.isGameOver);
	}

	[Fact]
	public void FlyersAttackOneAtATime () {
		KillFireDragon ();
		string[] flyers = { "FlyingDragon1", "FlyingDragon2", "FlyingDragon3" };
		string first = flyers.Single (CanAttack);
		GameObject.Find (first).SendMessage ("DiveEnd");
		Engine.Step ();
		string second = flyers.Single (CanAttack);
		Assert.NotEqual (first, second);
	}

	[Fact]
	public void AHitFlyersBreathDoesNotEndTheGame () {
		KillFireDragon ();
		Assert.True (CanAttack ("FlyingDragon1"));
		GameObject flyer = GameObject.Find ("FlyingDragon1");
		flyer.SendMessage ("DiveStart");
		flyer.SendMessage ("StartAttack");
		Engine.Run (1);
		Shoot (-15, -30);
		Engine.Run (3);
		Assert.Equal (50f, flyer.GetComponent<EnemyScript> ().health);
		Assert.False (Constants.isGameOver || WinFail ().activeSelf);
	}
}
