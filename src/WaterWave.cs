/*
 * Moves a mesh's vertices up and down in a wave while the main camera is within the set distance.
 */
using UnityEngine;

[System.Serializable]
public class WaterWave : MonoBehaviour {
	private Mesh mesh;
	private Vector3[] defaultVertices;
	private Transform relativeCamera;
	public float distance = 40;
	
	public virtual void Start()
	{
		mesh = GetComponent<MeshFilter>().mesh; 
		// Keeps an untouched copy so each step starts from the rest shape and offsets don't pile
		// up.
		defaultVertices = (mesh.vertices.Clone() as Vector3[]);
	}
		
	public virtual void FixedUpdate()
	{	
		if (!relativeCamera)
			relativeCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;

		float distanceToCamera = Vector3.Distance (transform.position, relativeCamera.position);	
		
		if (distanceToCamera < distance) {
			Matrix4x4 localToWorldMatrix = transform.localToWorldMatrix;
			Matrix4x4 worldToLocalMatrix = transform.worldToLocalMatrix;
			// Works on a fresh copy of the rest vertices every step.
			Vector3[] vertices = (defaultVertices.Clone() as Vector3[]);
		
			for (int i = 0; i < vertices.Length; i += 1) {
				// Uses world x and z so the wave lines up across tiles, for example at time zero
				// and origin the offset is 0.03-0.01+0.01-0.01 = 0.02.
				Vector3 position = localToWorldMatrix.MultiplyPoint3x4 (vertices[i]);
				position = (position + 
					       new Vector3(0.0f, (Mathf.Cos(position.x * 0.3f + (Time.time * 3)) * 0.03f) - (Mathf.Cos(position.z*1.5f + (Time.time * 3)) * 0.01f) + (Mathf.Cos(position.x * 0.5f + Time.time * 5.0f) * 0.01f) - (Mathf.Cos(position.z*0.6f + (Time.time * 5)) * 0.01f), 
						                           0));      
			    vertices[i] = worldToLocalMatrix.MultiplyPoint3x4 (position);
			}
			
			mesh.vertices = vertices;    
			// Normals and bounds must follow the moved vertices for lighting and culling.
			mesh.RecalculateNormals ();
			mesh.RecalculateBounds ();
		}     
	}
}
