/*
 * Runs a boss fight that alternates two phases once the camera reaches the boss area and a 60-step
 * delay passes. In the follower phase the boss drifts toward the player and fires a ball in its
 * facing direction every 50 steps. When goBackTimer runs out, it spawns a green object beside a
 * fixed spot and drifts to the other side of it. The green object's removal after its countdown
 * sends the boss back to following for 100 steps. Tagged player attacks lower health and flash a
 * material, and at zero health the boss explodes in slow motion and is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewGreenBoss : MonoBehaviour {

    public Material material;
    public Material spriteMaterial;
    public int countDownTime;
    public int countDown;
    /// <summary>
    /// Physics steps the hit material stays on before spriteMaterial returns.
    /// </summary>
    private int gotHit = 3;
    public Slider healthBar;
    public int health;
    private SpriteRenderer mySR;
    /// <summary>
    /// Steps of the death sequence before the boss and the colored objects are destroyed.
    /// </summary>
    private int regTime = 60;
    private int battleStartTimer = 60;
    private bool hit;
    private bool facingLeft;
    private bool intro;
    private GameObject player;
    public int goBackTimer;
    public bool greenObjectIsThere;
    public GameObject greenObject;
    public Transform greenObjectSpot;
    private Transform cameraT;
    private Transform levelBossStart;
    public GameObject bossBallRight;
    public GameObject bossBallLeft;
    public GameObject fireSpot;
    private int shoot;
    public GameObject explosionNew;
    public GameObject explosion;

    void Start() {
        mySR = gameObject.GetComponent<SpriteRenderer>();
        player = GameObject.Find("BlueHeadPlayer");
        facingLeft = true;
        // Health at Start becomes the bar's maximum, so the bar starts full.
        healthBar.maxValue = health;
        cameraT = GameObject.Find("Main Camera").GetComponent<Transform>();
        levelBossStart = GameObject.Find("LevelFourthObject").GetComponent<Transform>();
        intro = true;
    }

    void FixedUpdate() {
        // Runs even during the intro: while a green object exists, goBackTimer is held at 100 and
        // countDown counts down to its removal. The first object lasts for the inspector countDown
        // value, and later ones for countDownTime.
        if (GameObject.Find("GreenObject(Clone)")) {
            greenObjectIsThere = true;
            goBackTimer = 100;
            if (countDown > 0) {
                countDown--;
            }
            if (countDown <= 0) {
                Destroy(GameObject.Find("GreenObject(Clone)"));
                countDown = countDownTime;
            }
        }

        //Start Boss
        if (cameraT.position.x >= levelBossStart.position.x - 1) {
            if (battleStartTimer > 0) {
                battleStartTimer--;
            }
            if (battleStartTimer <= 0) {
                battleStartTimer = 0;
                intro = false;
            }
        }

        healthBar.value = health;
        if (!intro) {
            //Boss Destroyed
            if (health <= 0) {
                // Each death step spawns two explosions at random offsets (x −1 to 2, y −1 to 1.5)
                // and fades alpha 3% of the way to zero. After 60 steps the time scale returns to
                // 1 and the boss and colored objects are destroyed; the phase logic below keeps
                // running meanwhile.
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1f, 2f), transform.position.y + Random.Range(-1f, 1.5f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1f, 2f), transform.position.y + Random.Range(-1f, 1.5f)), Quaternion.identity);
                mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0), 0.03f);
                Time.timeScale = 0.3f;
                regTime--;
                if (regTime <= 0) {
                    Time.timeScale = 1;
                    Destroy(GameObject.Find("BlueObject(Clone)"));
                    Destroy(GameObject.Find("GreenObject(Clone)"));
                    Destroy(GameObject.Find("PurpleObject(Clone)"));
                    Destroy(gameObject);
                }
            }

            if (!greenObjectIsThere) {
                if (goBackTimer > 0) {
                    //Boss Is Follower
                    transform.position = Vector2.Lerp(transform.position, player.transform.position, .01f);
                    // Entering with shoot at 50, a 100-step follower phase fires on its 50th and
                    // 100th steps; shoot starts at 0, so the first phase fires at once.
                    if (shoot > 0) {
                        shoot--;
                    }
                    if (shoot <= 0) {
                        if (facingLeft) {
                            Instantiate(bossBallLeft, fireSpot.transform.position, Quaternion.identity);
                        }
                        if (!facingLeft) {
                            Instantiate(bossBallRight, fireSpot.transform.position, Quaternion.identity);
                        }
                    }
                    if (shoot <= 0) {
                        shoot = 50;
                    }
                    goBackTimer--;
                }
                // Spawns the green object 0.8 left of the spot while the boss heads 0.6 right of
                // it; setting greenObjectIsThere here stops a second spawn before the next step's
                // Find sees the clone.
                if (goBackTimer <= 0) {
                    //Boss Goes To Object Spot
                    Instantiate(greenObject, new Vector2(greenObjectSpot.position.x - 0.8f, greenObjectSpot.position.y), Quaternion.identity);
                    greenObjectIsThere = true;
                    goBackTimer = 100;
                }
            }
            if (greenObjectIsThere) {

                transform.position = Vector2.Lerp(transform.position, new Vector2(greenObjectSpot.position.x + 0.6f, greenObjectSpot.position.y), .013f);
                // Holding shoot at 50 delays the first ball of the next follower phase by 50
                // steps.
                shoot = 50;
                if (!GameObject.Find("GreenObject(Clone)")) {
                    greenObjectIsThere = false;
                }
            }



            // gotHit counts 3, 2, 1, and on reaching 0 spriteMaterial returns and the counter
            // resets; another hit during the flash doesn't restart it.
            if (hit && gameObject.tag == "GreenBoss") {
                mySR.color = Color.white;
                mySR.material = material;
                if (gotHit > 0) {
                    gotHit--;
                }
                if (gotHit <= 0) {
                    mySR.color = Color.white;
                    mySR.material = spriteMaterial;
                    hit = false;
                    gotHit = 3;
                }
            }

            // Faces the player by x; equal x keeps the current facing.
            if (player.transform.position.x > transform.position.x && facingLeft) {
                Flip();
            }
            if (player.transform.position.x < transform.position.x && !facingLeft) {
                Flip();
            }
        }

    }

    void Flip() {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    /// <summary>
    /// Every tag is ignored during the intro. Damage is Lazer 3, PowerLazer 4, RegSonicBoom 5,
    /// PowerSonicBoom 6, PowerBlast 10 and TornadoBlast 25, and health may go below zero, which the
    /// death check treats like zero.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Lazer" && !intro) {
            hit = true;
            health = health - 3;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerLazer" && !intro) {
            hit = true;
            health = health - 4;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "RegSonicBoom" && !intro) {
            hit = true;
            health = health - 5;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerSonicBoom" && !intro) {
            hit = true;
            health = health - 6;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerBlast" && !intro) {
            hit = true;
            health = health - 10;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "TornadoBlast" && !intro) {
            hit = true;
            health = health - 25;
            healthBar.value = health;
        }
    }
}
