// Scene "camera": the camera effects: a main camera with CameraFade and CameraMove, a shaking
// camera, an object that looks at the main camera, a camera switch with its label, and an intro
// camera that glides to the main camera after Begin.
using UnityEngine;
using UnityEngine.UI;

public static class CameraScene
{
	public static void Build () {
		Camera main = Scenes.Add<Camera> ("Camera", null, "MainCamera");
		main.transform.position = new Vector3 (0, 1, -10);
		CameraFade fade = main.gameObject.AddComponent<CameraFade> ();
		fade.m_CurrentScreenOverlayColor = new Color (0, 0, 0, 1);
		fade.m_TargetScreenOverlayColor = new Color (0, 0, 0, 0);
		fade.Speed = 2;
		main.gameObject.AddComponent<CameraMove> ();

		CameraShake shake = Scenes.Add<CameraShake> ("ShakeCam");
		shake.transform.position = new Vector3 (5, 1, -10);
		Scenes.Add<CameraLook> ("Target").transform.position = new Vector3 (0, 1, 10);

		CameraSwitch sw = Scenes.Add<CameraSwitch> ("Switcher");
		sw.objects = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			sw.objects[i] = Scenes.Add<Camera> ("Cam" + (char)('A' + i)).gameObject;
			sw.objects[i].SetActive (i == 0);
		}
		sw.text = Scenes.Add<Text> ("SwitchText");

		Camera intro = Scenes.Add<Camera> ("IntroCamera");
		intro.enabled = false;
		intro.transform.position = new Vector3 (0, 20, -30);
		intro.transform.rotation = Quaternion.Euler (30, 0, 0);
		intro.gameObject.AddComponent<CameraSelfDisable> ();
	}
}
