/*
 * Moves a rigidbody at a set speed through an array of waypoint transforms, looping back to the
 * start or stopping at the end, and halts to face the player and idle when the player is within a
 * set distance.
 */
using UnityEngine;

public class oneWayPoint : MonoBehaviour
{
	public Transform[] Waypoint;
	
	public float speed = 4;
	
	private int currentWaypoint;
	
	public bool loop = true;
	
	public int distance = 5;
	
	private Transform player;
	
	public void Awake() {
		// Slot 0 becomes this object's own transform, so the first target is always reached at
		// once.
		Waypoint[0] = transform;
	} 

	public void Start() {
		player = GameObject.FindWithTag("Player").transform;
		
	}
	
	public void Update() {
		var playerDistance = Vector3.Distance(player.position, transform.position);
		
		Vector3 velocity = Vector3.zero;
		Vector3 target = Vector3.zero;
		
		if (currentWaypoint < Waypoint.Length) {
			target = Waypoint[currentWaypoint].position;
			var toTarget = target - transform.position;
			velocity = rigidbody.velocity;
			if (toTarget.magnitude < 1) {
				currentWaypoint++;
			}
			else
				velocity = toTarget.normalized * speed;
		} else if (loop) {
			currentWaypoint = 0;	
		} else {		
			velocity = Vector3.zero;
		}
		
		rigidbody.velocity = velocity;
		
		//PATROL
		if (playerDistance > distance) {
			rigidbody.velocity = velocity;
			transform.LookAt(target);	
			animation.CrossFade("walk");
		}
		
		// When the player is near, this overrides patrol movement.
		if (playerDistance <= distance) {	
			transform.LookAt(player);
			rigidbody.velocity = Vector3.zero;
			animation.CrossFade("idle");
			
		}
	}

}
