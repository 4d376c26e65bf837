using UnityEngine;

/// <summary>
/// Plays the game's music and effects by name; sounds holds one source per Sound, in enum order.
/// </summary>
public class SoundManager : MonoBehaviour {

	public enum Sound {
		MENU_BG,
		BG_MUSIC2,
		COMPLETE,
		THUNDER
	}

	public AudioSource[] sounds;

	public static SoundManager INSTANCE;
	public static SoundManager GetInstance()
	{
		if(INSTANCE == null){
			INSTANCE = FindObjectOfType<SoundManager>();
		}
		return INSTANCE;
	}

	/// <summary>
	/// Honours the sound setting and leaves a sound that is already playing alone.
	/// </summary>
	public void Play (Sound sound) {
		Methods.playSound(sounds[(int)sound]);
	}

	public void StopSound (Sound sound) {
		Methods.stopSound(sounds[(int)sound]);
	}
}
