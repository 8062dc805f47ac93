/*
 * Runs a side-scrolling boss fight each physics step, keeping the boss positioned relative to the
 * camera's rigidbody and switching between a hovering firing phase, a dash across the screen while
 * the player is caught, and a return run back to the right edge. Several bools act as phase flags
 * that FixedUpdate sets and clears in sequence, so each phase hands control to the next. Frame
 * counters (timeToShoot, shotTimer, timeToStart, gotHit, cutSceneTimer) count down once per
 * FixedUpdate rather than in seconds. OnTriggerEnter2D lowers health and releases the player, and
 * FixedUpdate reads that health for the bar, the bat swarms and the death sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFourFinalBoss : MonoBehaviour
{
    private Rigidbody2D myRB;
    private Rigidbody2D cameraRB;
    private Rigidbody2D playerRB;
    private MyController playerScript;
    public int health = 300;
    public int timeToShoot = 920;
    public Material material;
    public Material spriteMaterial;
    public GameObject greenGem;
    public int cutSceneTimer = 0;
    bool batDead = false;
    public Slider healthBar;

    private Animator myAnim;
    private SpriteRenderer mySR;
    public GameObject swarmBats;
    public int timeToStart;
    public int startSeconds;
    public GameObject startBattle;
    public GameObject purpleOrb;
    public int shotTimer = 0;
    public int sTime;
    private bool battleStart = false;
    public bool dashStart = false;
    bool goingBack = false;
    bool stageOne = false;
    bool stageTwo = false;
    bool newSpot = false;
    private int gotHit = 3;

    private bool hit = false;
    bool movingNow = false;
    public bool letsGo = false;

    bool intro = true;
    public GameObject explosionNew;
    public GameObject explosion;
    void Start()
    {
        // The bar's maximum is taken from whatever health holds at startup, so the bar starts
        // full.
        healthBar.maxValue = health;
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        // Both objects are looked up by exact scene name, and every later position check depends
        // on these two rigidbodies.
        cameraRB = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>();
        playerRB = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>();
        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
        myAnim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        healthBar.value = health;
        if (health <= 0)
        {
            // The death sequence only plays while the boss sits in a band just inside the right
            // edge: with the camera at x = 10, the boss must be above 14.5 and no more than 16.
            if (myRB.transform.position.x <= cameraRB.transform.position.x + 6)
            {
                if (myRB.transform.position.x > cameraRB.transform.position.x + 4.5f && stageTwo)
                {
                    // While cutSceneTimer is above zero, the game runs at 0.3 speed and the gem
                    // follows the boss; batDead keeps the gem's activation to a single call.
                    if (cutSceneTimer > 0)
                    {
                        cutSceneTimer -= 1;
                        Time.timeScale = .3f;      
                        greenGem.transform.position = transform.position;
                        if (!batDead)
                        {
                            greenGem.SetActive(true);
                            batDead = true;
                        }
                    }
                    // This branch repeats on every step until the object is destroyed two seconds
                    // later, each time spawning two explosions at random offsets and restoring
                    // normal time.
                    if (cutSceneTimer <= 0)
                    {
                        Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.5f, 4f), transform.position.y + Random.Range(-2f, 2f)), Quaternion.identity);
                        Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.5f, 4f), transform.position.y + Random.Range(-2f, 2f)), Quaternion.identity);
                        GetComponent<BoxCollider2D>().enabled = false;
                        Time.timeScale = 1f;
                        Destroy(this.gameObject, 2f);
                        PlayerPrefs.SetInt("StageFive", 1);
                        greenGem.transform.position = transform.position;
                    }
                }
            }
        }

        if (startBattle != null)
        {
            // The animator switches on when the camera is 7 units before the trigger object, ahead
            // of the boss moving.
            if (cameraRB.transform.position.x >= startBattle.transform.position.x - 7)
            {
                GetComponent<Animator>().enabled = true;
            }

            if (cameraRB.transform.position.x >= startBattle.transform.position.x)
            {
                myRB.velocity = new Vector2(1, 0);
                // Once the boss enters the visible band, it locks to the camera's horizontal speed
                // and enters the hovering phase. Destroying startBattle means this block runs only
                // once.
                if (myRB.transform.position.x <= cameraRB.transform.position.x + 6)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 0);
                    intro = false;
                    battleStart = true;
                    movingNow = true;
                    stageTwo = true;

                    Destroy(startBattle);
                }
            }
        }
        if (battleStart)
        {
            if (!playerScript.caught)
            {
                if (stageTwo == true)
                {
                    // The boss bounces vertically within 4.5 units of the camera's centre,
                    // reversing to a speed of 5 at either limit.
                    if (myRB.transform.position.y > cameraRB.transform.position.y + 4.5f)
                    {
                        myRB.velocity = new Vector2(cameraRB.velocity.x, -5);
                    }
                    if (myRB.transform.position.y < cameraRB.transform.position.y - 4.5f)
                    {
                        myRB.velocity = new Vector2(cameraRB.velocity.x, 5);
                    }

                    // movingNow is set when the hover phase begins, so a random up or down drift
                    // is chosen only at that point.
                    if (movingNow)
                    {
                        int random = Random.Range(0, 2);
                        switch (random)
                        {
                            case 0:
                                myRB.velocity = new Vector2(cameraRB.velocity.x, 4);
                                movingNow = false;
                                break;
                            case 1:
                                myRB.velocity = new Vector2(cameraRB.velocity.x, -4);
                                movingNow = false;
                                break;

                        }

                    }
                    if (timeToShoot > 0)
                    {
                        timeToShoot -= 1;
                    }
                    // Shooting happens only while the counter is at 600 or below. From 920 there
                    // are 320 quiet steps, then 600 steps with an orb every sTime steps. After
                    // each reset to 720, the quiet gap is about 120 steps.
                    if (timeToShoot <= 600)
                    {
                        if (shotTimer > 0)
                        {
                            shotTimer -= 1;
                        }
                        if (shotTimer <= 0 && health > 0)
                        {
                            Instantiate(purpleOrb, transform.position, Quaternion.identity);
                            shotTimer = sTime;
                        }
                    }
                    if (timeToShoot <= 0)
                    {
                        timeToShoot = 720;
                    }
                }
            }

            if (stageOne)
            {
                // After the return run, the boss holds still at the camera's height until the
                // scrolling camera brings it within 6 units, and then the hover phase resumes.
                transform.position = new Vector2(transform.position.x, cameraRB.transform.position.y);
                myRB.velocity = new Vector2(0, 0);
                if (myRB.transform.position.x <= cameraRB.transform.position.x + 6)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 0);
                    newSpot = true;
                    stageTwo = true;
                    stageOne = false;

                }
            }
            // While the player is caught, the boss leaves the hover phase and moves right at 6
            // until it is 15 units past the camera. It then hands control to the dash with
            // battleStart cleared.
            if (playerScript.caught)
            {
                if (!dashStart)
                {
                    stageTwo = false;
                    myRB.velocity = new Vector2(6, 0);
                    if (myRB.transform.position.x >= cameraRB.transform.position.x + 15)
                    {
                        dashStart = true;
                        battleStart = false;
                    }
                }
            }
        }
        if (dashStart)
        {
            // During the dash, the boss matches the player's current height every step and sweeps
            // left until it is 15 units behind the camera.
            transform.position = new Vector2(transform.position.x, playerRB.transform.position.y);
            myRB.velocity = new Vector2(-10, 0);
            myAnim.SetBool("Dash", true);
            if (myRB.transform.position.x <= cameraRB.transform.position.x - 15)
            {
                dashStart = false;
                goingBack = true;
                newSpot = true;
            }
        }
        if (goingBack)
        {
            // newSpot places the boss at a random height within 5 units of the camera only once
            // per return run. The flipped scale faces it right while it moves at 15.
            if (newSpot)
            {
                transform.position = new Vector2(transform.position.x, Random.Range(cameraRB.transform.position.y - 5, cameraRB.transform.position.y + 5));
                newSpot = false;
            }
            gameObject.GetComponent<Transform>().localScale = new Vector2(-1, 1);
            myRB.velocity = new Vector2(15, 0);
            myAnim.SetBool("Dash", true);

            // Reaching 14 units ahead of the camera restores the normal facing and re-enters the
            // battle through the stage-one hold.
            if (myRB.transform.position.x >= cameraRB.transform.position.x + 14)
            {
                gameObject.GetComponent<Transform>().localScale = new Vector2(1, 1);
                myAnim.SetBool("Dash", false);
                goingBack = false;
                movingNow = true;
                battleStart = true;
                stageOne = true;
            }
        }

        // letsGo latches: nothing here clears it, so bat swarms keep spawning every startSeconds
        // steps while health is at least 5.
        if (health <= 1400)
        {
            letsGo = true;
        }

        if (letsGo)
        {
            if (timeToStart > 0)
            { 
                timeToStart -= 1;
            }
            if (timeToStart <= 0 && health >= 5)
            {
                Instantiate(swarmBats, transform.position, Quaternion.identity);
                timeToStart = startSeconds;
            }
        }

        // The hit flash swaps in the alternate material for three steps and then restores
        // spriteMaterial and resets the counter for the next hit.
        if (hit)
        {
            mySR.color = Color.white;
            mySR.material = material;
            if (gotHit > 0)
            { 
                gotHit -= 1;
            }
            if (gotHit <= 0)
            {
                mySR.color = Color.white;
                mySR.material = spriteMaterial;
                hit = false;
                gotHit = 3;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        // Touching the player releases it from being caught and sets its moveSpeed to 6, which
        // also ends the dash trigger in FixedUpdate.
        if (target.gameObject.tag == "Player")
        {
            playerScript.caught = false;
            playerScript.moveSpeed = 6;
        }
        // Projectiles do nothing until the intro ends. Damage per tag ranges from 3 for Lazer to
        // 25 for TornadoBlast, and each hit starts the flash.
        if (target.gameObject.tag == "Lazer" && !intro)
        {
            health -= 3;
            hit = true;
        }
        if (target.gameObject.tag == "PowerLazer" && !intro)
        {
            health -= 4;
            hit = true;
        }
        if (target.gameObject.tag == "RegSonicBoom" && !intro)
        {
            health -= 5;
            hit = true;
        }
        if (target.gameObject.tag == "PowerSonicBoom" && !intro)
        {
            health -= 6;
            hit = true;
        }
        if (target.gameObject.tag == "PowerBlast" && !intro)
        {
            health -= 10;
            hit = true;
        }
        if (target.gameObject.tag == "TornadoBlast" && !intro)
        {
            health -= 25;
            hit = true;
        }
    }
}
