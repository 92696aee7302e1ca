using UnityEngine;

public class GernadeButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Flips the saved flag between 0 and 1. An unset key reads 0, and other values stay unchanged.
	/// </summary>
	void OnClick(){
		if(PlayerPrefs.GetInt("Gernade")==0)
			PlayerPrefs.SetInt("Gernade",1);
		else if(PlayerPrefs.GetInt("Gernade")==1)
			PlayerPrefs.SetInt("Gernade",0);
		
	}
}
