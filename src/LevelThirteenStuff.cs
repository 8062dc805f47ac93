/*
 * Once the camera's x passes the spawnFireBatsSpot marker, destroys the marker so this fires only
 * once, and starts spawning a fireBats copy every 5 s, the first after 5 s. Each bat appears 10
 * units left of the camera at an integer height offset from -5 to 4.
 */
using UnityEngine;

public class LevelThirteenStuff : MonoBehaviour {

    public GameObject cameraGO;

    public GameObject fireBats;
    public GameObject spawnFireBatsSpot;

    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {

        if (spawnFireBatsSpot) {
            if (cameraGO.transform.position.x > spawnFireBatsSpot.transform.position.x) {
                InvokeRepeating("FireBats", 5, 5);
                Destroy(spawnFireBatsSpot);
            }
        }

    }

    public void FireBats() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                Instantiate(fireBats, new Vector2(cameraGO.transform.position.x - 10, cameraGO.transform.position.y + Random.Range(-5, 5)), Quaternion.identity);
                break;
        }
    }
}
