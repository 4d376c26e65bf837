/*
 * Plain integer codes for a second, smaller set of infantry animation states.
 */
using UnityEngine;

public class ANIMSTATES {

	public enum Infantry{
		RUNNING = 1,
		FIRE = 2,
		DEATH=3,
		IDLE=4,
		WALKING=5,
		WAVING=6,
		WAVING2=7,
		ATTACK=8
	}

}
