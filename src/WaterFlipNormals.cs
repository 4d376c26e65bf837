using UnityEngine;

[System.Serializable]
public class WaterFlipNormals : MonoBehaviour {
	public CameraWaterFog cameraScript;
	public bool underwater;
	public bool underwater_NeedsUpdate;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Look for CameraWaterFog Script on main camera when not set.
		if (!cameraScript) { 
			 // The search repeats every frame until found. If no object is tagged MainCamera, the
			 // lookup returns null and GetComponent throws.
			 cameraScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent (typeof(CameraWaterFog)) as CameraWaterFog;
		}
		
		// check camera is really underwater and different to previous statement 
		if (cameraScript) {
			// The flags change only when the camera crosses the surface, so the scale is written
			// once per crossing.
			if (cameraScript.IsUnderwater() && underwater != true) {
				underwater = true; 
				underwater_NeedsUpdate = true;
			}
			
			if (!cameraScript.IsUnderwater() && underwater) {
				underwater = false; 
				underwater_NeedsUpdate = true;
			}
		}
		
		// flip normals
		if (underwater_NeedsUpdate) {
			if (underwater) {
				Vector3 scale = transform.localScale;
				// Sets y to exactly -1 or 1, discarding any other vertical scale on this object.
				scale.y = -1.0f;
				transform.localScale = scale;
				underwater_NeedsUpdate = false;
			} else {
				Vector3 scale = transform.localScale;
				scale.y = 1.0f;
				transform.localScale = scale;
				underwater_NeedsUpdate = false;
			}				
		}
	}
}
