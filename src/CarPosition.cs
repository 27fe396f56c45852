/*
 * Tracks a car's race progress through trigger colliders, folds waypoint and lap into one progress
 * number, and sets a shared flag when the player reaches the stored lap count.
 */
using UnityEngine;

public class CarPosition : MonoBehaviour {
	public int myCurrentWayPoint;
	public int myCurrentLap;
	public static bool lapscount;
	public bool isPlayerCar;
	public float totalDistanceTravelled;
	public UnityEngine.UI.Text laps;
	// Use this for initialization
	void Start () {
		lapscount = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Each lap counts as 1000, so lap 2 at waypoint 5 gives 2005, ahead of any waypoint on lap
		// 1.
		totalDistanceTravelled = (myCurrentWayPoint + (myCurrentLap * 1000));
	}
	void OnTriggerEnter(Collider hit) {
		
		if(hit.gameObject.tag == "waypoints"){
			// Waypoint objects must be named with integers, or int.Parse throws.
			myCurrentWayPoint = int.Parse(hit.gameObject.name);
			
		}

		if(hit.gameObject.tag == "LapCheck"){
			myCurrentLap ++;

			if(isPlayerCar){
				laps.text = "" + myCurrentLap;

				if(myCurrentLap == PlayerPrefs.GetInt("laps",0) ){
					print("my laps are com");
					lapscount = true;
				}
			}
		
	    }
   	}
}
