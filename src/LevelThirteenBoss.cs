/*
 * Keeps this object moving with the camera by copying the camera's Rigidbody2D velocity each fixed
 * step. Its CircleCollider2D stays off while intro is true and turns on once intro is false. An
 * object named FINALBATBIG also plays its Animator at half speed.
 */
using UnityEngine;

public class LevelThirteenBoss : MonoBehaviour {

    public GameObject cameraGO;

    private Rigidbody2D myRB;

    public bool intro = true; 

    // Use this for initialization
    void Start() {

        myRB = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate() {

        myRB.velocity = cameraGO.GetComponent<Rigidbody2D>().velocity;

        if (name == "FINALBATBIG") {
            gameObject.GetComponent<Animator>().speed = .5f;
        }

        if (intro == true) {
            GetComponent<CircleCollider2D>().enabled = false;
        }
        if (intro == false) {
            GetComponent<CircleCollider2D>().enabled = true;
        }
    }
}
