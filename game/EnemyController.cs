/*
 * Every 5 seconds, turns on a random subset of spawn-point objects after switching all of them
 * off. The subset grows with play time: 3 picks under 120 s, 4 until 240 s, and 5 after that.
 * Picks are made with replacement, so duplicates can activate fewer distinct points.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {
	public GameObject[] SpwanPoints;
	private float playTime;
	private float spawnTimer;
	private int difficulty=0;
	// Use this for initialization
	void Start () {
		for(int count=0; count<SpwanPoints.Length; count++)
			SpwanPoints[count].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// playTime keeps the total elapsed seconds. spawnTimer is reset every 5 s.
		playTime+=Time.deltaTime;
		spawnTimer+=Time.deltaTime;
		if(playTime<120)
			difficulty=1;
		else if(playTime>=120 && playTime<240)
			difficulty=2;
		else if(playTime>=240)
			difficulty=3;
		GenerateEnemies();
	}

	void GenerateEnemies(){
		// Resetting to 0 rather than subtracting 5 drops the overshoot, so ticks land slightly
		// more than 5 s apart.
		if(spawnTimer >=5){
			for(int count=0; count<SpwanPoints.Length; count++)
				SpwanPoints[count].SetActive(false);
			if(difficulty==1){
				for(int count=0; count<3; count++)
					SpwanPoints[Random.Range(0,SpwanPoints.Length)].SetActive(true);
			}
			if(difficulty==2){
				for(int count=0; count<4; count++)
					SpwanPoints[Random.Range(0,SpwanPoints.Length)].SetActive(true);
			}
			if(difficulty==3){
				for(int count=0; count<5; count++)
					SpwanPoints[Random.Range(0,SpwanPoints.Length)].SetActive(true);
			}
			spawnTimer=0;
		}
	}
}
