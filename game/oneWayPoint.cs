using UnityEngine;

[System.Serializable]
public class oneWayPoint : MonoBehaviour
{
	public Transform[] Waypoint;
	
	public float speed = 4;
	
	private int currentWaypoint;
	
	public bool loop = true;
	
	public int distance = 5;
	
	private Transform  other ;
	
	public void Awake() {
		// Slot 0 becomes this object's own transform, which is always within 1 unit, so it is
		// passed at once and its inspector value is lost.
		Waypoint[0] = transform;
	} 

	public void Start() {
		other = GameObject.FindWithTag("Player").transform;
		
	}
	
	public void Update() {
		var Dist = Vector3.Distance(other.position, transform.position);
		
		Vector3 v3 = default(Vector3);
		Vector3 p = default(Vector3);
		
		if (currentWaypoint < Waypoint.Length) {
			p = Waypoint[currentWaypoint].position;
			var dist = p - transform.position;
			v3 = rigidbody.velocity;
			if (dist.magnitude < 1) {
				currentWaypoint++;
			}
			else
				v3 = dist.normalized * speed;
		} else if (loop) {
			currentWaypoint = 0;	
		} else {		
			v3 = Vector3.zero;
		}
		
		rigidbody.velocity = v3;
		
		//PATROL
		if (Dist > distance) {
			rigidbody.velocity = v3;
			transform.LookAt(p);	
			animation.CrossFade("walk");
		}
		
		// Near the player, this overrides the patrol velocity set above.
		if (Dist <= distance) {	
			transform.LookAt(other);
			rigidbody.velocity = Vector3.zero;
			animation.CrossFade("idle");
			
		}
	}

}
