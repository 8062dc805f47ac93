/*
 * Moves the object horizontally at moveSpeed scaled by the physics step and schedules its
 * destruction five seconds out.
 */
using UnityEngine;

public class SparkOrbBossGoLeft : MonoBehaviour {
    public int moveSpeed;
    Rigidbody2D myRB;

    private void Start() {
        myRB = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate() {
        myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);
        Destroy(gameObject, 5);
    }
}
