// Stands in for the Standard Assets Water4 scripts: WaterBase and PlanarReflection count the tiles
// reported as rendered (so the host can show them); Displace is the base of GerstnerDisplace.
using UnityEngine;

public class WaterBase : WaterTileListener {
}

public class PlanarReflection : WaterTileListener {
}

public class WaterTileListener : MonoBehaviour {
	public int tilesRendered;
	public Transform lastTile;
	public Camera lastCamera;

	public void WaterTileBeingRendered (Transform tr, Camera currentCam) {
		tilesRendered++;
		lastTile = tr;
		lastCamera = currentCam;
	}
}

public class Displace : MonoBehaviour {
	// Vertex displacement is on while the component is enabled.
	public bool displacementOn;

	void OnEnable () {
		displacementOn = true;
	}

	void OnDisable () {
		displacementOn = false;
	}
}
