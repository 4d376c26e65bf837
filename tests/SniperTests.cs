// Sniper mission, mission failure and slow motion through the sniper scenes.
using UnityEngine;
using Xunit;

public class SniperTests : GameTest
{
	static HudScript Begin (string scene) {
		Scenes.Load (scene);
		Engine.Run (1.5f);
		HealthManager.SetHealthValues (100, 100, 60);
		GameObject.Find ("Camera").SendMessage ("OnBeginPressed");
		return Object.FindObjectOfType<HudScript> ();
	}
	/// <summary>
	/// Presses at the screen centre and moves n times by (dx, dy), with a frame after each move,
	/// then releases at the last point.
	/// </summary>
	static void Drag (int dx, int dy, int n) {
		Input.MouseDown (640, 360);
		for (int i = 1; i <= n; i++) { Input.MouseMove (640 + i * dx, 360 + i * dy); Engine.Step (); }
		Input.MouseUp (640 + n * dx, 360 + n * dy);
	}
	/// <summary>
	/// Holds space for exactly one frame, then lets 1.2 s pass for the shot to play out.
	/// </summary>
	static void Fire () { Input.PressKey ("space"); Engine.Step (); Input.ReleaseKey ("space"); Engine.Run (1.2f); }

	[Fact]
	public void LevelCompletesWithTheLevelNumberSaved () {
		HudScript hud = Begin ("sniper");
		// A drag down and back up by the same 120 px leaves the aim where it started. The first
		// shot leaves Enemy1 at 50 health, and the second completes the kill count to 1/2.
		Drag (0, 30, 4);
		Drag (0, -30, 4);
		Fire ();
		Assert.Equal (50f, GameObject.Find ("Enemy1").GetComponent<EnemyScript> ().health);
		Fire ();
		Assert.Equal ("1/2", hud.txtEnemyCount.text);
		// A 300 px drag to the right turns toward the rest of the level, and the extra shots and
		// 13 s of waiting let the level end.
		Drag (30, 0, 10);
		for (int i = 0; i < 4; i++) Fire ();
		Engine.Run (1);
		Fire ();
		Engine.Run (12);
		// LevelNumber 3 is stored, the shared fail-or-complete panel is showing and the guns are
		// hidden.
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.True (hud.levelFailComplete.activeSelf);
		Assert.False (hud.player.guns.activeSelf);
	}

	[Fact]
	public void ScopeClosedWhileOpeningStaysClosed () {
		HudScript hud = Begin ("sniper");
		GameObject cam = GameObject.Find ("Camera");
		// Closing the scope 0.2 s after opening it must win: half a second later the aim is back
		// and the scope is not showing.
		cam.SendMessage ("ToggleZoom");
		Engine.Run (0.2f);
		cam.SendMessage ("ToggleZoom");
		Engine.Run (0.5f);
		Assert.True (hud.aim.activeSelf && !hud.zoomScope.activeSelf);
	}

	[Fact]
	public void TheRigStartsWithoutLevelData () {
		Scenes.Load ("sniper");
		// Level data is cleared before the first frame runs, and the capacity label falls back to
		// a slash and the level-1 air gun capacity.
		LMC.currentLevelData = null;
		Engine.Step ();
		Assert.Equal ("/" + PreferenceManager.getAirGunCapacity (1), GameObject.Find ("Camera").GetComponent<MouseLook> ().gunCapacity.text);
	}

	[Fact]
	public void KillingTheCivilianFailsWithItsText () {
		HudScript hud = Begin ("sniper-civilian");
		Fire ();
		Assert.Equal ("You killed a Civillian", hud.failReasonText.text);
		Assert.True (Constants.LevelFail && hud.levelFailComplete.activeSelf);
	}

	[Fact]
	public void SlowMotionDrainsAndRefillsTheBreatherBar () {
		HudScript hud = Begin ("sniper");
		// Slow motion sets the time scale to 0.1, and five seconds drain the breather bar to about
		// half. Turning it off restores a scale of 1 within 5.1 s. Ten more seconds fill the bar,
		// and slow motion can start again.
		hud.SendMessage ("OnSloMoPressed");
		Assert.Equal (0.1f, Time.timeScale);
		Engine.Run (5);
		Assert.InRange (hud.BreatherBar.localScale.x, 0.4f, 0.6f);
		hud.SendMessage ("OnSloMoPressed");
		Engine.Run (5.1f);
		Assert.Equal (1f, Time.timeScale);
		Engine.Run (10);
		Assert.Equal (1f, hud.BreatherBar.localScale.x);
		hud.SendMessage ("OnSloMoPressed");
		Assert.Equal (0.1f, Time.timeScale);
	}
}
