/*
 * Launches this object once when the player touches its trigger: the contact sets move, and the
 * next physics step sends it left and up at (-3, 2) and clears the flag.
 */
using UnityEngine;

public class TornHeadGoUp : MonoBehaviour {

    Rigidbody2D myRB;
    public bool move;

    void Start () {
        myRB = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate () {
        if (move) {
            Transform playerPos = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
            myRB.velocity = new Vector2 (-3f, 2f);
            move = false;
        }
    }

    public void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            move = true;
        }
	}
}
