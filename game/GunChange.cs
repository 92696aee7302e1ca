/*
 * Swaps between the gun and pistol objects on "gun" and "pistol" button presses, leaving one of
 * them active. The check flags make the switch sound play only when the weapon changes, not on
 * repeated presses of the current one. Both flags start false, so the first press of either button
 * plays it.
 */
using UnityEngine;

public class GunChange : MonoBehaviour {
	public GameObject gun;
	public GameObject pistol;
	public AudioSource audioSource;
	public AudioClip  gunSound;
	public AudioClip  pistolSound;
	public bool pistolCheck;
	public bool gunCheck;
	void OnEnable(){
		EasyButton.On_ButtonPress += On_ButtonPress;
	}
	
	void OnDisable(){
		EasyButton.On_ButtonPress -= On_ButtonPress;
	}
	
	void OnDestroy(){
		EasyButton.On_ButtonPress -= On_ButtonPress;
	}
	// Use this for initialization
	void Start () {
		audioSource= GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
	
	}
	void On_ButtonPress(string buttonName){
		
		if(buttonName=="pistol"){
			gunCheck=false;
			gun.SetActive(false);
			if(!pistolCheck){
				audioSource.PlayOneShot(pistolSound);	
			}
			
			pistol.SetActive(true);
			pistolCheck=true;
		}
	
		
		if(buttonName=="gun"){
			pistolCheck=false;
			gun.SetActive(true);
			if(!gunCheck){
				audioSource.PlayOneShot(gunSound);	
			}
		
			pistol.SetActive(false);
			gunCheck=true;
		}	
	}
	

}
