/*
 * Drives this object's NavMeshAgent through the MovePoint children of Path, one waypoint at a
 * time, once moveCar starts the coroutine. Start must have run first, because it caches the agent
 * and the waypoints that the coroutine reads. The car stops after the last waypoint unless
 * loop_path is set, or as soon as EnemyScript.StopAllCars is true, and then its agent is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class MoveCar : MonoBehaviour
{
    public Transform Path;
    MovePoint[] _Path;
    NavMeshAgent agent;
    public bool loop_path = false;	

    // Use this for initialization
    void Start ()
    {
		agent = GetComponent<NavMeshAgent>();
        _Path = Path.GetComponentsInChildren<MovePoint>();
	}
	
	// Update is called once per frame
	void Update ()
	{
    }

    public void moveCar()
    {
        StartCoroutine("CarMoveRoutine");
    }

    IEnumerator CarMoveRoutine()
    {
        float thresholdDistance = 5f;
        int currentPath = 0;
        // Checked every half second; with loop_path set, only StopAllCars ends the loop.
        while (currentPath < _Path.Length && !EnemyScript.StopAllCars)
        {
            if(agent.enabled)
            agent.SetDestination(_Path[currentPath].transform.position);
            yield return new WaitForSeconds(0.5f);
            //To go from one path to another
            if (Vector3.Distance(transform.position, _Path[currentPath].transform.position) < thresholdDistance) {
                currentPath++;
                // With 4 waypoints, reaching index 3 makes currentPath 4, which wraps to 0 when
                // looping and otherwise ends the loop.
                if (loop_path && currentPath == _Path.Length) {
                    currentPath = 0;
                }
            }
        }
        GetComponent<NavMeshAgent>().enabled = false;
    }
}
