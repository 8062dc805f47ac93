/*
 * Spawns water-star prefabs near the camera once a second. Spawning starts after the camera passes
 * one marker and stops after it passes another.
 */
using UnityEngine;

public class LevelELEVENenemys : MonoBehaviour {
	public GameObject waterStars;
	public GameObject waterStarsNew;
	public GameObject cameraGO;
	public GameObject spawnStarsSpot, stopWaterStars;
	// Use this for initialization
	void Start () {
		
	}

	void FixedUpdate () {
		if (spawnStarsSpot) {
			if (cameraGO.transform.position.x >= spawnStarsSpot.transform.position.x) {
				InvokeRepeating ("WaterStars", 1f, 1f);
				// Destroying the marker makes the check above false from then on, so the repeat
				// starts only once.
				Destroy (spawnStarsSpot);
			}
		}
		if (stopWaterStars) {
			if (cameraGO.transform.position.x >= stopWaterStars.transform.position.x) {
				CancelInvoke ();
				Destroy (stopWaterStars);
			}
		}
	}

	void WaterStars ()
	{
		// Integer Random.Range excludes its upper bound, so this yields 0 or 1. One prefab appears
		// 7 units left of the camera, the other 7 units right, both 6 units below it.
		int randomInt = Random.Range (0, 2);
		switch (randomInt) {
		case 0:
			Instantiate (waterStars, new Vector2 (cameraGO.transform.position.x - 7f, cameraGO.transform.position.y + -6f), Quaternion.identity);
			break;
		case 1:
			Instantiate (waterStarsNew, new Vector2 (cameraGO.transform.position.x + 7f, cameraGO.transform.position.y + -6f), Quaternion.identity);
			break;
		}
	}
		
	
}
