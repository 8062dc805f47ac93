/*
 * Spawns as a small orb that grows toward full size, and two clone names also move along x at a
 * speed fixed at Start. It removes itself after 4 seconds, and touching the player costs one
 * health.
 */
using UnityEngine;

public class OrbLSevenBoss : MonoBehaviour {

    private Rigidbody2D myRB;
    public float moveSpeed;
    public bool hitOtherBoss;

    void Start() {
        myRB = GetComponent<Rigidbody2D>();
        // Only these two clone names move, at moveSpeed × the fixed step, set at Start.
        if (gameObject.name == "OrbObject(Clone)") {
            myRB.velocity = new Vector2(moveSpeed * Time.fixedDeltaTime, 0);
        }
        if (gameObject.name == "OrbObjectTen(Clone)") {
            myRB.velocity = new Vector2(moveSpeed * Time.fixedDeltaTime, 0);
        }
        // Starts at 0.2 scale; each step the two named clones close 5% of the gap to 1, so 0.2
        // becomes 0.24, then 0.278.
        myRB.transform.localScale = new Vector2(0.2f, 0.2f);
        Destroy(gameObject, 4);
    }

    void FixedUpdate() {
        if (gameObject.name == "OrbObject(Clone)") {
            myRB.transform.localScale = Vector2.Lerp(myRB.transform.localScale, new Vector2(1, 1), .05f);
        }
        if (gameObject.name == "OrbObjectTen(Clone)") {
            myRB.transform.localScale = Vector2.Lerp(myRB.transform.localScale, new Vector2(1, 1), .05f);
        }
    }
    public void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            // Lowers the player's health directly, without the player's invincible check, hit
            // spark or health icons.
            GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().health--;
        }
        if(target.gameObject.name == "BossFyler") {
        }
    }
}
