/*
 * Holds only a zombie's health, 100, which a head shot drops.
 */
using UnityEngine;

public class ZombieMovement : MonoBehaviour {
	public int health=100;
}
