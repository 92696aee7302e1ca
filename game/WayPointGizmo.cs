/*
 * Draws white editor gizmo lines joining each waypoint to the next, in array order.
 */
using UnityEngine;

public class WayPointGizmo : MonoBehaviour
{
	public Transform[] waypoints;

	public void OnDrawGizmos() {
		Gizmos.color = Color.white;
		for (var i = 0; i < waypoints.Length; i++) {
			var point = waypoints[i].position;
			
			if (i > 0) {
				var previous = waypoints[i - 1].position;
				Gizmos.DrawLine(previous, point);
			}
		}
	}

}
