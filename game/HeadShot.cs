/*
 * Sits on a child of a zombie and treats any "Bullet"-tagged collider entering its trigger as a
 * head shot. It subtracts 100 from the parent's ZombieMovement health, counts the hit in
 * GameplayScript, plays a sound and shows a copy of image for 3 s.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour {
	public GameObject zombie;
	private ZombieMovement zmController;
	public GameObject image;
	public GameplayScript gp;
	public AudioClip headShotSound;
	public AudioSource AS;

	// Use this for initialization
	void Start () {
		zombie = transform.parent.gameObject;
		zmController = zombie.GetComponent<ZombieMovement>();
		gp=GameObject.Find("GeneralScripts").GetComponent<GameplayScript>();
		AS= GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Bullet"){
			AS.PlayOneShot(headShotSound);
			zmController.health=zmController.health-100;
			gp.headShotCount=gp.headShotCount+1;
			GameObject imageClone = (GameObject)Instantiate(image, image.transform.position, Quaternion.identity); 
			Destroy(imageClone, 3);	
		}
	}
}
