// Animation helpers, controls and scene flow.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HelperTests : GameTest
{
	static GameObject Find (string name) { return GameObject.Find (name); }

	[Fact]
	public void AnimatorStatesTweensGlowAndHealthBarOverTarget () {
		Scenes.Load ("animation");
		// By 4.1 s the menu model is in State 2, the banner stripe has grown to an x scale of 9
		// and the glow sprite has faded to alpha 0.1.
		Engine.Run (4.1f);
		Assert.Equal (2, Find ("MenuModel").GetComponent<Animator> ().GetInteger ("State"));
		Assert.Equal (9f, Find ("Banner/Stripe").transform.localScale.x, 0.1f);
		Assert.Equal (0.1f, Find ("GlowSprite").GetComponent<tk2dSprite> ().color.a, 0.02f);
		GameObject target = Find ("Target");
		// Half health followed by 100 damage puts the target's child animator in State 41 on the
		// next frame. It also draws the health bar fill at a fixed screen spot.
		target.GetComponent<HealthScript> ().setHealth (0.5f);
		target.GetComponent<HealthController> ().DamageHealth (100);
		Engine.Step ();
		Assert.Equal (41, target.GetComponentInChildren<Animator> ().GetInteger ("State"));
		Assert.Contains (GUI.draws, d => d.StartsWith ("Target: texture BarFill (x:750.71, y:259.65, width:14.00"));
	}

	[Fact]
	public void DragTurnsAxesMoveJumpReachesCharacterKeyTogglesCursorCounterReads60 () {
		Scenes.Load ("controls");
		// A drag of 10 px right and 20 px down turns the camera to pitch 340 and yaw 350, that is
		// -20 and -10 degrees. That is one degree per pixel on each axis, each reversed, with
		// horizontal drag turning yaw.
		Input.MouseDown (640, 360);
		Engine.Step ();
		Input.MouseMove (650, 380);
		Engine.Step ();
		Vector3 euler = Find ("AimCamera").transform.eulerAngles;
		Assert.Equal (340f, euler.x, 0.01f);
		Assert.Equal (350f, euler.y, 0.01f);
		// Half forward input for one second moves the player to z 1.5, and jumping lifts the 2D
		// character above y 2.
		Input.SetAxis ("Vertical", 0.5f);
		Input.SetButton ("Jump", true);
		Engine.Run (1);
		Assert.Equal (1.5f, Find ("Player").transform.position.z, 0.05f);
		Assert.True (Find ("Character2D").transform.position.y > 2);
		// Escape takes two frames before the cursor shows and unlocks.
		Input.PressKey ("Escape");
		Engine.Step ();
		Engine.Step ();
		Assert.True (Cursor.visible && !Screen.lockCursor);
		Assert.Equal ("FPS = 60.00", Find ("FPSCounter").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void SplashClearsLoaderPlacesEnvironmentWaitSceneLoadsManagersSurvive () {
		PlayerPrefs.SetInt ("TutorialDone", 1);
		Scenes.Load ("flow");
		// ClearPreference is set before the first frame, so the splash wipes TutorialDone back to
		// 0.
		Find ("Splash").GetComponent<Sniper3DSplashScript> ().ClearPreference = true;
		Engine.Run (0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("TutorialDone"));
		Assert.Equal (0f, Vector3.Distance (new Vector3 (100, 0, 50), Find ("Environment").transform.position), 3);
		// One second later the loader scene is active and Environment is gone from the scene, yet
		// the loading manager's singleton still holds it.
		Engine.Run (1);
		Assert.Equal ("EnvironmentLoader1", SceneManager.GetActiveScene ().name);
		Assert.Null (Find ("Environment"));
		Assert.True (EnvironmentLoadingManager.GetInstance ()._Environment);
	}
}
