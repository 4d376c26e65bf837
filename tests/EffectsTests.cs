// Camera effects, water and weather.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
	[Fact]
	public void CameraFadesShakesMovesSwitchesAndGlidesAwayAfterBegin () {
		Scenes.Load ("camera");
		GameObject cam = GameObject.Find ("Camera");
		// Fade is sent at once; one second in, the camera draws a label filled with black at half
		// alpha, and just past two seconds it draws nothing, so the fade peaks and clears inside
		// that window.
		cam.SendMessage ("Fade");
		Engine.Run (1);
		Assert.Contains (GUI.draws, d => d.StartsWith ("Camera: label") && d.EndsWith ("pixel RGBA(0.000, 0.000, 0.000, 0.500)"));
		Engine.Run (1.05f);
		Assert.DoesNotContain (GUI.draws, d => d.StartsWith ("Camera:"));

		Transform shake = GameObject.Find ("ShakeCam").transform;
		Vector3 rest = shake.position;
		// Setting shake to 1 moves the camera on the next frame by no more than 0.7 units; 1.05 s
		// later it must sit exactly at rest again, so the shake dies out within about a second.
		shake.GetComponent<CameraShake> ().shake = 1;
		Engine.Step ();
		Assert.InRange (Vector3.Distance (shake.position, rest), 0.0001f, 0.7f);
		Engine.Run (1.05f);
		Assert.Equal (0f, Vector3.Distance (shake.position, rest));

		// Holding the up arrow for one second must leave the camera at height 11, to two decimals.
		Input.PressKey ("UpArrow");
		Engine.Run (1);
		Input.ReleaseKey ("UpArrow");
		Assert.Equal (11f, cam.transform.position.y, 2);

		// Switching shows the new camera's name and takes CamA out of what GameObject.Find
		// returns.
		GameObject.Find ("Switcher").SendMessage ("NextCamera");
		Assert.Equal ("CamB", GameObject.Find ("SwitchText").GetComponent<Text> ().text);
		Assert.Null (GameObject.Find ("CamA"));

		// With the begin flag set, the intro camera glides for under 5.7 s and ends on the main
		// camera's position and rotation. It then switches itself off.
		Constants.BeginPressed = true;
		GameObject intro = GameObject.Find ("IntroCamera");
		Engine.Run (5.7f);
		Assert.False (intro.activeSelf);
		Assert.Equal (0f, Vector3.Distance (intro.transform.position, cam.transform.position), 2);
		Assert.Equal (0f, Quaternion.Angle (intro.transform.rotation, cam.transform.rotation), 2);
	}

	[Fact]
	public void FloorTilesAroundWaterAndTheFogSwitchesBelowIt () {
		Scenes.Load ("water");
		Engine.Run (0.5f);
		Transform pool = GameObject.Find ("Pool").transform;
		// Sixteen water cells tile the pool, one of them at the origin. The cell's collider must
		// have some thickness, and both the reflection script and the water script must have
		// rendered tiles.
		Assert.Equal (16, pool.childCount);
		GameObject cell = GameObject.Find ("WaterCell(Clone)");
		Assert.Equal (0f, cell.transform.position.magnitude);
		Assert.True (cell.GetComponent<MeshCollider> ().bounds.size.y > 0.01f);
		Assert.True (pool.GetComponent<PlanarReflection> ().tilesRendered > 0 && pool.GetComponent<WaterBase> ().tilesRendered > 0);

		// Dropping the camera below the surface shortens the fog end to 20 and mirrors the cell
		// with a y scale of -1; raising it restores 300 and 1.
		Camera.main.transform.position = new Vector3 (0, -2, 0);
		Engine.Run (0.1f);
		Assert.Equal (20f, RenderSettings.fogEndDistance);
		Assert.Equal (-1f, cell.transform.localScale.y);
		Camera.main.transform.position = new Vector3 (0, 2, 0);
		Engine.Run (0.1f);
		Assert.Equal (300f, RenderSettings.fogEndDistance);
		Assert.Equal (1f, cell.transform.localScale.y);
		// CopyMesh must hand over the very mesh instance of the other filter on the next frame,
		// hence Assert.Same rather than Equal.
		MeshFilter other = Scenes.Add<MeshFilter> ("OtherMesh");
		other.sharedMesh = new Mesh ();
		cell.GetComponent<CopyMesh> ().otherMesh = other;
		Engine.Step ();
		Assert.Same (other.sharedMesh, cell.GetComponent<MeshFilter> ().sharedMesh);
	}

	[Fact]
	public void LightningFlickersWithThunderThenResetsUntilTheNextStrike () {
		Scenes.Load ("weather");
		Engine.Step ();
		// One AnimateEffects call places the rain at (30, 30, 40). The next frame spawns a flash
		// light under the player camera, with thunder playing.
		GameObject.Find ("EffectsManager").SendMessage ("AnimateEffects");
		Transform rain = GameObject.Find ("Rain").transform;
		Assert.Equal (new Vector3 (30, 30, 40), rain.position);
		Engine.Step ();
		Light flash = GameObject.Find ("Flash(Clone)").GetComponent<Light> ();
		Assert.True (flash.intensity > 0);
		Assert.Equal ("PlayerCamera", flash.transform.parent.name);
		Assert.True (GameObject.Find ("Thunder").GetComponent<AudioSource> ().isPlaying);
		// After 1.5 s the flash light and the sheet sprite are both fully dark.
		Engine.Run (1.5f);
		Assert.Equal (0f, flash.intensity);
		Assert.Equal (0f, GameObject.Find ("Sheet(Clone)").GetComponent<tk2dSprite> ().color.a);
		while (flash.intensity == 0 && Time.time < 21) Engine.Step ();
		Assert.InRange (Time.time, 12f, 19.1f);
	}
}
