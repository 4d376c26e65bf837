/*
 * Sends the NavMeshAgent toward a randomly chosen child of targets. Each frame it checks the
 * distance, and once it is within distanceFromTarget it picks another random child.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;

public class MoveTowardsTarget : MonoBehaviour
{
    public GameObject targets;
    private Transform[] trans;
    List<Transform> childrens = new List<Transform>();
    NavMeshAgent agent;
    public int distanceFromTarget = 5;
    public int maxThreshold = 200;
    public int minThreshold = 100;
    private int index;

    // Use this for initialization
    void Start()
    {
        trans = targets.GetComponentsInChildren<Transform>();
        foreach (Transform x in trans)
        {
            // GetComponentsInChildren also returns targets' own Transform, so every transform
            // named Targets is dropped.
            if (!x.name.Equals("Targets"))
            {
                childrens.Add(x);
            }
        }
        trans = childrens.ToArray();
        agent = GetComponent<NavMeshAgent>();
        // The integer upper bound is exclusive, so the index runs from 0 to Length-1. With no
        // children the lookup on the next line fails.
        index = Random.Range(0, trans.Length);
        agent.SetDestination(trans[index].position);
    }


    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(trans[index].position, transform.position) > distanceFromTarget)
            return;

        // The same target can be drawn again; it is then still in range and is redrawn on the next
        // frame.
        index = Random.Range(0, trans.Length);
        agent.SetDestination(trans[index].position);
    }
}
