// Gameplay tutorial through the tutorial scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	/// <summary>
	/// Drags from a chosen start point, one frame per move, so the slider can be dragged away from
	/// the screen centre.
	/// </summary>
	static void Drag (float x, float y, float dx, float dy, int n) {
		Input.MouseDown (x, y);
		for (int i = 1; i <= n; i++) { Input.MouseMove (x + i * dx, y + i * dy); Engine.Step (); }
		Input.MouseUp (x + n * dx, y + n * dy);
	}

	[Fact]
	public void EachStepShowsItsHintAndLogsItsStep () {
		// Cleared first, so the step events compared at the end come only from this run.
		GAManager.events.Clear ();
		Scenes.Load ("tutorial");
		Engine.Run (1.5f);
		Sniper3DGameplayTutorialManager t = Object.FindObjectOfType<Sniper3DGameplayTutorialManager> ();
		Assert.True (t.BeginButton.gameObject.activeSelf);
		HealthManager.SetHealthValues (100, 100, 60);
		GameObject camera = GameObject.Find ("Camera");
		camera.SendMessage ("OnBeginPressed");
		Assert.True (t.Drag.gameObject.activeSelf);
		// A 300 px drag completes the drag step and brings up the zoom hint.
		Drag (640, 360, 30, 0, 10);
		Engine.Run (0.2f);
		Assert.True (t.ZoomButton.gameObject.activeSelf);
		camera.SendMessage ("ToggleZoom");
		Engine.Run (0.75f);
		Assert.True (t.ZoomScope.gameObject.activeSelf);
		// Three quarters of a second after zooming, the scope is open and its highlight has grown
		// past 1.1.
		Assert.True (t.ZoomScopeHighlight.localScale.x > 1.1f);
		GameObject slider = GameObject.Find ("ScopeSlider");
		// The slider is dragged 60 px up between its own down and up messages. This brings up the
		// fire hint with the second prisoner shown.
		slider.SendMessage ("ButtonDown");
		Drag (100, 300, 0, -20, 3);
		slider.SendMessage ("ButtonUp");
		Assert.True (t.FireButton.gameObject.activeSelf && t.Prisoner2.activeSelf);
		Input.PressKey ("space"); Engine.Step (); Input.ReleaseKey ("space"); Engine.Run (1);
		Assert.True (t.ZoomButton.gameObject.activeSelf);
		camera.SendMessage ("ToggleZoom");
		Assert.True (t.Elimination.gameObject.activeSelf);
		GameObject.Find ("Hud").SendMessage ("OnSloMoPressed");
		Assert.True (t.SlowMotion.gameObject.activeSelf);
		// Steps 1 to 7 must each be logged once and in order, with nothing else logged under
		// Tutorial:.
		Assert.Equal (Enumerable.Range (1, 7).Select (i => "design Tutorial:Step" + i), GAManager.events.Where (e => e.Contains ("Tutorial:")));
	}
}
