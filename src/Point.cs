using UnityEngine;

public class Point : MonoBehaviour 
{
	public enum Anim
	{
		/// <summary>
		/// Unity stores these enums as integers, so inserting or reordering names changes the
		/// values already set in scenes and prefabs.
		/// </summary>
		IDLE,WARNING,ANGRYMODE,WAVE,POINT,TALK,SHRUG,HEADBUTT,PUNCHUPPERCUT,SNACKPURSE,
		HITPUNCHKICK,STAB,HITTOFACE,HITREACTION,DEATH,HOSTAGE,DUCK,CONVERSATION,SCARED,GolfShot,
		SIT,DANCE,DUCKDUEFEAR, HOSTAGEREACTION, AIM,HandShake,BriefCasePick,BOMBPLANT
	}

	public enum Transition
	{
		MALEWALK,MALERUN,FEMALEWALK,FEMALERUN,FREAKOUT,CAUTIOUSWALK,CLIMBING,SNEAK,BriefCaseWalk
	}

	/// <summary>
	/// The play animation.
	/// </summary>
	public Anim PlayAnimation;

	/// <summary>
	/// The arrive point animation.
	/// </summary>
	public Transition ArrivePointAnim;

	/// <summary>
	/// Amount of time the human object will stay on a particular point.
	/// </summary>
	public float stayTime=3f;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
