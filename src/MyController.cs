/*
 * Drives the player: a scripted intro run to the right, free movement on both axes, firing in the
 * facing direction, and damage shown on five health icons. Update only queues a Fire1 press that
 * fell in a frame with no physics step. FixedUpdate reads that queue and the live press, moves the
 * body, spawns shots and slashes, and flips the sprite. Trigger callbacks lower health, strip
 * power and set invincible, and a repeating Invulnerability call clears it about once a second.
 * Inspector-assigned boss objects decide at Start whether the slash and the shield are unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;


public class MyController : MonoBehaviour {

    public float moveSpeed;
    private Rigidbody2D myRB;
    public Transform laserSpot;
    public GameObject redLaser;
    public GameObject powerLaser;
    public GameObject redLaserLeft;
    public GameObject powerLaserLeft;
    public GameObject redHeadSpot;

    /// <summary>
    /// Toggled by Flip together with the sign of the x scale; it chooses between the left and right
    /// laser and slash prefabs.
    /// </summary>
    public bool facingLeft;
    private bool canShoot;
    private bool orangeSource;
    private bool greenSource;
    public bool playerHasMedalion;
    private GameManagerLevelOne gameManager;
    private GameManagerLevelTwo gameManagerTwo;
    public Transform endIntro;
    public bool intro;
    private SpriteRenderer newSprite;
    public GameObject playerBossSlash;
    public GameObject playerBossSlashRight;
    public GameObject playerBossSlashPower;
    public GameObject playerBossSlashRightPower;
    public GameObject bossIcon;
    public GameObject bossTwoObject;
    public GameObject bossThreeObject;
    /// <summary>
    /// Cleared on any physics step that fires and set again on any step that doesn't, so Flip is
    /// blocked only on firing steps.
    /// </summary>
    public bool canTurn;
    public bool caught;
    public bool firstAttack, secondAttack;
    public bool bossDead;

    /// <summary>
    /// Set by a damaging hit and forced on during the intro; the damage paths check it, and
    /// Invulnerability clears it along with the half-transparent look.
    /// </summary>
    public bool invincible;
    public int health;
    private SpriteRenderer playerSprite;
    public GameObject hitSpark;

    // Fire1 went down in a frame with no physics step; the next step fires it.
    private bool shoot;
    // A step has fired this frame's press, so further steps and Update in that frame leave it.
    private bool shotThisFrame;
    private bool powerShot;

    private GameObject healthImageOne;
    private GameObject healthImageTwo;
    private GameObject healthImageThree;
    private GameObject healthImageFour;
    private GameObject healthImageFive;

    public GameObject hasMedalionObject;
    private Transform medalSpot;
    private SpriteRenderer medal;
    public Sprite medalSprite;
    public bool power;

    public bool playerHasShield;
    public SpriteRenderer playerHasShieldSpriteRenderer;
    public Sprite shieldIcon;

    public bool playerBeatFirstBoss;
    public SpriteRenderer playerBeatFirstBossSpriteRenderer;
    public Sprite slashIcon;

    public SpriteRenderer shieldSR;
    public GameObject playerShield;
    public bool cHECK;

    public bool cHECKother;



    public float sonicCounter;
    private bool shieldIsThere;
    private float shieldCounter;
    public GameObject shieldImage;
    public GameObject levelThreeObject;

    void Start() {
        intro = true;
        myRB = GetComponent<Rigidbody2D>();
        canTurn = true;
        // The attack chosen in the menu: "Normal" 2 is the first attack, 1 the second.
        firstAttack = PlayerPrefs.GetInt("Normal") == 2;
        secondAttack = PlayerPrefs.GetInt("Normal") == 1;


        // The five health points match the five HealthImage objects, which are removed from Five
        // down to One as hits land.
        health = 5;
        healthImageOne = GameObject.Find("HealthImageOne");
        healthImageTwo = GameObject.Find("HealthImageTwo");
        healthImageThree = GameObject.Find("HealthImageThree");
        healthImageFour = GameObject.Find("HealthImageFour");
        healthImageFive = GameObject.Find("HealthImageFive");

        // Both components are read from the same GameManager object; GetComponent yields null for
        // whichever one it lacks.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();
        gameManagerTwo = GameObject.Find("GameManager").GetComponent<GameManagerLevelTwo>();

        playerSprite = GetComponent<SpriteRenderer>();

        medalSpot = GameObject.Find("PlayerHasMedalion").transform;
        // Invulnerability runs every second from one second on, so invincibility after a hit lasts
        // until the next tick, anywhere up to one second.
        InvokeRepeating("Invulnerability", 1, 1);
        medal = GameObject.Find("PlayerHasMedalion").GetComponent<SpriteRenderer>();
        playerBeatFirstBossSpriteRenderer = GameObject.Find("PlayerBeatFirstBoss").GetComponent<SpriteRenderer>();

        // An assigned bossTwoObject counts as the first boss beaten, which unlocks the slash that
        // FixedUpdate spawns with shots.
        if (bossTwoObject) {
            playerBeatFirstBoss = true;
            cHECKother = true;
        }

        playerHasShieldSpriteRenderer = GameObject.Find("PlayerHasShield").GetComponent<SpriteRenderer>();
        // An assigned bossThreeObject spawns the shield at the player; the Find depends on that
        // instance being named WPlayerShield(Clone).
        if (bossThreeObject) {
            playerHasShield = true;
            Instantiate(playerShield, transform.position, Quaternion.identity);
            shieldSR = GameObject.Find("WPlayerShield(Clone)").GetComponent<SpriteRenderer>();
            cHECK = true;
        } else {
            cHECK = false;
        }
    }

    // Button-down holds for a whole rendered frame, which may run no physics step or several.
    void Update() {
        // FixedUpdate steps run before Update within a frame, so a press already fired by a step
        // this frame is not queued again; shotThisFrame is then reset for the next frame.
        shoot |= !shotThisFrame && CrossPlatformInputManager.GetButtonDown("Fire1");
        shotThisFrame = false;
    }

    void FixedUpdate() {
        //Destroy Player
        if (health <= 0) {
            // Slows the whole game to 30% and destroys the player half a second of scaled time
            // later; this repeats each step until then, and nothing here sets the time scale back.
            Time.timeScale = 0.3f;
            Destroy(gameObject, .5f);
        }
        // The level's boss is gone: back to the menu, where the Stage key just saved opens the next level.
        if (bossDead) {
            Application.LoadLevel("main_menu");
        }
        // While intro holds, input is ignored: the body runs right at 5 units per second with
        // invincibility forced on each step, so the repeating Invulnerability tick can't end it.
        if (intro) {
            //Animate
            myRB.velocity = new Vector2(5f, 0);
            invincible = true;
            // Reaching endIntro's x ends the intro, and the direct Invulnerability call drops the
            // forced invincibility and restores full opacity at once.
            if (transform.position.x >= endIntro.position.x) {
                intro = false;
                Invulnerability();
            }
        }
        // One-shot flag from the medallion pickup: it shows the medal icon, grants power and
        // clears itself, so this runs once per pickup.
        if (playerHasMedalion) {
            medal.sprite = medalSprite;
            power = true;
            playerHasMedalion = false;
        }
        if (playerBeatFirstBoss) {
            playerBeatFirstBossSpriteRenderer.sprite = slashIcon;
        }
        if (playerHasShield) {
            playerHasShieldSpriteRenderer.sprite = shieldIcon;
        }
        canShoot = true;
        orangeSource = true;
        if (!intro) {
            float moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
            float moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
            // Fires on a press queued by Update, or on a press in this frame not yet fired by an
            // earlier step; marking shotThisFrame stops later steps of the same frame and the next
            // Update from firing it again.
            bool shooting = shoot || !shotThisFrame && CrossPlatformInputManager.GetButtonDown("Fire1");
            shotThisFrame |= shooting;
            // Velocity is set outright from the axes each step, so the player stops as soon as
            // input returns to zero; the two assignments amount to (h × moveSpeed, v × moveSpeed).
            myRB.velocity = new Vector2(moveHorizontal * moveSpeed, myRB.velocity.y);
            myRB.velocity = new Vector2(myRB.velocity.x, moveVertical * moveSpeed);

            //Fire
            if (shooting && facingLeft) {
                if (!power) {
                    Instantiate(redLaserLeft, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    // With the slash unlocked: counter 0 gives a slash and sets 1; the next shot
                    // only drops it to 0; the third shot slashes again.
                    if (playerBeatFirstBoss && sonicCounter <= 0) {
                        Instantiate(playerBossSlash, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                        sonicCounter = 1;
                    }else if (playerBeatFirstBoss && sonicCounter > 0) {
                        sonicCounter--;
                    }
                    // An assigned prefab reference is non-null, so any firing step blocks Flip for
                    // that step; the final else lets the player turn again on the next step
                    // without a shot.
                    if (redLaserLeft) {
                        // can't turn around while firing
                        canTurn = false;
                    }

                } else if (power) {
                    Instantiate(powerLaserLeft, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    if (playerBeatFirstBoss && sonicCounter <= 0) {
                        Instantiate(playerBossSlashPower, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                        sonicCounter = 1;
                    }else if (playerBeatFirstBoss && sonicCounter > 0) {
                        sonicCounter--;
                    }
                    if (powerLaserLeft) {
                        // can't turn around while firing
                        canTurn = false;
                    }
                }
            } else if (shooting && !facingLeft) {

                if (!power) {
                    Instantiate(redLaser, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 180)));
                    if (playerBeatFirstBoss && sonicCounter <= 0) {
                        Instantiate(playerBossSlashRight, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                        sonicCounter = 1;
                    }else if (playerBeatFirstBoss && sonicCounter > 0) {
                        sonicCounter--;
                    }
                    if (redLaser) {
                        // can't turn around while firing
                        canTurn = false;
                    }

                } else if (power) {
                    Instantiate(powerLaser, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 180)));
                    if (playerBeatFirstBoss && sonicCounter <= 0) {
                        Instantiate(playerBossSlashRightPower, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                        sonicCounter = 1;
                    }else if (playerBeatFirstBoss && sonicCounter > 0) {
                        sonicCounter--;
                    }
                    if (powerLaser) {
                        // can't turn around while firing
                        canTurn = false;
                    }
                }
            } else {
                canTurn = true;
            }


            // Shield
            if (levelThreeObject) {
                if (GameObject.Find("WPlayerShield(Clone)")) {
                    shieldIsThere = true;
                } else if (!GameObject.Find("WPlayerShield(Clone)")) {
                    shieldIsThere = false;
                }
                if (!shieldIsThere) {
                    shieldCounter--;
                    if (shieldCounter <= 0) {
                        Instantiate(shieldImage, transform.position, Quaternion.identity);
                        shieldCounter = 200;
                    }
                }
            }
            

            //Player Flip
            if (moveHorizontal > 0 && facingLeft && canTurn) {
                Flip();
            } else if (moveHorizontal < 0 && !facingLeft && canTurn) {
                Flip();
            }
        }
        // A queued press is consumed on every step, including intro steps that never read it, so a
        // press during the intro is dropped.
        shoot = false;
    }

    /// <summary>
    /// Mirrors the player by negating the x scale, which also mirrors child transforms, and keeps
    /// facingLeft in step with that sign.
    /// </summary>
    void Flip() {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void OnTriggerEnter2D(Collider2D target) {
        // && binds tighter than ||, so the intro check applies to Arrow only; Enemy and
        // BreakableEnvironment contacts during the intro are held off by the intro's forced
        // invincibility instead.
        if (target.gameObject.tag == "Enemy" || target.gameObject.tag == "BreakableEnvironment" || target.gameObject.tag == "Arrow" && !intro) {
            if (!invincible) {
                // A damaging hit drops power, costs one health point, spawns a hit spark, and
                // leaves the player invincible and half transparent until the next Invulnerability
                // tick.
                power = false;
                health--;
                // Removes the highest-numbered icon still present, since destroyed objects compare
                // equal to null; with all five present, Five goes first. Each branch needs the
                // lower icons intact, so a gap matches none, and the last icon is destroyed at
                // once rather than after 0.1 s.
                if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && healthImageFive) {
                    Destroy(healthImageFive, 0.1f);
                } else if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && !healthImageFive) {
                    Destroy(healthImageFour, 0.1f);
                } else if (healthImageOne && healthImageTwo && healthImageThree && !healthImageFour && !healthImageFive) {
                    Destroy(healthImageThree, 0.1f);
                } else if (healthImageOne && healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                    Destroy(healthImageTwo, 0.1f);
                } else if (healthImageOne && !healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                    Destroy(healthImageOne);
                }
                Instantiate(hitSpark, transform.position, Quaternion.identity);
                invincible = true;
                playerSprite.color = new Color(playerSprite.color.r, playerSprite.color.g, playerSprite.color.b, .5f);
            }
            // Sits outside the invincible check, so with hasMedalionObject assigned, any of these
            // contacts hides the medal icon even when no damage is taken.
            if (hasMedalionObject) {
                medal.sprite = null;
            }
        }

        // Sets both flags at once; the next FixedUpdate then shows the medal and clears
        // playerHasMedalion.
        if (target.gameObject.tag == "PowerMedalion") {
            playerHasMedalion = true;
            power = true;
            
        }
        // The boss projectile and the boss body repeat the damage path above without an intro
        // check and without hiding the medal; the intro's forced invincibility still blocks them.
        if (target.gameObject.tag == "BossSonicBoom" && !invincible) {
            health--;
            power = false;
            playerSprite.color = new Color(playerSprite.color.r, playerSprite.color.g, playerSprite.color.b, .5f);
            Instantiate(hitSpark, transform.position, Quaternion.identity);
            invincible = true;
            if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && healthImageFive) {
                Destroy(healthImageFive, 0.1f);
            } else if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && !healthImageFive) {
                Destroy(healthImageFour, 0.1f);
            } else if (healthImageOne && healthImageTwo && healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageThree, 0.1f);
            } else if (healthImageOne && healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageTwo, 0.1f);
            } else if (healthImageOne && !healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageOne);
            }
        }
        if (target.gameObject.tag == "Boss1" && !invincible) {
            health--;
            power = false;
            playerSprite.color = new Color(playerSprite.color.r, playerSprite.color.g, playerSprite.color.b, .5f);
            Instantiate(hitSpark, transform.position, Quaternion.identity);
            invincible = true;
            if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && healthImageFive) {
                Destroy(healthImageFive, 0.1f);
            } else if (healthImageOne && healthImageTwo && healthImageThree && healthImageFour && !healthImageFive) {
                Destroy(healthImageFour, 0.1f);
            } else if (healthImageOne && healthImageTwo && healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageThree, 0.1f);
            } else if (healthImageOne && healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageTwo, 0.1f);
            } else if (healthImageOne && !healthImageTwo && !healthImageThree && !healthImageFour && !healthImageFive) {
                Destroy(healthImageOne);
            }
        }
    }
    void OnTriggerStay2D(Collider2D target) {
    }

    void OnTriggerExit2D(Collider2D target) {
    }

    /// <summary>
    /// Ends invincibility and restores full alpha, and does nothing when the player is not
    /// invincible; it is called by InvokeRepeating each second and once when the intro ends.
    /// </summary>
    public void Invulnerability() {
        if (invincible) {
            playerSprite.color = new Color(playerSprite.color.r, playerSprite.color.g, playerSprite.color.b, 1f);
            invincible = false;
        }
    }
}
