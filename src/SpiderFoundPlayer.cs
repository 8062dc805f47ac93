/*
 * Moves a companion object alongside a SpiderThing, driven by that spider's movingTime, moveSpeed
 * and playerHere fields. The object's name picks its mode in Start: falling, falling as a spawner,
 * or sliding left or right. When the spider is gone the sprite fades out and mainObject is
 * destroyed. Its trigger is what sets playerHere and the spider's "moving" animation for the
 * spiders that wait for the player.
 */
using UnityEngine;

public class SpiderFoundPlayer : MonoBehaviour {

    public SpiderThing spiderScript;
    Rigidbody2D myRB;
    public GameObject mainObject;
    public GameObject spider;
    SpriteRenderer mySR;
    public bool spawner;
    public bool spawnerGoL,spawnerGoR;

    private void Start() {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        // "SpiderSpawnersGoLTRIPLE" shares the leftward flag with "SpiderSpawnersGoL"; any other
        // name leaves every mode flag false.
        if(gameObject.name == "SpiderSpawners") {
            spawner = true;
        }
        if (gameObject.name != "SpiderSpawners") {
            spawner = false;
        }
        if (gameObject.name == "SpiderSpawnersGoL") {
            spawnerGoL = true;
        }
        if (gameObject.name == "SpiderSpawnersGoR") {
            spawnerGoR = true;
        }
        if (gameObject.name == "SpiderSpawnersGoLTRIPLE") {
            spawnerGoL = true;
        }
    }

    private void FixedUpdate() {
        if(spider == null) {
            // Moves alpha 5% of the remaining way toward zero each physics step, so the fade slows
            // as it goes.
            mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0), 0.05f);
            // Called each step while the spider is missing; mainObject goes about five seconds
            // after the spider is first found missing.
            Destroy(mainObject,5f);
        }

        if (spider != null) {
            if (!spawner && spiderScript.playerHere) {
                if (spiderScript.movingTime > 0) {
                    myRB.velocity = new Vector2(0, -spiderScript.moveSpeed * Time.deltaTime);
                    // movingTime belongs to the SpiderThing, whose own FixedUpdate also decrements
                    // it, so both scripts draw on the same counter.
                    spiderScript.movingTime -= 1;
                }
                if (spiderScript.movingTime <= 0) {
                    myRB.velocity = new Vector2(0, 0);
                    spiderScript.movingTime = 0;
                }
            }
        }
        if (spawner && spider != null) {
            if (spiderScript.movingTime > 0) {
                myRB.velocity = new Vector2(0, -spiderScript.moveSpeed * Time.deltaTime);
                spiderScript.movingTime -= 1;
            }
            if (spiderScript.movingTime <= 0) {
                myRB.velocity = new Vector2(0, 0);
                spiderScript.movingTime = 0;
            }
        }
        // Later branches in this method overwrite velocity set by earlier ones in the same step,
        // and each active branch decrements movingTime again.
        if (spawnerGoL && spider != null) {
            if (spiderScript.movingTime > 0) {
                myRB.velocity = new Vector2(-spiderScript.moveSpeed * Time.deltaTime, 0);
                spiderScript.movingTime -= 1;
            }
            if (spiderScript.movingTime <= 0) {
                myRB.velocity = new Vector2(0, 0);
                spiderScript.movingTime = 0;
            }
        }
        if (spawnerGoR && spider != null) {
            if (spiderScript.movingTime > 0) {
                myRB.velocity = new Vector2(spiderScript.moveSpeed * Time.deltaTime, 0);
                spiderScript.movingTime -= 1;
            }
            if (spiderScript.movingTime <= 0) {
                myRB.velocity = new Vector2(0, 0);
                spiderScript.movingTime = 0;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            // Touches the spider's animator directly, so spiderScript must already have run its
            // Start.
            spiderScript.myAnim.SetBool("moving", true);
            spiderScript.playerHere = true;
            
        }
    }
}
