/*
 * Moves the object up and down between topStop and bottomStop, reversing its velocity whenever it
 * reaches either one.
 */
using UnityEngine;

public class OmegaAlphaCrystal : MonoBehaviour {

    private Rigidbody2D myRB;
    public Transform topStop;
    public Transform bottomStop;
    public int moveSpeed;

    void Start() {
        myRB = GetComponent<Rigidbody2D>();
        myRB.velocity = new Vector2(0, moveSpeed * Time.fixedDeltaTime);
    }

    void FixedUpdate() {
        if (myRB.transform.position.y >= topStop.position.y) {
            // Inside FixedUpdate Time.deltaTime equals the fixed step, so the speed matches the
            // Start value in both directions.
            myRB.velocity = new Vector2(0, -moveSpeed * Time.deltaTime);
        }
        if (myRB.transform.position.y <= bottomStop.position.y) {
            myRB.velocity = new Vector2(0, moveSpeed * Time.deltaTime);
        }
    }
}
