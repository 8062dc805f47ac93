/*
 * Moves a boss to the right while a marker object exists, teleports it to the battle point once it
 * passes a disappear spot, and destroys it a second later. Reaching the battle point's x also
 * destroys the marker, which ends all of this movement.
 */
using UnityEngine;

public class SpikeBoss : MonoBehaviour {
    public float moveSpeed;
    Rigidbody2D enemyRB;
    public Transform player, radar;
    public int health;
    public Transform bDisappearSpot;
    public GameObject bDisappearLocation;
    public Transform bossBattle;

    private void Start() {
        health = 300;
        enemyRB = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate() {
       if(bDisappearLocation != null) {
            enemyRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);

            // After the teleport the x check on the next line is also true in the same step, so
            // the marker is removed at once.
            if (transform.position.x >= bDisappearSpot.position.x) {
                transform.position = bossBattle.position;
                Destroy(gameObject, 1);
            }
            if(transform.position.x >= bossBattle.position.x) {
                Destroy(bDisappearLocation);
            }
       }

    }
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Lazer") {
            health--;
            // Health starts at 300 and each Lazer hit removes 1, so the 301st hit makes it
            // negative and sets the speed to 300.
            if (health < 0) {
                moveSpeed = 300f;
            }
        }
    }
    void OnTriggerStay2D(Collider2D target) {
        
    }
    void OnTriggerExit2D(Collider2D target) {

    }
}
