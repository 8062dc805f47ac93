/*
 * Drives a boss that moves through an intro and three repeating attack stages, using counters that
 * tick once per FixedUpdate. During the intro the collider is off and the boss drifts down, then
 * stops. In stage one it glides to one of three anchor points at random, opens its mouth and
 * fires, and picks a new anchor each time countDown runs out. A 700-step counter moves it to stage
 * two, where it holds the middle anchor with a flickering mouth. After 400 steps it enters stage
 * three, where it can't be damaged, tracks the camera and blinks. After 300 steps it returns to
 * stage one. OnTriggerEnter2D lowers health by projectile tag and sets a short hit flash, and
 * health at zero starts the explosion and fade.
 */
using UnityEngine;
using UnityEngine.UI;
public class EpicHeadRight : MonoBehaviour
{
    private Color origColor;
    public Material material;
    public Material spriteMaterial;
    private Rigidbody2D myRB;
    private GameObject cameraGO;
    private GameObject player;
    private SpriteRenderer mySR;
    private Animator myAnim;

    public GameObject explosionNew;
    public GameObject explosion;

    public Slider healthBar;
    public int health;
    private bool intro = true;
    /// <summary>
    /// Number of fixed steps the hit flash lasts; it is reset to 2 after each flash.
    /// </summary>
    private int gotHit = 2;
    private bool hit;

    /// <summary>
    /// Steps left at the current anchor. The mouth closes once this drops below 35, and it is
    /// refilled from one of the three countDownTime values.
    /// </summary>
    public int countDown;
    public int countDownTimeOne;
    public int countDownTimeTwo;
    public int countDownTimeThree;
    /// <summary>
    /// Both stage counters are reset to these same constants when they fire, so each later cycle
    /// lasts 400 and 700 steps.
    /// </summary>
    public int stageThreeCounter = 400;
    public int stageTwoCounter = 700;
    private bool startTimerTwo;

    private bool stageOne;
    private bool stageOneTimer;
    public bool stageTwo;
    private bool stageThree;

    private bool goBite;

    public int lightEffectTimer;
    public int mouthJitterTimer;

    public float stageOneSpeed;

    public Transform topRight;
    public Transform middleRight;
    public Transform bottomRight;

    private bool topOne;
    private bool topTwo;
    private bool topThree;

    public int backToStageOne = 300;

    private bool facingLeft = true;

    /// <summary>
    /// The boss moves for 150 steps, and the battle starts at 250 steps, so it rests for 100 steps
    /// before stage one.
    /// </summary>
    private int introTimer = 150;
    private int startBattleTimer = 250;

    private bool canBeHit;

    /// <summary>
    /// Starts at 0, so the first step with an open mouth fires at once.
    /// </summary>
    private int shootTime;

    public GameObject bossNewBlast;
    public Transform shootSpot;

    private bool nowShooting;

    private void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
        myRB = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        cameraGO = GameObject.Find("Main Camera");
        player = GameObject.Find("BlueHeadPlayer");
        origColor = mySR.color;
        healthBar.maxValue = health;

    }

    private void FixedUpdate()
    {
        healthBar.value = health;
        if (intro == true)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so at the default 0.02 s this
            // is 100 × 0.02 = 2 units per second downward.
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
                startTimerTwo = true;
                stageOne = true;
                intro = false;
            }
        }
        // This check is outside the stage logic. Every fixed step at zero health it spawns two
        // explosions within ±1.5 units and moves alpha 3% closer to zero.
        if (health <= 0)
        {
            Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
            Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
            mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0), 0.03f);
            Destroy(gameObject, 3f);
        }
        if (intro == false)
        {
            // Counts stage-one time. At zero it clears every anchor flag so no Lerp keeps pulling,
            // and it hands control to stage two.
            if (startTimerTwo == true)
            {
                canBeHit = true;
                if (stageTwoCounter > 0)
                {
                    stageTwoCounter--;
                }
                if (stageTwoCounter <= 0)
                {
                    stageOne = false;
                    stageTwo = true;
                    stageOneTimer = false;
                    topOne = false;
                    topTwo = false;
                    topThree = false;
                    startTimerTwo = false;
                    stageTwoCounter = 700;
                }
            }
            // Runs for one step only: it picks an anchor (Random.Range over ints gives 0–2) and
            // clears itself. It runs again when countDown expires or stage three ends.
            if (stageOne == true)
            {
                GetComponent<CircleCollider2D>().enabled = true;
                startTimerTwo = true;
                canBeHit = true;
                nowShooting = true;
                mySR.color = origColor;
                int rand = Random.Range(0, 3);
                switch (rand)
                {
                    case 0:
                        topOne = true;
                        stageOne = false;
                        break;
                    case 1:
                        topTwo = true;
                        stageOne = false;
                        break;
                    case 2:
                        topThree = true;
                        stageOne = false;
                        break;
                }
            }
            if (topOne == true)
            {
                // Moves a fixed fraction stageOneSpeed of the remaining distance each step, so the
                // boss eases in and never quite snaps to the point.
                transform.position = Vector2.Lerp(transform.position, topRight.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }
            if (topTwo == true)
            {
                transform.position = Vector2.Lerp(transform.position, middleRight.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }
            if (topThree == true)
            {
                transform.position = Vector2.Lerp(transform.position, bottomRight.transform.position, stageOneSpeed);
                stageOneTimer = true;
            }
            // The mouth is set open, then closed again in the same step below 35. With countDown
            // 100 it ends 65 steps open and 35 closed.
            if (stageOneTimer == true)
            {
                myAnim.SetBool("Open", true);
                if (countDown > 0)
                {
                    countDown--;
                }
                if (countDown < 35)
                {
                    myAnim.SetBool("Open", false);
                }
                // Setting stageOne makes the next step pick a fresh anchor, and the dwell time is
                // drawn at random from the three values.
                if (countDown <= 0)
                {
                    topOne = false;
                    topTwo = false;
                    topThree = false;
                    stageOne = true;
                    stageOneTimer = false;
                    int rand = Random.Range(0, 3);
                    switch (rand)
                    {
                        case 0:
                            countDown = countDownTimeOne;
                            break;
                        case 1:
                            countDown = countDownTimeTwo;
                            break;
                        case 2:
                            countDown = countDownTimeThree;
                            break;
                    }
                }
            }
            // On the step this switches to stage three, the next block is skipped because stageTwo
            // is already false.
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
                transform.position = Vector2.Lerp(transform.position, middleRight.transform.position, stageOneSpeed);
                // countDown is pinned here, so the first anchor after stage three uses
                // countDownTimeTwo.
                countDown = countDownTimeTwo;
                nowShooting = false;
                GetComponent<CircleCollider2D>().enabled = false;
                // The step that takes the timer from 6 to 5 runs both branches. From a reset of
                // 10, the mouth ends 4 steps closed and then 5 open.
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
                // Copies the camera's horizontal velocity so the boss keeps its place on screen.
                myRB.velocity = new Vector2(cameraGO.GetComponent<Rigidbody2D>().velocity.x, 0);
                GetComponent<CircleCollider2D>().enabled = false;
                canBeHit = false;
                nowShooting = false;
                shootTime = 0;
                if (goBite == true)
                {
                    stageOneTimer = false;
                    // Same double-branch pattern as the mouth jitter. From a reset of 8, the boss
                    // shows 3 steps at alpha 0.2 and then 4 at alpha 0.5.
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
                // Stage one sets startTimerTwo again, so the 700-step count to stage two restarts
                // from its reset value.
                if (backToStageOne <= 0)
                {
                    goBite = false;
                    stageThree = false;
                    stageOne = true;
                    backToStageOne = 300;
                }
            }
            // Reads the Open value set earlier in this same step, so blasts come only during the
            // open part of each dwell, one every 50 steps.
            if (nowShooting == true)
            {
                if (myAnim.GetBool("Open") == true)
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
            }
            // Runs after the stage blocks, so the white flash overrides their origColor for those
            // 2 steps before the colour and material are restored.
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
        }

        // The facing check runs in every phase, including the intro and death. facingLeft makes it
        // flip once per crossing, not every step.
        if (player.transform.position.x > transform.position.x && facingLeft == true)
        {
            Flip();
        }
        if (player.transform.position.x < transform.position.x && facingLeft == false)
        {
            Flip();
        }
    }
    private void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    /// <summary>
    /// Ignored while canBeHit is false, which is during the intro and stage three. Each tag is
    /// checked on its own, and damage can take health below zero.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (canBeHit == true)
        {
            if (target.gameObject.tag == "Lazer")
            {
                hit = true;
                health -= 3;
                healthBar.value = health;
            }
            if (target.gameObject.tag == "PowerLazer")
            {
                hit = true;
                health -= 4;
                healthBar.value = health;
            }
            if (target.gameObject.tag == "RegSonicBoom")
            {
                hit = true;
                health -= 5;
                healthBar.value = health;
            }
            if (target.gameObject.tag == "PowerSonicBoom")
            {
                hit = true;
                health -= 6;
                healthBar.value = health;
            }
            if (target.gameObject.tag == "PowerBlast")
            {
                hit = true;
                health -= 10;
                healthBar.value = health;
            }
            if (target.gameObject.tag == "TornadoBlast")
            {
                hit = true;
                health -= 25;
                healthBar.value = health;
            }
        }
    }
}
