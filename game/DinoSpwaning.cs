/*
 * Spawns dinosaur prefabs at five fixed spawn points in timed rounds, and the number spawned per
 * round grows as rounds pass. Start launches the SpawnWaves coroutine, which waits 5 s and then
 * runs 100 rounds 20 s apart. Each round refills dino1 to dino5 with random picks from dinos and
 * rolls a number. The round index decides how many points spawn, and the roll decides which point
 * the group starts from. dinoN is always placed at spwan_N, so the prefab in a slot changes each
 * round but its point never does.
 */
using UnityEngine;
using System.Collections;

public class DinoSpwaning : MonoBehaviour {
	/// <summary>
	/// The spawn points give only a position. Each clone takes its rotation from the chosen prefab.
	/// </summary>
	public GameObject spwan_1;
	public GameObject spwan_2;
	public GameObject spwan_3;
	public GameObject spwan_4;
	public GameObject spwan_5;

	/// <summary>
	/// The five slots draw from this pool with replacement, so one prefab can fill several slots in
	/// the same round. It must hold at least one entry, because Random.Range(0, 0) returns 0 and
	/// dinos[0] would then be out of range.
	/// </summary>
	public GameObject[] dinos;
	
	/// <summary>
	/// These are overwritten at the start of every round, so anything assigned to them in the
	/// Inspector is replaced before the first spawn.
	/// </summary>
	public GameObject dino1;
	public GameObject dino2;
	public GameObject dino3;
	public GameObject dino4;
	public GameObject dino5;

	public float spwanWait;
	public float waveWait;
	public float waitTime=1f;

	void Start(){
		StartCoroutine (SpawnWaves ());
	}

	void Update () {
	
	}


	/// <summary>
	/// Traced timing: round n spawns at 5 + 20n seconds of scaled time. Round 0 is at 5 s, round 6
	/// (the first double spawn) at 125 s, and round 99 at 1985 s.
	/// </summary>
	IEnumerator SpawnWaves(){
		yield return new WaitForSeconds (5f);
		
		// Round bands: rounds 0-5 (six rounds) spawn one dino, 6-10 spawn two, 11-15 three, 16-25
		// four, and 26-99 all five.
		for(int count = 0;count< 100;count++){
			
			// All five slots are refilled every round, even those whose points will not spawn this
			// round.
			dino1=dinos[Random.Range(0,dinos.Length)];
			dino2=dinos[Random.Range(0,dinos.Length)];
			dino3=dinos[Random.Range(0,dinos.Length)];
			dino4=dinos[Random.Range(0,dinos.Length)];
			dino5=dinos[Random.Range(0,dinos.Length)];
			// The integer Random.Range excludes its maximum, so roll runs from 0 to 49. The bands
			// are 0-10 (11 values), 11-20, 21-30 and 31-40 (10 each), and 41-49 (9 values). The
			// first band is therefore picked slightly more often.
			int roll= Random.Range(0,50);
			
			// With one dino per round, the roll band alone picks the point. For example, roll 27
			// lies in 21-30, so dino3 appears at spwan_3.
			if(count<=5){
				if(roll<=10){
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					
				}
				else if(roll>10&&roll<=20){
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					
				}
				else if(roll>20&&roll<=30){
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);

				}
				else if(roll>30&&roll<=40){
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);

				}
				else {
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);

				}
			}
			else if(count>5 && count<=10){
				// Each band starts at its own point and takes the next one, wrapping from point 5
				// back to point 1. Roll 45 falls in the last band and spawns at points 5 and 1.
				if(roll<=10){
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					
				}
				else if(roll>10&&roll<=20){
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					
				}
				else if(roll>20&&roll<=30){
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					
				}
				else if(roll>30&&roll<=40){
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					
				}
				else {
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					
				}
			}
			else if(count>10 && count <=15){
				// The same wrapping rule applies with three points. Roll 35 starts at point 4 and
				// spawns at points 4, 5 and 1.
				if(roll<=10){
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					
				}
				else if(roll>10&&roll<=20){
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);

				}
				else if(roll>20&&roll<=30){
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					
				}
				else if(roll>30&&roll<=40){
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					
				}
				else {
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					
				}
			}
			else if(count>15 && count<= 25){
				// Four points spawn, starting from the roll's band, so exactly one point is
				// skipped each round: the one just before the start. Roll 15 starts at point 2 and
				// leaves point 1 idle.
				if(roll<=10){
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);

				}
				else if(roll>10&&roll<=20){
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					
				}
				else if(roll>20&&roll<=30){
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					
				}
				else if(roll>30&&roll<=40){
					GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					
				}
				else {
					GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
					GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
					GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
					GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
					
				}
			}
			else if(count>25){
				
				// Past round 25 roll is ignored and every point spawns every round.
				GameObject dino1Clone = (GameObject)Instantiate(dino1, spwan_1.transform.position, dino1.transform.rotation);
				GameObject dino2Clone = (GameObject)Instantiate(dino2, spwan_2.transform.position, dino2.transform.rotation);
				GameObject dino3Clone = (GameObject)Instantiate(dino3, spwan_3.transform.position, dino3.transform.rotation);
				GameObject dino4Clone = (GameObject)Instantiate(dino4, spwan_4.transform.position, dino4.transform.rotation);
				GameObject dino5Clone = (GameObject)Instantiate(dino5, spwan_5.transform.position, dino5.transform.rotation);
				
				
			}
			// The gap between rounds is a fixed 20 s of scaled time, so it freezes while
			// Time.timeScale is 0, as during a pause.
			yield return new WaitForSeconds(20);
			
		}
		
		// This wait runs once, after round 99's gap. The coroutine then ends, and this component
		// spawns nothing more.
		yield return new WaitForSeconds(spwanWait);
	}
}
