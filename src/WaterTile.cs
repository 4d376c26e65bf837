using UnityEngine;

/// <summary>
/// Runs in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;
	
	public void Start () {
		AcquireComponents ();
	}
	
	/// <summary>
	/// Searches the parent first and uses this object only when there is no parent. If a parent
	/// exists but lacks the component, the field stays null.
	/// </summary>
	void AcquireComponents () {
		if (!reflection) {
			if (transform.parent) {
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else {
				reflection = transform.GetComponent<PlanarReflection>();
			}	 				
		} 
			
		if (!waterBase) {
			if (transform.parent) {
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else {
				waterBase = transform.GetComponent<WaterBase>();
			}	 				
		} 
	}

	/// <summary>
	/// Unity calls this once for each camera about to render the tile, so both systems get the tile
	/// and that camera.
	/// </summary>
	public void OnWillRenderObject () {
		if (reflection) {
			reflection.WaterTileBeingRendered (transform, Camera.current);
		}
		if (waterBase) {
			waterBase.WaterTileBeingRendered (transform, Camera.current);
		}	
	}
}
