/*
 * Holds two public ammo counts that the ammo label shows.
 */
using UnityEngine;

public class AmmoDisplay : MonoBehaviour {
	public int bulletsLeft;
	public int clips;
}
