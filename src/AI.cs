/*
 * Each frame, sets the NavMeshAgent's destination to the target's current position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
public class AI : MonoBehaviour {
	public Transform target;
	public NavMeshAgent self;
	private void Start () {
	}
	
	
	private void Update () {
		self.destination = target.transform.position;
	}
}
