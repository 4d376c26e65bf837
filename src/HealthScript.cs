/*
 * Draws a small health bar at this object's screen position with immediate-mode GUI, its fill
 * width set from the fraction given to setHealth.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {

	private const float width = 4f*7f;
	private const float height = 4f;

	public Vector2 positionOffset;
	public Texture2D bgTexture;
	public Texture2D barTexture;

	private float health;


	// Use this for initialization
	void Start () {
		
	}

	void OnGUI(){
		if (Constants.isGameOver) {
			return;
		}
		Vector3 position = Camera.main.WorldToScreenPoint (this.transform.position);
		// WorldToScreenPoint measures y from the bottom, while GUI rects measure it from the top,
		// so y is flipped.
		position.y = Screen.height - position.y;
		GUI.DrawTexture (new Rect (position.x + positionOffset.x, position.y + positionOffset.y, width, height * 2), bgTexture,ScaleMode.ScaleAndCrop,true,0f); //bg
		GUI.DrawTexture (new Rect (position.x + positionOffset.x, position.y + positionOffset.y + 2f, width * health, height),barTexture,ScaleMode.ScaleAndCrop,true,0f); //player/enemy health
	}

	public void setHealth(float pHealth){
		health = pHealth > 0f?pHealth:0f;
	}

}
