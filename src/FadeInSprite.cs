using UnityEngine;

public class FadeInSprite : MonoBehaviour {
	private float alpha;
	private tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		sprite=GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha rises by deltaTime, so the fade takes about one second.
		if(alpha>1f)return;
		alpha+=Time.deltaTime;
		Color c=sprite.color;
		c.a=alpha;
		sprite.color=c;
	}
}
