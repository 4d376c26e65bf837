/*
 * Holds a serializable array of Bounds boxes set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class WaterArea
{
	public Bounds bounds;   
}

[System.Serializable]
public class WaterAreas : MonoBehaviour
{
	public WaterArea[] areas;
	
	public virtual void Start() 
	{

	}
	
	public virtual void Update() 
	{
	
	}
}
