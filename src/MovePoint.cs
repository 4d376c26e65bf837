using UnityEngine;

/// <summary>
/// Marker only; MoveCar collects these under its Path as waypoints in hierarchy order.
/// </summary>
public class MovePoint : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}
}
