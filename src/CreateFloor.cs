/*
 * Builds a tiled floor when the scene starts. The object measures its own mesh, clones itself into
 * a duplicates.x by duplicates.y grid centred on its position, and then deletes itself. Cells
 * listed in water get a waterPrefab copy, their tile is sunk by one tile width, and walls are
 * cloned on each side that faces a dry cell. Each tile and wall goes through DisplaceVertices,
 * which bends its mesh in world space so that neighbouring pieces meet. All clones are parented to
 * the original's parent.
 */
using UnityEngine;

[System.Serializable]
public class CreateFloor : MonoBehaviour {
	public Vector2 duplicates = new Vector2 (5, 10);
	public Vector2[]  water;
	public bool[,] hasWater;
	public Transform waterPrefab;
	// Use this for initialization
	virtual public void Start () {
		MeshFilter planeMesh = GetComponent<MeshFilter>();
		// Bounds extents are half-sizes, so they are doubled; x and z are used because the plane
		// lies flat in XZ.
		Vector2 planeSize = new Vector2 (planeMesh.mesh.bounds.extents.x * 2, planeMesh.mesh.bounds.extents.z * 2);
		// Every cell starts false; a water entry outside the grid throws on the next loop.
		hasWater = (bool[,])System.Array.CreateInstance(typeof(bool), new int[] { (int)duplicates.x, (int)duplicates.y });
		foreach (Vector2 waterCell in water) {
			hasWater[(int)waterCell.x, (int)waterCell.y] = true;
		}
		
		for (int j = 0; j < duplicates.y; j++) {
			for (int i = 0; i < duplicates.x; i++) {
				// Each tile is offset by half the grid to centre it. With 5 tiles of width 10, i=0
				// sits at -20 and i=4 at 20.
				GameObject duplicate = Instantiate (
					gameObject, 
					new Vector3 ((i + 0.5f) * planeSize.x - (duplicates.x * 0.5f * planeSize.x), 0, (j + 0.5f) * planeSize.y - (duplicates.y * 0.5f * planeSize.y)), 
					Quaternion.identity);
				// The clone, and the walls cloned from it, would otherwise build their own grids.
				MonoBehaviour.DestroyImmediate (duplicate.GetComponent<CreateFloor> ());
				duplicate.transform.parent = transform.parent;
				if (hasWater[i,j]) {
					Transform duplicateWater = Instantiate (
						waterPrefab,
						duplicate.transform.position, 
						duplicate.transform.rotation);
					duplicateWater.parent = transform.parent;
					
					// The pit depth is planeSize.x, the tile width, even along z.
					duplicate.transform.position = new Vector3 (duplicate.transform.position.x, duplicate.transform.position.y - planeSize.x, duplicate.transform.position.z);
					// Walls are only built between grid cells, so the outer border of a pit gets
					// none. The j+1 neighbour lies at +z, so the clone is stood upright and moved
					// up and over by half a width.
					if (j < duplicates.y - 1 && ! hasWater[i,j+1]) {
						GameObject wall = Instantiate (duplicate, duplicate.transform.position, duplicate.transform.rotation);
						wall.transform.Rotate (-90, 0, 0);
						wall.transform.position += new Vector3 (0, planeSize.x * 0.5f, planeSize.x * 0.5f);
						DisplaceVertices (wall);
						wall.transform.parent = transform.parent;
					}
					if (j > 0 && ! hasWater[i,j-1]) {
						GameObject wall = Instantiate (duplicate, duplicate.transform.position, duplicate.transform.rotation);
						wall.transform.Rotate (90, 0, 0);
						wall.transform.position += new Vector3 (0, planeSize.x * 0.5f, -planeSize.x * 0.5f);
						DisplaceVertices (wall);
						wall.transform.parent = transform.parent;
					}
					if (i > 0 && ! hasWater[i-1,j]) {
						GameObject wall = Instantiate (duplicate, duplicate.transform.position, duplicate.transform.rotation);
						wall.transform.Rotate (90, 90, 0);
						wall.transform.position += new Vector3 (-planeSize.x * 0.5f, planeSize.x * 0.5f, 0);
						DisplaceVertices (wall);
						wall.transform.parent = transform.parent;
					}
					if (i < duplicates.x - 1 && ! hasWater[i+1,j]) {
						GameObject wall = Instantiate (duplicate, duplicate.transform.position, duplicate.transform.rotation);
						wall.transform.Rotate (90, -90, 0);
						wall.transform.position += new Vector3 (planeSize.x * 0.5f, planeSize.x * 0.5f, 0);
						DisplaceVertices (wall);
						wall.transform.parent = transform.parent;
					}
				}
				// Walls were cloned before this call, so each one is bent from the flat mesh in
				// its own pose.
				DisplaceVertices (duplicate);
			}
		}
		// This removes the template once the grid is built.
		Destroy (gameObject);
	}
	
	virtual public void DisplaceVertices(GameObject plane){
		MeshFilter mFilter = (MeshFilter)plane.GetComponent(typeof(MeshFilter));
		Vector3[] vertices = mFilter.mesh.vertices;
		Matrix4x4 localToWorld = plane.transform.localToWorldMatrix;
		Matrix4x4 worldToLocal = plane.transform.worldToLocalMatrix;
		
		for (var i = 0; i < vertices.Length ; i ++) {
			// The waves are computed in world space so that adjacent tiles line up. At world x=0,
			// z=0 the terms add 0.2+0.2+0.3+0.3-0.5 = 0.5.
			Vector3 temp = localToWorld.MultiplyPoint3x4(vertices[i]);
			temp.y += Mathf.Cos(temp.x*0.04f)*0.2f;
			temp.y += Mathf.Cos(temp.x*0.02f)*0.2f;
			temp.y += Mathf.Cos(temp.z*0.02f)*0.3f;
			temp.y += Mathf.Cos(temp.z*0.03f)*0.3f;
			temp.y -= Mathf.Cos(temp.z*0.001f)*0.5f;
			vertices[i] = worldToLocal.MultiplyPoint3x4(temp);
		}
		
		mFilter.mesh.vertices = vertices;
		mFilter.mesh.RecalculateNormals();
		mFilter.mesh.RecalculateBounds();
		// The plane needs a MeshCollider, which then gets the bent mesh for collisions.
		MeshCollider collider = plane.GetComponent<MeshCollider>();
		collider.sharedMesh = mFilter.mesh;
	}
	
	// Update is called once per frame
	virtual public void Update () {
	}

	virtual public void Main () {
	}
}
