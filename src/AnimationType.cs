using UnityEngine;

public class AnimationType : MonoBehaviour {
	public Type animType;
	public transition tranType;
	public float stayTime= 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Chosen in the editor per object; stayTime is seconds held in this pose.
	/// </summary>
	public enum Type
	{
		IDLE,
		DRINK,
		PHONE,
		WALK,
		SIT,
		TALK,
		LOOKAROUND

	}

	public enum transition
	{
		IDLE,
		WALK,
		RUN
	}

}
