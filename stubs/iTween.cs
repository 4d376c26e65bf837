// Stands in for the iTween plugin: only PutOnPath, which places an object along a path of points.
using UnityEngine;

public class iTween : MonoBehaviour {
	// Puts target at percent (0..1) of the polyline's length through path.
	public static void PutOnPath (GameObject target, Transform[] path, float percent) {
		float total = 0f;
		for (int i = 1; i < path.Length; i++)
			total += Vector3.Distance (path[i - 1].position, path[i].position);
		float left = Mathf.Clamp01 (percent) * total;
		for (int i = 1; i < path.Length; i++) {
			float seg = Vector3.Distance (path[i - 1].position, path[i].position);
			if (left <= seg && seg > 0f) {
				target.transform.position = Vector3.Lerp (path[i - 1].position, path[i].position, left / seg);
				return;
			}
			left -= seg;
		}
		target.transform.position = path[path.Length - 1].position;
	}
}
