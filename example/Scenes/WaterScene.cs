// Scene "water": a pool floor that CreateFloor tiles into a grid with two water cells. The
// water prefab is a Water-tagged wave surface that flips from below, copies its mesh into its
// collider and reports itself to the pool's reflection and water base; the camera (arrow keys
// up/down) switches fog below the water.
using UnityEngine;

public static class WaterScene
{
	static Mesh Plane (string name) {
		Mesh m = new Mesh { name = name, vertices = new Vector3[9], triangles = new[] { 0, 3, 1, 1, 3, 4, 1, 4, 2, 2, 4, 5, 3, 6, 4, 4, 6, 7, 4, 7, 5, 5, 7, 8 } };
		for (int i = 0; i < 9; i++) m.vertices[i] = new Vector3 (i % 3 * 5 - 5, 0, i / 3 * 5 - 5);
		m.RecalculateNormals ();
		m.RecalculateBounds ();
		return m;
	}
	static GameObject Tile (GameObject g, string mesh) {
		g.AddComponent<MeshFilter> ().sharedMesh = Plane (mesh);
		g.AddComponent<MeshRenderer> ();
		g.AddComponent<MeshCollider> ().sharedMesh = g.GetComponent<MeshFilter> ().sharedMesh;
		return g;
	}

	public static void Build () {
		Camera cam = Scenes.Add<Camera> ("Camera", null, "MainCamera");
		cam.transform.position = new Vector3 (0, 2, 0);
		CameraWaterFog fog = cam.gameObject.AddComponent<CameraWaterFog> ();
		fog.waterObjects = new GameObject[0];
		fog.outSideState = new CameraFogState { fogcolor = new Color (0.7f, 0.8f, 0.9f), ambientLight = new Color (0.5f, 0.5f, 0.5f), fogStartDistance = 50, fogEndDistance = 300 };
		fog.underwaterState = new CameraFogState { fogcolor = new Color (0.1f, 0.3f, 0.4f), ambientLight = new Color (0.1f, 0.2f, 0.3f), fogStartDistance = 0, fogEndDistance = 20 };
		cam.gameObject.AddComponent<CameraMove> ();

		GameObject pool = Scenes.Object ("Pool");
		pool.AddComponent<PlanarReflection> ();
		pool.AddComponent<GerstnerDisplace> ();
		pool.AddComponent<WaterAreas> ().areas = new[] { new WaterArea { bounds = new Bounds (new Vector3 (0, -5, 5), new Vector3 (10, 10, 20)) } };

		GameObject water = Tile (Scenes.Prefab ("WaterCell"), "WaterMesh");
		water.tag = "Water";
		water.AddComponent<WaterTile> ();
		water.AddComponent<WaterWave> ();
		water.AddComponent<WaterFlipNormals> ();
		water.AddComponent<CopyMesh> ().otherMesh = water.GetComponent<MeshFilter> ();

		CreateFloor floor = Tile (Scenes.Object ("FloorTile", pool.transform), "FloorMesh").AddComponent<CreateFloor> ();
		floor.duplicates = new Vector2 (3, 3);
		floor.water = new[] { new Vector2 (1, 1), new Vector2 (1, 2) };
		floor.waterPrefab = water.transform;
	}
}
