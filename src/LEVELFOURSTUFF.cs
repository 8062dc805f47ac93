/*
 * Starts and stops a stream of starRight copies as the camera moves right. Each marker fires when
 * the camera's x reaches its own x and is then destroyed; since a destroyed object tests false, it
 * fires only once. Both marker pairs drive the same StarRight repeat, which first runs after 1 s
 * and then every 3 s.
 */
using UnityEngine;

public class LEVELFOURSTUFF : MonoBehaviour {

    public GameObject cameraObject;

    public GameObject starRight;

    public GameObject startStarRight;
    public GameObject stopStarRight;

    public GameObject startStarRightTWO;
    public GameObject stopStarRightTWO;

    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {

        if (startStarRight) {
            if (cameraObject.transform.position.x >= startStarRight.transform.position.x) {
                InvokeRepeating("StarRight", 1, 3);
                Destroy(startStarRight);
            }
        }
        if (stopStarRight) {
            if (cameraObject.transform.position.x >= stopStarRight.transform.position.x) {
                // CancelInvoke by name stops every pending StarRight repeat, including one started
                // by the other pair.
                CancelInvoke("StarRight");
                Destroy(stopStarRight);
            }
        }

        if (startStarRightTWO) {
            if (cameraObject.transform.position.x >= startStarRightTWO.transform.position.x) {
                InvokeRepeating("StarRight", 1, 3);
                Destroy(startStarRightTWO);
            }
        }
        if (stopStarRightTWO) {
            if (cameraObject.transform.position.x >= stopStarRightTWO.transform.position.x) {
                CancelInvoke("StarRight");
                Destroy(stopStarRightTWO);
            }
        }
    }

    void StarRight() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                // Spawns 12 units left of the camera at an integer height offset from -4 to 4.
                // Case 0 always runs because the integer range excludes 1.
                Instantiate(starRight, new Vector2(cameraObject.transform.position.x - 12, cameraObject.transform.position.y + Random.Range(-4, 5)), Quaternion.identity);
                break;
        }
    }
}
