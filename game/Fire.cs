/*
 * Handles firing and aiming. EasyButton events call Firing on "fire" and toggle zoom on "zoom",
 * and Update blocks both while a reload or aim animation is playing. Firing spends a 30-round
 * magazine at the rate set by fireRate and reloads when it is empty. OnGUI prints the remaining
 * count unless GameplayScript reports a pause.
 */
using UnityEngine;
using System.Collections;

public class Fire : MonoBehaviour {

	public GameObject flash;
	public GameObject bullet;
	public Animation weaponAnim;
	public GameObject weapon;
	public bool aimCheck;
	public int zoom;
	public float bullets=30;
	public bool animCheck;
	public AudioSource audioSource;
	public AudioClip fireSound;
	public AudioClip reloadSound;
	GUIStyle style;
	
	GameObject bulletClone;
	
	//bullet shoot
	public float fireRate;
	public float nextFireTime;
	public GameplayScript gpScript;
	/// <summary>
	/// The handlers are added on enable and removed in both OnDisable and OnDestroy. Removing a
	/// handler that is not attached is a no-op for C# events.
	/// </summary>
	void OnEnable(){
		EasyButton.On_ButtonPress += On_ButtonPress;
		EasyButton.On_ButtonDown += On_ButtonDown;
	}
	
	void OnDisable(){
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyButton.On_ButtonPress -= On_ButtonPress;
	}
	
	void OnDestroy(){
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyButton.On_ButtonPress -= On_ButtonPress;
	}
	// Use this for initialization
	void Start () {
		style = new GUIStyle ();
		weapon=GameObject.FindGameObjectWithTag("Weapon");
		weaponAnim = GameObject.FindGameObjectWithTag("Weapon").animation;
		audioSource= GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
		gpScript = GameObject.Find("GeneralScripts").GetComponent<GameplayScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(weaponAnim["reload"].enabled || weaponAnim["Aim"].enabled || weaponAnim["Aim 1"].enabled){
			animCheck=true;
		}
		else
			animCheck=false;
		
	}
	
	void Firing(){
		if(bullets>0){
			GameObject flashClone = (GameObject)Instantiate(flash, transform.position, transform.rotation);
			//bullet shoot
			if(Time.time-fireRate >nextFireTime){
				nextFireTime=Time.time-Time.deltaTime;
			}
			// A fireRate of 0 never moves nextFireTime forward, so this loop empties the whole
			// magazine in one call.
			while(nextFireTime <Time.time && bullets>0){
				bulletClone=(GameObject)Instantiate(bullet, transform.position, transform.rotation);
				bullets=bullets-1;
				nextFireTime+= fireRate;
			}
			
			weaponAnim.Play("fire1");
			audioSource.PlayOneShot(fireSound);
			Destroy(bulletClone, 2);
			Destroy(flashClone, 0.025f);
			
			
			
		}
		else
		{
			weaponAnim.Play("reload");
			audioSource.PlayOneShot(reloadSound);
			bullets=30;
		}
	}
	IEnumerator wait(){
		yield return new WaitForSeconds(0.15f);
		// The field of view becomes 40 when aiming in and 60 when aiming out, applied 0.15 s after
		// the aim animation starts.
		Camera.main.fieldOfView=zoom;
	}
	void On_ButtonPress(string buttonName){
		if (!animCheck) {
			if (buttonName == "fire") {
				Firing ();
			}
		}
		
		
	}
	void On_ButtonDown(string buttonName){
		if (!animCheck) {
			if (!aimCheck) {
				if (buttonName == "zoom") {
					weaponAnim.Play ("Aim");
					zoom = 40;
					StartCoroutine (wait ());
					aimCheck = true;
				}
				
				
			} else if (buttonName == "zoom") {
				weaponAnim.Play ("Aim 1");
				zoom = 60;
				StartCoroutine (wait ());
				aimCheck = false;
				
			}
		}
		
	}
	void OnGUI(){
		if(!gpScript.pauseCheck){
		style.fontSize = 30;
		style.fontStyle = FontStyle.Bold;
			style.normal.textColor=Color.green; //text color
		GUI.Label(new Rect(Screen.width*0.12f, Screen.height*0.15f, Screen.width*0.25f, Screen.height*0.7f), Mathf.Round(bullets) +" / 30" , style);
		}
	}
}
