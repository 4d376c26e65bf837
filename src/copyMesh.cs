using UnityEngine;

[System.Serializable]
public class CopyMesh : MonoBehaviour {
	
	public MeshFilter otherMesh;
	private Mesh thisMesh;

	// Use this for initialization
	virtual public void Start () {
		thisMesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
	}
	
	// Update is called once per frame
	virtual public void Update () {
		// This runs every frame, so the filter and collider track otherMesh's current mesh;
		// otherMesh must be assigned.
		thisMesh = otherMesh.mesh;
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = thisMesh;
		GetComponent<MeshCollider>().sharedMesh = thisMesh;
	}

	virtual public void Main () {
	}
}
