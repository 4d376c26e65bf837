using UnityEngine;

public class HidePoint : MonoBehaviour {

	public Type animType;
	/// <summary>
	/// Defaults to 3, and animType picks one of the Type values below.
	/// </summary>
	public float stayTime = 3f;

	public enum Type{
		IDLE,
		DUCK,
		CROUCHAIM,
		STANDAIM
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
