/*
 * Moves an enemy left at one of two speeds chosen at random in Start and tracks its health.
 * Trigger hits lower health by a tag-based amount and tint the child sprite red for five Update
 * frames. Update destroys the object once health drops below zero.
 */
using UnityEngine;

public class ThurstSpaceMovement : MonoBehaviour
{
    public float moveXspeed, moveYspeed;
    public Rigidbody2D thurstRB;
    public float xposi;
    Rigidbody2D cameraRB;
    Transform mbFirstSpot, mbSecondSpot, mbThirdSpot, mbFourthSpot, mbFifthSpot;
    public bool hitRightSide, hitCenterSide;
    bool hit;
    public int gotHit, health;

    private void Start() {
        thurstRB = GetComponent<Rigidbody2D>();
        // The integer range gives 0 or 1, so a speed of 5 or 2 units per second to the left is
        // equally likely.
        switch (Random.Range(0, 2)) {
            case 0:
                thurstRB.velocity = new Vector2(-5, 0);
                break;
            case 1:
                thurstRB.velocity = new Vector2(-2, 0);
                break;
        }
        cameraRB = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>();
    }

    private void Update() {
        // Destruction needs health below zero, not at zero: with 10 health, five Lazer hits leave
        // 0 and a sixth is needed.
        if(health < 0) {
            Destroy(gameObject);
        }
        if (hit) {
            // Uses the first SpriteRenderer found on this object or its children, looked up every
            // frame.
            gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.red;
            if (gotHit > 0) {
                gotHit--;
            }
            if (gotHit <= 0) {
                gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
                hit = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Lazer") {
            // Damage per tag: Lazer 2, PowerLazer 5, RegSonicBoom 6, PowerSonicBoom 8; each hit
            // restarts the five-frame red tint.
            gotHit = 5;
            hit = true;
            health -= 2;
        }
        if (target.tag == "PowerLazer") {
            gotHit = 5;
            hit = true;
            health -= 5;
        }
        if (target.gameObject.tag == "PowerSonicBoom") {
            gotHit = 5;
            hit = true;
            health -= 8;
        }
        if (target.gameObject.tag == "RegSonicBoom") {
            gotHit = 5;
            hit = true;
            health -= 6;
        }
    }

}
