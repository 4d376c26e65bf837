using UnityEngine;

[System.Serializable]
public class HideCursor : MonoBehaviour {

	public bool showCursor;
	public bool lockCursor;
	public KeyCode toggleKey;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Cursor.visible = showCursor;
		Screen.lockCursor = lockCursor;
		
		// The toggle takes effect next frame because the cursor is set before this check.
		if(Input.GetKeyDown(toggleKey))
		{
			showCursor = !showCursor;
			lockCursor = !lockCursor;
		}
		
	}
	
	
	public virtual void Main () {}
}
