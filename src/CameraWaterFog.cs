using UnityEngine;



[System.Serializable]
public class CameraWaterFog : MonoBehaviour {
	public GameObject[] waterObjects;
	public CameraFogState outSideState;
	public CameraFogState underwaterState;
	
	private bool underwater = false;
	private bool underwater_NeedsUpdate = false;
	
	public virtual  bool  IsUnderwater (){
		return underwater;
	}
	
	public virtual  void  Start (){
		// Forces the first Update to apply one of the two states.
		underwater_NeedsUpdate = true;
	}
	
	public virtual  void  Update (){

		// While the array is empty, the tag search repeats every frame.
		if(waterObjects.Length == 0)
			waterObjects = GameObject.FindGameObjectsWithTag("Water"); 
		// Simple way to find out if the camera is outside or under the water plane
		bool old_underwater = underwater;
		

		underwater = false;
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		foreach (GameObject waterObject in waterObjects) {
			// Only x/z bounds are tested here; height is decided by the upward ray below.
			if(this.transform.position.x < waterObject.GetComponent<Collider>().bounds.max.x){//is inside x max

				if(this.transform.position.x > waterObject.GetComponent<Collider>().bounds.min.x)//is inside x min
				{
					if(this.transform.position.z < waterObject.GetComponent<Collider>().bounds.max.z)//is inside z max
					{
						if(this.transform.position.z > waterObject.GetComponent<Collider>().bounds.min.z)//is inside z min
						{
							//fire a ray upwards from the camera; hitting the water means it is underwater
							ray  = new Ray(this.transform.position, Vector3.up);
							// Collider.Raycast tests this water collider alone and hits only if it
							// lies above the camera.
							if(waterObject.GetComponent<Collider>().Raycast(ray, out hit, Mathf.Infinity) == true){

								underwater = true;
								// Set on every underwater frame, so underwater settings are
								// reapplied each frame.
								underwater_NeedsUpdate = true;
							}
							
						}
					}
				}
			}
		}

		// Check if underwater state changed this frame
		if (old_underwater && !underwater) {
			// Leaving the water needs one final update to restore the outside settings.
			underwater_NeedsUpdate = true;
		}

		if(underwater_NeedsUpdate){
			if (underwater) {
				RenderSettings.ambientLight = underwaterState.ambientLight;
				RenderSettings.fogColor = underwaterState.fogcolor;
				RenderSettings.fogStartDistance = underwaterState.fogStartDistance;
				RenderSettings.fogEndDistance = underwaterState.fogEndDistance;
			} else {
				RenderSettings.ambientLight = outSideState.ambientLight;
				RenderSettings.fogColor = outSideState.fogcolor;
				RenderSettings.fogStartDistance = outSideState.fogStartDistance;
				RenderSettings.fogEndDistance = outSideState.fogEndDistance;
			}
			// Make sure the implicit update matches the actual situation on next Update()
			underwater_NeedsUpdate = false;
		}
	}
	
	public virtual  void  Main (){
	}

}
