using UnityEngine;
public class HealthController : MonoBehaviour {

	Animator anim;
	float Health = 100f;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponentInChildren<Animator>();

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}



	public void DamageHealth(float damage)
	{
		Health = Health - damage;
		Debug.Log(Health);
		// Health can go negative, and every call at or below zero repeats the death state and
		// collider disable.
		if (Health <=0)
		{
		    anim.SetInteger("State",(int)ANIMATIONSTATES.Infantry.DEATH);
			((SphereCollider)GetComponent(typeof(SphereCollider))).enabled=false;
		}
	}
}
