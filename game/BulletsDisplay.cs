/*
 * Each frame, copies the selected weapon's ammo from AmmoDisplay into the AmmoText label, which
 * Start finds by tag and by name.
 */
using UnityEngine;

public class BulletsDisplay : MonoBehaviour
{
	public AmmoDisplay ammoDisplay;
	public UILabel bulletsDisplay;

	private WeaponManager weaponManager;
	private WeaponScript weaponscript;

	public void Start() {
		weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
		ammoDisplay = GameObject.FindWithTag("WeaponManager").GetComponent<AmmoDisplay>();
		bulletsDisplay = GameObject.Find("AmmoText").GetComponent<UILabel>();
	}
	
	public void Update() {
		// With no weapon selected, the last WeaponScript found stays in use.
		if (weaponManager.SelectedWeapon)
			weaponscript = weaponManager.SelectedWeapon.GetComponent<WeaponScript>();
		if (!weaponscript) 
			return;
		// Grenade launchers show only the clip count; other guns show, for example, "12 | 3".
		if (weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
			bulletsDisplay.text = "" + ammoDisplay.clips;
		else
			bulletsDisplay.text = ammoDisplay.bulletsLeft + " | " + ammoDisplay.clips;
	}
}
