/*
 * Manages a spinner enemy's health. FixedUpdate turns its "moving" animation on when the camera is
 * within 10 units to its left. Trigger hits lower health by a tag-based amount and start a
 * five-step flash. At zero health it may drop a pickup, adds score through the level's
 * GMLevelEight manager, spawns blood and destroys itself.
 */
using UnityEngine;

public class SpinnerHealth : MonoBehaviour {
    public int health;
    GMLevelEight gameManager;
    Animator myAnim;
    public GameObject cameraGO;
    public Material material;
    public Material spriteMaterial;
    int gotHit;
    bool hit;
    public GameObject blood;
    public GameObject powerForPlayer, powerThingBig, powerThingSmall;

    private void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GMLevelEight>();
        myAnim = GetComponent<Animator>();
    }

    private void FixedUpdate() {
        // These two checks are complementary, so the animation turns on and off as the camera
        // crosses that point.
        if(cameraGO.transform.position.x >= transform.position.x - 10) {
            myAnim.SetBool("moving", true);
        }
        if (cameraGO.transform.position.x < transform.position.x - 10) {
            myAnim.SetBool("moving", false);
        }
        if (health <= 0) {
            // r is always 0, so a roll is made on every death. x from 0 to 45 drops the big
            // pickup, 46 to 90 the small one, 91 to 98 nothing, and 99 powerForPlayer.
            int r = Random.Range(0, 1);
            int x = Random.Range(0, 100);
            if(r == 0) {
                if (x >= 0 && x <= 45) {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (x >= 46 && x <= 90) {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (x >= 99 && x <= 100) {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                }
            }
            AddBloodToMeter();
            Instantiate(blood, transform.position, Quaternion.identity);
            Destroy(gameObject);
            // Disabling stops the remaining FixedUpdate calls before the Destroy at the end of the
            // frame, so score and blood are added once.
            enabled = false;
        }
        if (hit) {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            gameObject.GetComponent<SpriteRenderer>().material = material;
            // Each hit reloads gotHit to 5; it counts down 4, 3, 2, 1, 0, and the original
            // material returns on the fifth step.
            if (gotHit > 0) {
                gotHit--;
            }
            if (gotHit <= 0) {
                GetComponent<SpriteRenderer>().color = Color.white;
                gameObject.GetComponent<SpriteRenderer>().material = spriteMaterial;
                hit = false;

            }
        }
    }

    public void AddBloodToMeter() {
        gameManager.GmAddScore();
    }

    void OnTriggerEnter2D(Collider2D target) {
        // Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
        // TornadoBlast 25.
        if (target.gameObject.tag == "Lazer") {
            health -= 3;
            hit = true;
            gotHit = 5;
        }
        if (target.gameObject.tag == "PowerLazer") {
            health -= 4;
            hit = true;
            gotHit = 5;
        }
        if (target.gameObject.tag == "RegSonicBoom") {
            health -= 5;
            hit = true;
            gotHit = 5;
        }
        if (target.gameObject.tag == "PowerSonicBoom") {
            health -= 6;
            hit = true;
            gotHit = 5;
        }
        if (target.gameObject.tag == "PowerBlast") {
            health -= 10;
            hit = true;
            gotHit = 5;
        }
        if (target.gameObject.tag == "TornadoBlast") {
            health -= 25;
            hit = true;
            gotHit = 5;
        }

    }
}
