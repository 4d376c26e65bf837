using UnityEngine;

public class F22Script : MonoBehaviour {
	/// <summary>
	/// Path points in order, handed to iTween.PutOnPath.
	/// </summary>
	public Transform[] WayPoints;

	// Use this for initialization
	void Start () {
	
		iTween.PutOnPath(gameObject,WayPoints,1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
