/*
 * Locks an episode button when the saved XP level is below unlockLevel: it disables the collider
 * and shows the unlock level and the lock sprite.
 */
using UnityEngine;

public class EpisodeButtonScript : MonoBehaviour {

	public TextMesh text;
	public GameObject lockSprite;
	public int unlockLevel = 5;

	// Use this for initialization
	void Start () {
		if(PreferenceManager.getXP_LEVEL() < unlockLevel)
		{
			GetComponent<Collider>().enabled = false;;
			text.text = "UNLOCK AT LEVEL " + unlockLevel;
			lockSprite.SetActive(true);
		}
	}
}
