/*
 * Launches this object once when the player touches its trigger: the contact sets move, and the
 * next physics step gives it a fixed (-4, -2) velocity and clears the flag.
 */
using UnityEngine;

public class TornHead : MonoBehaviour {

    Rigidbody2D myRB;
    public bool move;

    void Start () {
        myRB = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate () {
        if (move) {
            Transform playerPos = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
            myRB.velocity = new Vector2 (-4f, -2f);
            move = false;
        }
    }

    public void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            move = true;
        }
	}
}
