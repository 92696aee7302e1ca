/*
 * Runs the in-game HUD, the pause menu and the game-over screen by switching on-screen button
 * objects and drawing with immediate-mode GUI. Button names from EasyButton set pauseCheck or load
 * scenes. OnGUI reads pauseCheck and gameOverCheck on each GUI event and shows the matching set of
 * buttons. Pausing sets Time.timeScale to 0 inside OnGUI, and only "resume" sets it back to 1.
 */
using UnityEngine;
using System.Collections;

public class GameplayScript : MonoBehaviour {
	public GameObject pauseBtn;
	public GameObject fireBtn;
	public GameObject zoomBtn;
	public GameObject gunBtn;
	public GameObject pistolBtn;
	public GameObject movementBtn;
	public GameObject resumeButton;
	public GameObject menuButton;
	public GameObject restartButton;

	public bool pauseCheck;
	public bool gameOverCheck;
	public bool goCheck;


	public Texture paused;
	public Texture resumeBtn;
	public Texture menuBtn;
	public Texture gameOver;
	public Texture restart;
	public Texture dinos;
	public Texture bullets;

	public GameObject blood;
	public bool bloodCheck;
	public int dinoCount=0;
	public int headShotCount;

	GUIStyle style;
	public AudioSource playerAudioSource;
	public AudioClip deathSound;
	void OnEnable(){
		EasyButton.On_ButtonDown += On_ButtonDown;
	}
	
	void OnDisable(){
		EasyButton.On_ButtonDown -= On_ButtonDown;
	}
	
	void OnDestroy(){
		EasyButton.On_ButtonDown -= On_ButtonDown;
	}

	void On_ButtonDown(string buttonName){
		if(buttonName == "pause"){

			// Only the flag is set here. The freeze itself happens on the next OnGUI call.
			pauseCheck=true;
		}
		if(buttonName == "resume"){
			Time.timeScale=1;
			pauseCheck=false;
		}
		if(buttonName == "menu"){
			Application.LoadLevel("Menu");
		}
		if(buttonName == "restart"){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives scene loads, so reloading this scene after a pause
		// would otherwise start it frozen.
		Time.timeScale=1;
		style = new GUIStyle ();
		playerAudioSource= GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("Menu");
		}
}
	void OnGUI(){
		if(!pauseCheck){
			resumeButton.SetActive(false);
			menuButton.SetActive(false);
			restartButton.SetActive(false);
		if(!gameOverCheck){
			pauseBtn.SetActive(true);
			fireBtn.SetActive(true);
			zoomBtn.SetActive(true);
			gunBtn.SetActive(true);
			pistolBtn.SetActive(true);
			movementBtn.SetActive(true);


			GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.03f, Screen.width*0.1f, Screen.height*0.1f), dinos);
			GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.13f, Screen.width*0.1f, Screen.height*0.1f), bullets);
			style.fontSize = 30;
			style.fontStyle = FontStyle.Bold;
			style.normal.textColor=Color.green; //text color
			GUI.Label(new Rect(Screen.width*0.12f, Screen.height*0.05f, Screen.width*0.25f, Screen.height*0.7f), "" + dinoCount , style);
		}
		else
		{
				print("heelo");
			pauseBtn.SetActive(false);
			fireBtn.SetActive(false);
			zoomBtn.SetActive(false);
			gunBtn.SetActive(false);
			pistolBtn.SetActive(false);
			movementBtn.SetActive(false);

				// OnGUI repeats this branch many times, so bloodCheck makes the death sound and
				// blood overlay happen only once.
				if(!bloodCheck){
					playerAudioSource.PlayOneShot (deathSound);
					blood.SetActive(true);
					bloodCheck=true;
				}
				

			// A new wait coroutine starts on every GUI event while the game is over. The first one
			// to finish sets goCheck after 2.5 s of scaled time, and later ones set the same value
			// again.
			StartCoroutine(wait());
			if(goCheck){
				GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.2f, Screen.width*0.3f, Screen.height*0.2f), gameOver);		
				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.4f, Screen.width*0.25f, Screen.height*0.7f), "Dino Killed  : "+dinoCount , style);
				// The score is five points per kill, so 12 dinos give 60.
				GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.5f, Screen.width*0.25f, Screen.height*0.7f), "Total Score : "+dinoCount*5 , style);
				restartButton.SetActive(true);
				menuButton.SetActive(true);
			}
		}
		}
		else{
			pauseBtn.SetActive(false);
			fireBtn.SetActive(false);
			zoomBtn.SetActive(false);
			gunBtn.SetActive(false);
			pistolBtn.SetActive(false);
			movementBtn.SetActive(false);
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.27f, Screen.width*0.3f, Screen.height*0.2f), paused);
			resumeButton.SetActive(true);
			menuButton.SetActive(true);

		}
	}
	IEnumerator wait(){
		yield return new WaitForSeconds(2.5f);
		goCheck=true;
	}
}
