/*
 * Runs a blue boss that stays in intro until the camera comes within 1 unit of LevelFourthObject
 * and 60 more physics steps pass. With no BlueObject clone present, the boss chases the player for
 * 100 steps, firing a ball in its facing direction every 50 steps, then spawns blueObject at
 * blueObjectSpot and eases over to it. While a clone exists, countDown ticks and destroys the
 * clone at zero, which restarts the chase. Tagged projectiles cut health and start a short flash,
 * and at zero health a slow-motion explosion sequence removes the clones and the boss.
 */
using UnityEngine.UI;
using UnityEngine;

public class BlueBoss : MonoBehaviour
{
    public Material material;
    public Material spriteMaterial;

    /// <summary>
    /// countDown counts physics steps while a clone exists and destroys the clone at zero.
    /// countDownTime is the reload value, so the first clone uses countDown's inspector value.
    /// </summary>
    public int countDownTime;
    public int countDown;

    /// <summary>
    /// maxValue is taken from the starting health in Start, and value is refreshed every step and
    /// on each laser hit.
    /// </summary>
    public Slider healthBar;
    public int health;
    /// <summary>
    /// Steps left in a hit flash, restored to 3 when the flash ends.
    /// </summary>
    int gotHit = 3;
    SpriteRenderer mySR;
    bool hit;
    bool facingLeft;

    bool intro;


    GameObject player;
    public GameObject blueObject;
    public Transform blueObjectSpot;

    /// <summary>
    /// Chase steps left before the next blueObject spawn. It is set to 100 on every step a clone
    /// exists, so each chase lasts 100 steps.
    /// </summary>
    public float goBackTimer;

    Transform cameraT;
    Transform levelBossStart;

    public bool blueObjectIsThere;

    public GameObject bossBallRight;
    public GameObject bossBallLeft;
    public GameObject fireSpot;
    /// <summary>
    /// Steps to the next boss ball. It starts at 0, so the first chase step fires at once, and it
    /// is held at 50 while a clone exists.
    /// </summary>
    private int shoot;

    public GameObject explosionNew;
    public GameObject explosion;

    /// <summary>
    /// Steps of the death sequence before the boss and the clones are removed.
    /// </summary>
    private int regTime = 60;

    /// <summary>
    /// Steps to wait after the camera reaches the start point before intro ends.
    /// </summary>
    private int battleStartTimer = 60;
    // Use this for initialization
    void Start()
    {
        mySR = gameObject.GetComponent<SpriteRenderer>();
        player = GameObject.Find("BlueHeadPlayer");
        facingLeft = true;
        blueObjectIsThere = false;
        healthBar.maxValue = health;
        cameraT = GameObject.Find("Main Camera").GetComponent<Transform>();
        levelBossStart = GameObject.Find("LevelFourthObject").GetComponent<Transform>();

        intro = true;
    }
    private void FixedUpdate()
    {
        // The clone is detected by its instantiated name. This block runs before the intro check,
        // so the clone's lifetime also ticks during intro.
        if (GameObject.Find("BlueObject(Clone)"))
        {
            blueObjectIsThere = true;
            goBackTimer = 100.0f;

            if (countDown > 0)
            {
                countDown--;
            }
            if (countDown <= 0)
            {
                Destroy(GameObject.Find("BlueObject(Clone)"));
                countDown = countDownTime;
            }
        }

        if (cameraT.position.x >= levelBossStart.position.x - 1f)
        {
            if (battleStartTimer > 0)
            {
                battleStartTimer--;
            }
            if (battleStartTimer <= 0)
            {
                battleStartTimer = 0;
                intro = false;
            }
        }

        healthBar.value = health;

        if (!intro)
        {
            // Repeated each step until regTime runs out: two explosions at random offsets (x from
            // -1 to 2, y from -1 to 1.5), a 3% alpha fade and a time scale of 0.3. With a 0.02 s
            // fixed step, the 60 steps span 1.2 s of game time, about 4 s real time. The time
            // scale is restored before anything is destroyed.
            if (health <= 0)
            {
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.0f, 2.0f), transform.position.y + Random.Range(-1.0f, 1.5f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.0f, 2.0f), transform.position.y + Random.Range(-1.0f, 1.5f)), Quaternion.identity);
                mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0f), 0.03f);

                Time.timeScale = 0.3f;

                regTime--;

                if (regTime <= 0)
                {
                    Time.timeScale = 1.0f;

                    Destroy(GameObject.Find("BlueObject(Clone)"));
                    Destroy(GameObject.Find("GreenObject(Clone)"));
                    Destroy(GameObject.Find("PurpleObject(Clone)"));
                    Destroy(gameObject);
                }

                
            }
            // Chase: eases 1% of the gap toward the player per step. shoot counts down; at zero a
            // ball fires from fireSpot and shoot rearms to 50, giving one ball every 50 steps.
            if (!blueObjectIsThere)
            {
                if (goBackTimer > 0f)
                {
                    transform.position = Vector2.Lerp(transform.position, player.transform.position, .01f);

                    if (shoot > 0)
                    {
                        shoot--;
                    }

                    if (shoot <= 0)
                    {
                        if (facingLeft)
                        {
                            Instantiate(bossBallLeft, fireSpot.transform.position, Quaternion.identity);
                        }

                        if (!facingLeft)
                        {
                            Instantiate(bossBallRight, fireSpot.transform.position, Quaternion.identity);
                        }
                    }

                    if (shoot <= 0)
                    {
                        shoot = 50;
                    }

                    goBackTimer--;
                }
                // At the end of the chase, spawns blueObject 0.7 left of and 0.4 above
                // blueObjectSpot and rearms the chase timer.
                if (goBackTimer <= 0f)
                {
                    Instantiate(blueObject, new Vector2(blueObjectSpot.position.x - .7f, blueObjectSpot.position.y + .4f), Quaternion.identity);
                    blueObjectIsThere = true;

                    goBackTimer = 100.0f;
                }
            }
            // Eases toward a point 0.6 right of and 0.1 above blueObjectSpot, and holds shoot at
            // 50 so the next chase waits a full interval before its first shot. Once no clone is
            // found, the chase resumes.
            if (blueObjectIsThere)
            {
                transform.position = Vector2.Lerp(transform.position, new Vector2(blueObjectSpot.position.x + .6f, blueObjectSpot.position.y + .1f), .013f);
                shoot = 50;

                if (!GameObject.Find("BlueObject(Clone)"))
                {
                    blueObjectIsThere = false;
                }
            }

            // Flashes only while the tag is BlueBoss: the flash material shows as gotHit goes 3,
            // 2, 1, and on the step it reaches 0 spriteMaterial returns.
            if (hit)
            {
                if (gameObject.tag == "BlueBoss")
                {
                    mySR.color = Color.white;
                    mySR.material = material;

                    if (gotHit > 0)
                    {
                        gotHit--;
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

            // Turns to face the player when the player is on the other side; an equal x changes
            // nothing.
            if (player.transform.position.x > transform.position.x && facingLeft)
            {
                Flip();
            }
            else if (player.transform.position.x < transform.position.x && !facingLeft)
            {
                Flip();
            }
        }
    }
    /// <summary>
    /// Mirrors the sprite by negating localScale.x, and facingLeft tracks the result, which picks
    /// the left or right ball prefab.
    /// </summary>
    void Flip()
    {
        //turn enemy around
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    /// <summary>
    /// Damage by tag, ignored during intro: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom
    /// 6, PowerBlast 10, TornadoBlast 25. Health can drop below zero, and each hit turns the flash
    /// on.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            if (!intro)
            {
                hit = true;

                health = health - 3;

                healthBar.value = health;
            }
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            if (!intro)
            {
                hit = true;

                health = health - 4;

                healthBar.value = health;
            }
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            if (!intro)
            {
                health = health - 5;
                hit = true;
            }
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            if (!intro)
            {
                health = health - 6;
                hit = true;
            }
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            if (!intro)
            {
                health = health - 10;
                hit = true;
            }
        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            if (!intro)
            {
                health = health - 25;
                hit = true;
            }
        }
    }
}
