/*
 * Integer codes for infantry animation states, cast to int and written to an Animator's "State"
 * parameter, as AnimationEvents does for hit reactions and idle.
 */
using UnityEngine;

public class ANIMATIONSTATES : MonoBehaviour {

	public enum Infantry{
		IDLE = 1,
		MALEWALK = 2,
		CAUTIOUSWALK = 3,
		SIT = 4,
		CLIMBING = 5,
		SNEAK =6,
		MALERUN =7,
		/// <summary>
		/// Codes do not follow declaration order: these take 34–36, and 29 is unused.
		/// </summary>
		FEMALERUN=34,
		FEMALEWALK=35,
		DANCE=36,
		WARNING = 8,
		ANGRYMODE =9,
		WAVE =10,
		POINT =11,
		TALK=12,
		SHRUG=13,
		HEADBUTT=14,
		PUNCHUPPERCUT=15,
		SNACKPURSE=16,
		HITPUNCHKICK=17,
		BOMBPLANT=18,
		FREAKOUT=19,
		DUCKDUEFEAR=20,
		HITREACTION=21,
		HOSTAGEREACTION=22,
		HOSTAGE=23,
		DUCK=24,
		CONVERSATION=25,
		SCARED=26,
		AIM = 27,
		SHOOT =28,
		HandShake=30,
		GolfShot=31,
		BriefCasePick=32,
		BriefCaseWalk=33,
		DEATH=41,
		DEATHFROMBACKHEADSHOT=40,
		DEATHFROMFROMHEADSHOT=38,
		DEATHFROMBACK=39,
		DEATHFLYBACK=37,
		DRIVING=42,
	}
}
