// Stands in for the 2D Toolkit (tk2d) plugin: sprites, sprite animators and the tk2d camera keep
// what is set on them so the host can show it.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public int spriteId;
	public string spriteName;

	public void SetSprite (int newSpriteId) {
		spriteId = newSpriteId;
		spriteName = null;
	}

	public void SetSprite (string name) {
		spriteName = name;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public int playCount;

	public void Play () {
		playCount++;
	}
}

public class tk2dCamera : MonoBehaviour {
}
