/*
 * Runs a trap that drops when the player enters its trigger and then rises. It moves down at 6
 * units per second for `finished` physics steps, then up for `finishedForever` steps, then stops.
 * Both counts come from the Inspector.
 */
using UnityEngine;

public class SpikeTrap : MonoBehaviour {
    Transform playerT;
    Rigidbody2D myRB;
    public bool stopMoving;
    public bool backUp;
    public int finished, finishedForever;

    private void Start() {
        backUp = false;
        // stopMoving starts true, so the trap waits for the player.
        stopMoving = true;

        myRB = GetComponent<Rigidbody2D>();
        playerT = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
    }

    private void FixedUpdate() {
        if (backUp) {
            if (finishedForever > 0) {
                finishedForever--;
                myRB.velocity = new Vector2(0, 6);
            }
            if (finishedForever <= 0) {
                finishedForever = 0;
                myRB.velocity = Vector2.zero;
            }
        }
        // With finished at 0 the drop is skipped and the rise starts in the same step.
        if (!stopMoving && !backUp) {
            if (finished > 0) {
                finished--;
                myRB.velocity = new Vector2(0, -6);
            }
            if (finished <= 0) {
                finished = 0;
                backUp = true;
                // backUp stays true from here on, so the drop never repeats.
                stopMoving = true;
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            stopMoving = false;
            // The trap is removed 15 seconds after the first player contact; further contacts
            // schedule more destroys.
            Destroy(gameObject, 15);
        }
    }
    public void OnTriggerStay2D(Collider2D target) {

    }
}
