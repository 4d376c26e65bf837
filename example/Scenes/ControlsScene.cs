// Scene "controls": the controls: a camera turned by mouse drags, a first-person player on
// its character motor, a 2D platformer character, the cursor hider and the FPS counter.
using UnityEngine;
using UnitySampleAssets._2D;

public static class ControlsScene
{
	public static void Build () {
		Scenes.Add<AimScript> ("AimCamera").gameObject.AddComponent<Camera> ();
		Scenes.Add<FPSInputController> ("Player");
		Scenes.Add<Platformer2DUserControl> ("Character2D");
		HideCursor cursor = Scenes.Add<HideCursor> ("CursorControl");
		cursor.lockCursor = true;
		cursor.toggleKey = KeyCode.Escape;
		Scenes.Add<GUIText> ("FPSCounter").gameObject.AddComponent<FPS> ();
	}
}
