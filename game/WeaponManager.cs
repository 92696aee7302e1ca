/*
 * Holds one public reference to the selected weapon's object.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour {
	public GameObject SelectedWeapon;
}
