/*
 * Runs a boss as a tick-counted state machine driven from FixedUpdate. An intro descends and
 * pauses, then stage two parks the boss at the middle point with its collider off. Stage three
 * flickers it and matches the camera's horizontal velocity. Stage one then repeatedly moves it to
 * one of three random points, opening its mouth and firing while open. A separate 700-tick timer
 * started by stage one forces the cycle back to stage two. Trigger hits subtract health, and a
 * slider mirrors health, with maxValue fixed to the health set before Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class EpicHeadLeft : MonoBehaviour
{
    /// <summary>
    /// Sprite colour at Start; every stage and the hit flash restore to it.
    /// </summary>
    private Color origColor;
    public Material material;
    public Material spriteMaterial;

    Rigidbody2D myRB;
    GameObject cameraGO;
    GameObject player;

    SpriteRenderer mySR;
    Animator myAnim;

    public GameObject explosionNew;
    public GameObject explosion;
    public Slider healthBar;

    public int health;

    bool hit = false;

    /// <summary>
    /// countDown paces each stage-one stop; the three countDownTime values are the lengths drawn
    /// from at random for the next stop.
    /// </summary>
    public int countDown;
    public int countDownTimeOne;
    public int countDownTimeTwo;
    public int countDownTimeThree;

    bool startTimerTwo;

    bool stageOne;
    bool stageOneTimer;
    public bool stageTwo;
    bool stageThree;

    bool goBite;

    public int lightEffectTimer;
    public int mouthJitterTimer;

    public float stageOneSpeed;

    public Transform topLeft;
    public Transform middleLeft;
    public Transform bottomLeft;

    bool topFour;
    bool topFive;
    bool topSix;

    int gotHit = 2;

    bool intro = true;

    bool canBeHit;
    int shootTime;
    public GameObject bossNewBlast;
    public Transform shootSpot;
    bool nowShooting;

    /// <summary>
    /// Stage durations in physics steps: stage two lasts 400, stage one's cycle is forced to end
    /// after 700, and stage three lasts 300; each is reset to these values on use.
    /// </summary>
    public int stageThreeCounter = 400;
    public int stageTwoCounter = 700;
    public int backToStageOne = 300;

    bool facingLeft = true;

    /// <summary>
    /// The boss descends for 150 steps, then holds still until step 250, when the fight starts in
    /// stage two.
    /// </summary>
    int introTimer = 150;
    int startBattleTimer = 250;

    void Awake()
    {
    }
    void Start()
    {
        mySR = this.GetComponent<SpriteRenderer>();
        myRB = this.GetComponent<Rigidbody2D>();
        myAnim = this.GetComponent<Animator>();
        cameraGO = GameObject.Find("Main Camera");
        player = GameObject.Find("BlueHeadPlayer");
        origColor = mySR.color;
        // The slider's range is fixed to the starting health, so the bar reads full at spawn.
        healthBar.maxValue = health;


    }

    void FixedUpdate()
    {
        healthBar.value = health;

        if (intro)
        {
            // The collider stays off during the intro, so hits cannot land while the boss enters.
            this.GetComponent<CircleCollider2D>().enabled = false;
            // Velocity is reapplied each step and then zeroed once introTimer runs out, so the
            // boss moves down for 150 steps only.
            myRB.velocity = new Vector2(0, -100 * Time.deltaTime);
            if (introTimer > 0)
            {
                introTimer--;
            }
            if (introTimer <= 0)
            {
                myRB.velocity = Vector2.zero;
                introTimer = 0;
            }

            if (startBattleTimer > 0)
            {
                startBattleTimer--;
            }
            if (startBattleTimer <= 0)
            {
                stageTwo = true;
                intro = false;
            }
        }

        if (health <= 0)
        {
            // Each physics step with health at or below zero spawns two explosions offset up to
            // 1.5 units in x and y and moves alpha 3% closer to zero, with removal scheduled 3
            // seconds out.
            Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
            Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
            mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0), .03f);

            Destroy(gameObject, 3f);
        }

        if (intro == false)
        {
            // Started by stage one; once 700 steps pass it forces stage two and clears every
            // stage-one flag, so the spot cycle cannot continue in parallel.
            if (startTimerTwo == true)
            {
                canBeHit = true;

                if (stageTwoCounter > 0)
                {
                    stageTwoCounter--;
                }
                if (stageTwoCounter <= 0)
                {
                    stageTwo = true;
                    stageOne = false;
                    stageOneTimer = false;
                    topFour = false;
                    topFive = false;
                    topSix = false;
                    startTimerTwo = false;
                    stageTwoCounter = 700;
                }
            }

            // Runs for one step only: it arms the collider, the 700-step timer and shooting, then
            // picks one of three spots and clears itself.
            if (stageOne == true)
            {
                this.GetComponent<CircleCollider2D>().enabled = true;
                startTimerTwo = true;
                canBeHit = true;
                nowShooting = true;
                mySR.color = origColor;
                int randomSpot = Random.Range(0, 3);
                if (randomSpot == 0)
                {
                    topFour = true;
                    stageOne = false;
                }
                if (randomSpot == 1)
                {
                    topFive = true;
                    stageOne = false;
                }
                if (randomSpot == 2)
                {
                    topSix = true;
                    stageOne = false;
                }
            }

            if (topFour == true)
            {
                // Lerp with a fixed factor closes that fraction of the remaining gap each step;
                // with stageOneSpeed 0.1 the boss covers 10% per step and eases in.
                transform.position = Vector2.Lerp(transform.position, topLeft.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }

            if (topFive == true)
            {
                transform.position = Vector2.Lerp(transform.position, middleLeft.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }

            if (topSix == true)
            {
                transform.position = Vector2.Lerp(transform.position, bottomLeft.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }

            // The mouth is set open every step, then closed once countDown is 35 or less, so it is
            // open only in the early part of each stop. At zero, stage one is re-armed for a new
            // spot and a fresh random length.
            if (stageOneTimer == true)
            {
                myAnim.SetBool("Open", true);
                if (countDown > 0)
                {
                    countDown--;
                }
                if (countDown <= 35)
                {
                    myAnim.SetBool("Open", false);
                }
                if (countDown <= 0)
                {

                    topFour = false;
                    topFive = false;
                    topSix = false;
                    stageOne = true;
                    stageOneTimer = false;
                    int rand = Random.Range(0, 3);
                    if (rand == 0)
                    {
                        countDown = countDownTimeOne;
                    }
                    if (rand == 1)
                    {
                        countDown = countDownTimeTwo;
                    }
                    if (rand == 2)
                    {
                        countDown = countDownTimeThree;
                    }

                }
            }

            // Kept separate from the next block so the step that ends stage two goes straight to
            // stage three without running stage-two behaviour again.
            if (stageTwo == true)
            {
                if (stageThreeCounter > 0)
                {
                    stageThreeCounter--;
                }
                if (stageThreeCounter <= 0)
                {
                    stageTwo = false;
                    stageThree = true;
                    goBite = true;
                    stageThreeCounter = 400;
                }
            }

            if (stageTwo == true)
            {
                mySR.color = origColor;
                canBeHit = true;
                transform.position = Vector2.Lerp(transform.position, middleLeft.transform.position, stageOneSpeed);
                // countDown is preset so the first stop after stage three uses countDownTimeTwo.
                countDown = countDownTimeTwo;
                nowShooting = false;
                this.GetComponent<CircleCollider2D>().enabled = false;
                // From 10, the mouth reads closed for four steps and open for five. On the step
                // that reaches 5 both branches run, leaving it open, and it resets to 10 at 0.
                if (mouthJitterTimer > 5)
                {
                    mouthJitterTimer--;
                    myAnim.SetBool("Open", false);
                }
                if (mouthJitterTimer <= 5)
                {
                    mouthJitterTimer--;
                    myAnim.SetBool("Open", true);
                }
                if (mouthJitterTimer <= 0)
                {
                    mouthJitterTimer = 10;
                }
            }

            if (stageThree == true)
            {
                myAnim.SetBool("Open", true);
                // Copies the camera's horizontal velocity so the boss keeps pace with the view;
                // vertical velocity is zero.
                myRB.velocity = new Vector2(cameraGO.GetComponent<Rigidbody2D>().velocity.x, 0);
                this.GetComponent<CircleCollider2D>().enabled = false;
                canBeHit = false;
                nowShooting = false;
                shootTime = 0;

                if (goBite == true)
                {
                    stageOneTimer = false;
                    // From 8, alpha is 0.2 for three steps and 0.5 for four before resetting. The
                    // step that reaches 4 runs both branches and ends at 0.5.
                    if (lightEffectTimer > 4)
                    {
                        mySR.color = new Color(origColor.r, origColor.g, origColor.b, 0.2f);
                        lightEffectTimer--;
                    }
                    if (lightEffectTimer <= 4)
                    {
                        mySR.color = new Color(origColor.r, origColor.g, origColor.b, 0.5f);
                        lightEffectTimer--;
                    }
                    if (lightEffectTimer <= 0)
                    {
                        lightEffectTimer = 8;
                    }
                }

                if (backToStageOne > 0)
                {
                    backToStageOne--;
                }
                if (backToStageOne <= 0)
                {
                    goBite = false;
                    stageThree = false;
                    stageOne = true;
                    backToStageOne = 300;
                }

            }
        }
        // Fires only while shooting is enabled and the mouth is open. shootTime starts at 0, so
        // the first blast is immediate and later ones come every 50 steps.
        if (nowShooting && myAnim.GetBool("Open") == true)
        {
            if (shootTime > 0)
            {
                shootTime--;

            }

            if (shootTime <= 0)
            {
                Instantiate(bossNewBlast, shootSpot.position, Quaternion.identity);

                shootTime = 50;

            }
        }
        // The white flash lasts two physics steps, then colour, material and the counter are
        // restored.
        if (hit == true)
        {
            mySR.color = Color.white;
            mySR.material = material;

            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                mySR.color = origColor;
                mySR.material = spriteMaterial;
                gotHit = 2;
                hit = false;
            }
        }

        // Flips whenever the player is on the side the boss is not facing; facingLeft records the
        // current orientation.
        if (player.transform.position.x > this.transform.position.x && facingLeft == true)
        {
            Flip();
        }

        if (player.transform.position.x < this.transform.position.x && facingLeft == false)
        {
            Flip();
        }
    }

    void Flip()
    {
        facingLeft = !facingLeft;
        // Negating scale.x mirrors the sprite and its child transforms, such as shootSpot.
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    /// <summary>
    /// Damage per tag is 3, 4, 5, 6, 10 or 25. There is no lower bound, so health can go negative,
    /// and the slider clamps the shown value to its range.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            hit = true;
            health = health - 3;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            hit = true;
            health = health - 4;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            hit = true;
            health = health - 5;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            hit = true;
            health = health - 6;
            healthBar.value = health;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            hit = true;
            health = health - 10;
            healthBar.value = health;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            hit = true;
            health = health - 25;
            healthBar.value = health;
        }

    }

}
