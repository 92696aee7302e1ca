using UnityEngine;

/// <summary>
/// Periodically switches a random subset of spawn point objects on, with more of them as play time
/// grows.
/// </summary>
public class EnemyController : MonoBehaviour {
	public GameObject[] SpwanPoints;
	private float startTime;
	private float pauseTime;
	private int difficulty=0;
	// Use this for initialization
	void Start () {
		for(int count=0; count<SpwanPoints.Length; count++)
			SpwanPoints[count].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// startTime keeps the total elapsed seconds. pauseTime is reset every 5 s.
		startTime+=Time.deltaTime;
		pauseTime+=Time.deltaTime;
		if(startTime<120)
			difficulty=1;
		else if(startTime>=120 && startTime<240)
			difficulty=2;
		else if(startTime>=240)
			difficulty=3;
		GenerateEnemies();
	}

	/// <summary>
	/// Every 5 s all points are switched off, then 3, 4 or 5 random picks are switched on. Picks
	/// can repeat, so fewer distinct points may end up active. An empty array throws here.
	/// </summary>
	void GenerateEnemies(){
		if(pauseTime >=5){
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
			pauseTime=0;
		}
	}
}
