/*
 * Controls a spider enemy: its object name in Start sets health, a movement budget in physics
 * steps and a direction. FixedUpdate spends that budget moving down, left or right, then stops the
 * "moving" animation. Trigger hits lower health by an amount set by the projectile's tag, and
 * FixedUpdate handles death, scoring, a random pickup drop and a short hit flash. movingTime,
 * moveSpeed and playerHere are public and are also read and changed by SpiderFoundPlayer.
 */
using UnityEngine;

public class SpiderThing : MonoBehaviour {
    public bool isScoreAdded;

    GameManagerLevelTwo gameManager;
    /// <summary>
    /// Frames left in the hit flash; it starts at 3, so the first flash lasts three steps and later
    /// ones, reloaded with 2, last two.
    /// </summary>
    int gotHit = 3;
    Rigidbody2D myRB;
    SpriteRenderer mySR;
    public Animator myAnim;
    public int health;
    public GameObject bloodSystem;
    public Material material, spriteMaterial;
    bool hit;
    public bool down, left, right;
    public bool playerHere;
    public int movingTime;
    public int moveSpeed;
    public GameObject powerThingBig, powerThingSmall, powerForPlayer, diamond;

    private void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManagerLevelTwo>();
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();

        if (gameObject.name == "SpiderThingBig") {
            health = 80;
            // Picks one of five travel budgets, 60 to 220 steps in steps of 40.
            switch (Random.Range(0, 5)) {
                case 0:
                    movingTime = 60;
                    break;
                case 1:
                    movingTime = 100;
                    break;
                case 2:
                    movingTime = 140;
                    break;
                case 3:
                    movingTime = 180;
                    break;
                case 4:
                    movingTime = 220;
                    break;
            }
        }

        if (gameObject.name == "SpiderThingSmall") {
            health = 50;
            switch (Random.Range(0, 5)) {
                case 0:
                    movingTime = 60;
                    break;
                case 1:
                    movingTime = 100;
                    break;
                case 2:
                    movingTime = 140;
                    break;
                case 3:
                    movingTime = 180;
                    break;
                case 4:
                    movingTime = 220;
                    break;
            }
        }
        
        // Spawner variants begin moving at once rather than waiting for the player.
        if(gameObject.name == "SpiderSpawners") {
            myAnim.SetBool("moving", true);
            down = true;
            health = 60;
            movingTime = 260;
        }
        if (gameObject.name == "SpiderSpawnersGoL") {
            myAnim.SetBool("moving", true);
            left = true;
            health = 60;
            movingTime = 440;
        }
        if (gameObject.name == "SpiderSpawnersGoR") {
            myAnim.SetBool("moving", true);
            right = true;
            health = 60;
            movingTime = 440;
        }
        if (gameObject.name == "SpiderSpawnersGoLTRIPLE") {
            myAnim.SetBool("moving", true);
            left = true;
            health = 60;
            movingTime = 2000;
        }
    }

    private void FixedUpdate() {
        // Looks up the camera every step and removes the spider once it is 18 units left of the
        // camera.
        if(transform.position.x <= GameObject.Find("Main Camera").transform.position.x - 18) {
            Destroy(gameObject);
        }

        if(gameObject.name == "SpiderSpawnersGoLTRIPLE") {
            if (transform.position.x <= GameObject.Find("Main Camera").transform.position.x - 18) {
                Destroy(gameObject);
            }
        }

        // Velocity is scaled by the physics step, so a moveSpeed of 100 at the default 0.02 s step
        // gives 2 units per second.
        if (playerHere) {
            if(movingTime > 0) {
                myRB.velocity = new Vector2(0, -moveSpeed * Time.deltaTime);
                movingTime--;
            }
            if(movingTime <= 0) {
                myAnim.SetBool("moving", false);
                myRB.velocity = new Vector2(0, 0);
                movingTime = 0;
            }
        }
        // A direction flag set in Start overwrites the velocity from the playerHere block, and
        // each active block decrements movingTime again.
        if (down) {
            if (movingTime > 0) {
                myRB.velocity = new Vector2(0, -moveSpeed * Time.deltaTime);
                movingTime--;
            }
            if (movingTime <= 0) {
                myAnim.SetBool("moving", false);
                myRB.velocity = new Vector2(0, 0);
                movingTime = 0;
            }
        }
        if (left) {
            if (movingTime > 0) {
                myRB.velocity = new Vector2(-moveSpeed * Time.deltaTime, 0);
                movingTime--;
            }
            if (movingTime <= 0) {
                myAnim.SetBool("moving", false);
                myRB.velocity = new Vector2(0, 0);
                movingTime = 0;
            }
        }
        if (right) {
            if (movingTime > 0) {
                myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);
                movingTime--;
            }
            if (movingTime <= 0) {
                myAnim.SetBool("moving", false);
                myRB.velocity = new Vector2(0, 0);
                movingTime = 0;
            }
        }
        if (health <= 0) {
                Instantiate(bloodSystem, transform.position, Quaternion.identity);
            // Destroy takes effect at the end of the frame, so the rest of this block still runs;
            // disabling the component stops further FixedUpdate calls.
            Destroy(gameObject);
            enabled = false;
            // isScoreAdded keeps the score from being added more than once.
            if (!isScoreAdded) {
                AddScore();
                isScoreAdded = true;
            }
            // The integer Random.Range(0, 1) returns 0, so a drop roll is made on every death.
            int r = Random.Range(0, 1);
            // x runs 0 to 99: 0 to 45 drops the big pickup (46%), 46 to 90 the small one (45%), 91
            // to 98 a diamond (8%), and 99 powerForPlayer (1%).
            int x = Random.Range(0, 100);
            if (r == 0) {
                if (x >= 0 && x <= 45) {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (x >= 46 && x <= 90) {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (x >= 91 && x <= 98) {
                    Instantiate(diamond, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (x >= 99 && x <= 100) {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                }
            }
        }
        if (hit) {
            // Swaps to the flash material for the length of gotHit, then restores spriteMaterial
            // and reloads the counter for the next hit.
            mySR.material = material;
            mySR.color = Color.white;
            if (gotHit > 0) {
                gotHit--;
            }
            if (gotHit <= 0) {
                mySR.material = spriteMaterial;
                mySR.color = Color.white;
                gotHit = 2;
                hit = false;
            }
        }
    }

    void AddScore() {
        gameManager.GmAddScore();
    }

    /// <summary>
    /// Each tag costs a fixed amount of health, from 3 for Lazer to 25 for TornadoBlast; a
    /// 50-health small spider takes 17 Lazer hits. Death itself is handled in FixedUpdate.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Lazer") {
            health -= 3;
            hit = true;
            if(health <= 0) {

            }
        }
        if (target.gameObject.tag == "PowerLazer") {
            health -= 4;
            hit = true;
            if (health <= 0) {

            }
        }
        if (target.gameObject.tag == "RegSonicBoom") {
            health -= 5;
            hit = true;
            if (health <= 0) {

            }
        }
        if (target.gameObject.tag == "PowerSonicBoom") {
            health -= 6;
            hit = true;
            if (health <= 0) {

            }
        }
        if (target.gameObject.tag == "PowerBlast") {
            health -= 10;
            hit = true;
            if (health <= 0) {

            }
        }
        if (target.gameObject.tag == "TornadoBlast") {
            health -= 25;
            hit = true;
            if (health <= 0) {

            }
        }
    }
}
