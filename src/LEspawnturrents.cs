/*
 * Spawns four turrents copies once, when the player found by name in Start reaches this object's x
 * while standing no higher than one unit above it. The one-shot depends on an object named
 * SpawnTurrents. It is looked up by name each step and destroyed after the spawn, which turns the
 * guard false.
 */
using UnityEngine;

public class LEspawnturrents : MonoBehaviour {

    public GameObject turrents;
    private Transform playerT;

    // Use this for initialization
    void Start() {

        playerT = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
    }

    void FixedUpdate() {

        if (GameObject.Find("SpawnTurrents")) {
            if (playerT.position.x >= transform.position.x) {
                if (playerT.position.y <= transform.position.y + 1) {
                    // The copies go at x offsets of -3, +8, +10 and +12, all at this object's
                    // height.
                    Instantiate(turrents, new Vector2(transform.position.x - 3, transform.position.y), Quaternion.identity);
                    Instantiate(turrents, new Vector2(transform.position.x + 8, transform.position.y), Quaternion.identity);
                    Instantiate(turrents, new Vector2(transform.position.x + 10, transform.position.y), Quaternion.identity);
                    Instantiate(turrents, new Vector2(transform.position.x + 12, transform.position.y), Quaternion.identity);
                    Destroy(GameObject.Find("SpawnTurrents"));
                }
            }
        }
    }
}
