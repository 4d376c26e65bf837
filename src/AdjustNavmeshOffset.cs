using UnityEngine;
using UnityEngine.AI;
public class AdjustNavmeshOffset : MonoBehaviour {
	public float  StandingOffset = 0.05f;
	public float SittingOffset = 0.34f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setSitOffset(NavMeshAgent agent)
	{
		// baseOffset lifts the agent's model above the navmesh; the sitting pose needs the larger
		// value.
		agent.baseOffset = SittingOffset; 
	}
	public void setStandOffset(NavMeshAgent agent)
	{
		agent.baseOffset = StandingOffset;
	}
}
