// Scene "tutorial": the first mission with the gameplay tutorial not yet done: the sniper rig, the
// tutorial's hints and highlights over the HUD, a target whose head is tagged TutorialEnemy, and
// Prisoner2, who shows up with the fire hint.
using UnityEngine;

public static class TutorialScene
{
	public static void Build () {
		Constants.Selected_Level = 1;
		Constants.Level_Message = "Take out the target";
		SniperRig rig = SniperRig.Mission (2, false);
		Sniper3DEnemyHandler handler = rig.handler;
		SniperScene.Enemy ("Target", handler.transform, new Vector3 (3.8f, -1.3f, 20), 100).transform.Find ("Head").tag = "TutorialEnemy";
		EnemyScript prisoner = SniperScene.Enemy ("Prisoner2", handler.transform, new Vector3 (0, -1.3f, 20), 100);
		prisoner.gameObject.AddComponent<PrisonerBehaviour> ();
		prisoner.gameObject.SetActive (false);

		Sniper3DGameplayTutorialManager t = Scenes.Add<Sniper3DGameplayTutorialManager> ("Tutorial", rig.hud.transform);
		t.Prisoner2 = prisoner.gameObject;
		t.BeginButton = Hint ("TutorialBegin", t.transform, out t.BeginHighlight, "BeginHighlight");
		t.ZoomButton = Hint ("TutorialZoom", t.transform, out t.ToggleZoomHighlight, "ZoomHighlight");
		t.ZoomScope = Hint ("TutorialScope", t.transform, out t.ZoomScopeHighlight, "ScopeHighlight");
		t.FireButton = Hint ("TutorialFire", t.transform, out t.FireHighlight, "FireHighlight");
		t.Elimination = Hint ("TutorialElimination", t.transform, out t.BreatherHighlight, "BreatherHighlight");
		t.Drag = Hint ("TutorialDrag", t.transform);
		t.SlowMotion = Hint ("TutorialSlowMotion", t.transform);
		t.EnemyEscaped = Hint ("TutorialEscaped", t.transform);
	}

	// a hidden hint panel, with its pulsing highlight as a child
	static Transform Hint (string name, Transform parent, out Transform highlight, string highlightName) {
		Transform hint = Hint (name, parent);
		highlight = Scenes.Object (highlightName, hint).transform;
		return hint;
	}
	static Transform Hint (string name, Transform parent) {
		GameObject g = Scenes.Object (name, parent);
		g.SetActive (false);
		return g.transform;
	}
}
