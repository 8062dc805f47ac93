/*
 * Schedules spawns from the camera's progress to the right. Marker objects placed in the scene are
 * checked each fixed step. When the camera's x reaches one, a named repeat is started with
 * InvokeRepeating or cancelled with CancelInvoke, and the marker is destroyed; a destroyed object
 * tests false, so each marker acts only once. Spawn methods place copies at offsets from the
 * camera, so they appear relative to the view.
 */
using UnityEngine;

public class LevelTwelveScript : MonoBehaviour {

    public GameObject zombieBat;

    public GameObject liteBlood;
    public GameObject heavyBlood;

    public GameObject cameraGO;

    public GameObject startHeavyBlood;

    public GameObject darkBalls;

    public GameObject uglyHeads;

    public GameObject startZombieBats;
    public GameObject stopZombieBats;

    public GameObject firstZombieSpot;
    public GameObject secondZombieSpot;
    public GameObject thirdZombieSpot;

    public GameObject fourthZombieSpot;

    public GameObject redBlast;

    public int liteBloodTimer;

    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {

        // ZombieBat first repeats after 1 s and then every 4 s. It is cancelled by stopZombieBats
        // or fourthZombieSpot, whichever the camera reaches first.
        if (startZombieBats) {
            if (cameraGO.transform.position.x >= startZombieBats.transform.position.x) {
                InvokeRepeating("ZombieBat", 1, 4);
                Destroy(startZombieBats);
            }
        }
        if (stopZombieBats) {
            if (cameraGO.transform.position.x >= stopZombieBats.transform.position.x) {
                CancelInvoke("ZombieBat");
                Destroy(stopZombieBats);
            }
        }

        // This is checked before secondZombieSpot, so it waits until that marker is gone: if the
        // camera passes both in one step, the UglyHeads repeat started below is still cancelled.
        if (thirdZombieSpot && !secondZombieSpot) {
            if (cameraGO.transform.position.x >= thirdZombieSpot.transform.position.x) {
                CancelInvoke("UglyHeads");
                Destroy(thirdZombieSpot);
            }
        }

        // UglyHeads first repeats after 1 s and then every 3 s, until thirdZombieSpot cancels it.
        if (secondZombieSpot) {
            if (cameraGO.transform.position.x >= secondZombieSpot.transform.position.x) {
                InvokeRepeating("UglyHeads", 1, 3);
                Destroy(secondZombieSpot);
            }
        }

        // DarkBalls repeats every 2 s after a 1 s delay, and nothing in this class cancels it.
        if (firstZombieSpot) {
            if (cameraGO.transform.position.x >= firstZombieSpot.transform.position.x) {
                InvokeRepeating("DarkBalls", 1, 2);
                Destroy(firstZombieSpot);
            }
        }

        if (fourthZombieSpot) {
            // This marker fires 10 units early: a marker at x 100 triggers when the camera reaches
            // x 90.
            if (cameraGO.transform.position.x >= fourthZombieSpot.transform.position.x - 10) {
                CancelInvoke("ZombieBat");
                Destroy(fourthZombieSpot);
            }
        }
    }

    void UglyHeads() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                // A wave of six is spawned only when no copy is left. Instantiate appends (Clone)
                // to the source object's name, so this check matches copies only if that source is
                // named UglyHead.
                if (!GameObject.Find("UglyHead(Clone)")) {
                    // Each x offset is an integer from -1 to 12 and each y offset is a float from
                    // -4 to 5.5, so the heads spread mostly to the right of the camera.
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                    Instantiate(uglyHeads, new Vector2(cameraGO.transform.position.x + Random.Range(-1, 13), cameraGO.transform.position.y + Random.Range(-4f, 5.5f)), Quaternion.identity);
                }
                break;
        }
    }

    void RedBlast() {

        // Random.Range(0, 2) gives 0 or 1, which picks one of two diagonal rows of five blasts 20
        // to 40 units right of the camera. Each blast is 5 units further right than the last and
        // either 1.5 units lower (case 0, from +4.5 down to -1.5) or 1.5 units higher (case 1,
        // from -4.5 up to +1.5).
        switch (Random.Range(0, 2)) {
            case 0:

                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 20, cameraGO.transform.position.y + 4.5f), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 25, cameraGO.transform.position.y + 3), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 30, cameraGO.transform.position.y + 1.5f), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 35, cameraGO.transform.position.y), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 40, cameraGO.transform.position.y + -1.5f), Quaternion.identity);
                break;
            case 1:

                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 20, cameraGO.transform.position.y + -4.5f), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 25, cameraGO.transform.position.y + -3), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 30, cameraGO.transform.position.y + -1.5f), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 35, cameraGO.transform.position.y), Quaternion.identity);
                Instantiate(redBlast, new Vector2(cameraGO.transform.position.x + 40, cameraGO.transform.position.y + 1.5f), Quaternion.identity);
                break;
        }
    }

    void DarkBalls() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                // Spawns 15 units right of the camera at an integer height offset from -5 to 4.
                // Case 0 always runs because the integer range excludes 1.
                Instantiate(darkBalls, new Vector2(cameraGO.transform.position.x + 15, cameraGO.transform.position.y + Random.Range(-5, 5)), Quaternion.identity);
                break;
        }
    }

    void ZombieBat() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                // Uses the same placement as DarkBalls: 15 units right of the camera, at a height
                // offset from -5 to 4.
                Instantiate(zombieBat, new Vector2(cameraGO.transform.position.x + 15, cameraGO.transform.position.y + Random.Range(-5, 5)), Quaternion.identity);
                break;
        }
    }
}
