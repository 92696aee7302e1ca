/*
 * Marks a weapon's kind; GRENADE_LAUNCHER makes the ammo label show only clips.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour {
	public enum gunType { MACHINE_GUN, GRENADE_LAUNCHER }
	public gunType GunType;
}
