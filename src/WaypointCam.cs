using UnityEngine;

/// <summary>
/// Gathers the transforms under this object into a static array that all instances share, and draws
/// each one in the editor as a solid sphere and a larger wire sphere.
/// </summary>
public class WaypointCam : MonoBehaviour {

 
    public static Transform[] waypoints;
    public  Color WaypointsColor = new Color(1,0,0,1);

    public bool draw = true;

    void Awake()
    {

        // GetComponentsInChildren also returns this object's own transform, so the array includes
        // the root.
        waypoints = gameObject.GetComponentsInChildren<Transform>();
    }

    void OnDrawGizmos()
    {
        if (draw)
        {
            // Refreshes the shared array so gizmos match edits in the editor.
            waypoints = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform waypoint in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(waypoint.position, 1f);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(waypoint.position, 6);
            }
        }
    }

   
}
