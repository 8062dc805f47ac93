/*
 * Drives a bear boss. Start picks level seven or level ten behaviour from which marker object
 * exists. The boss waits in an intro until the camera passes a start marker, then moves toward the
 * RightBCorner marker, alternating walking with bursts of orb shots on a step countdown. Player
 * trigger contact counts timeToBite down, and below a threshold the boss bites, which halts the
 * walk-and-shoot stage and eases it toward CenterScreen. All timers count FixedUpdate steps, and
 * intro gates the stage logic, biting, hit flashing and trigger handling.
 */
using UnityEngine;

public class BearBossSeven : MonoBehaviour
{
    private Color origColor;
    /// <summary>
    /// Steps left in the current hit flash; it is restored to 2 when a flash ends, so each flash
    /// lasts two physics steps.
    /// </summary>
    public int gotHit = 2;
    /// <summary>
    /// The health on these components is read each step, and at zero or below the level's branch
    /// zeroes the velocity at the start of its step.
    /// </summary>
    public HurtBossLSeven hurtMESeven;
    public HurtBossLTen hurtMETen;

    /// <summary>
    /// Stays true until the camera reaches the level's start marker. While it is true, stage
    /// movement, biting, hit flashes and all Player trigger handling are skipped.
    /// </summary>
    public bool intro = true;

    /// <summary>
    /// Flash material shown while hit; spriteMaterial is the normal one put back afterwards.
    /// </summary>
    public Material material;
    public Material spriteMaterial;

    public Rigidbody2D myRB;
    Animator myAnim;
    GameObject cameraRB;

    SpriteRenderer mySR;

    public Transform shotSpot;
    public GameObject battleStart;
    public GameObject orbBall;

    /// <summary>
    /// Steps between orbs in a shooting window. After each orb, shotTimer restarts at sTime and
    /// fires again when it counts down to zero, so an sTime of 10 gives one orb every 10 steps.
    /// </summary>
    public int sTime;
    public int shotTimer;
    /// <summary>
    /// Counts down during Player contact and while biting, and is reset to 450 on contact once it
    /// is zero or less.
    /// </summary>
    public int timeToBite;
    /// <summary>
    /// Countdown for the shooting cycle. Shooting is on once it drops below 50, and it restarts at
    /// 250 in level seven or 325 in level ten after reaching zero.
    /// </summary>
    public int timeToShoot;

    public bool biting;
    public bool stageOne;
    public bool hit;
    public bool levelWithScreen;
    public bool levelSeven;
    /// <summary>
    /// Set in Start from marker presence; if both markers exist, both level branches run each step.
    /// </summary>
    public bool levelTen;

    private void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();
        // The camera is found by name; level ten also reads a Rigidbody2D from it.
        cameraRB = GameObject.Find("Main Camera");
        myAnim.SetBool("Walking", false);
        myAnim.SetBool("Biting", false);
        myAnim.SetBool("Shoot", false);

        // The level mode depends on which marker exists when Start runs, and GameObject.Find only
        // sees active objects.
        if (GameObject.Find("LevelSeven"))
        {
            origColor = mySR.color;

            levelSeven = true;
        }
        if (GameObject.Find("LevelTen"))
        {
            origColor = mySR.color;
            levelTen = true;
        }
    }
    private void FixedUpdate()
    {
        if (levelSeven)
        {
            if (hurtMESeven.health <= 0)
            {
                myRB.velocity = new Vector2(0f, 0f);
            }

            // battleStart is destroyed 0.5 s later. Until then this check keeps passing and sets
            // the same flags again; after that, the destroyed reference tests false.
            if (battleStart)
            {
                if (cameraRB.transform.position.x >= battleStart.transform.position.x)
                {
                    stageOne = true;
                    intro = false;

                    Destroy(battleStart, .5f);
                }
            }
            if (stageOne)
            {
                if (!intro)
                {
                    // Walks right at 4 units/s until reaching the corner x, standing still
                    // whenever the Shoot bool from the previous step is on. Between corner x and
                    // corner x + 1 neither branch changes velocity, so the walk carries on to
                    // corner + 1, where the next check stops it.
                    if (myRB.transform.position.x < GameObject.Find("RightBCorner").transform.position.x)
                    {
                        if (!myAnim.GetBool("Shoot"))
                        {
                            myRB.velocity = new Vector2(4f, 0f);
                            myAnim.SetBool("Walking", true);
                        }
                        if (myAnim.GetBool("Shoot"))
                        {
                            myRB.velocity = new Vector2(0, 0);
                        }
                    }
                    if (myRB.transform.position.x >= GameObject.Find("RightBCorner").transform.position.x + 1f)
                    {
                        myRB.velocity = new Vector2(0f, 0f);
                        myAnim.SetBool("Walking", false);
                    }

                    // The decrement clears Shoot, but once the count is below 50 the next block
                    // sets it again in the same step, so Shoot is on for the last 50 counts. From
                    // 250 that gives about 200 walking steps, then about 50 shooting steps with an
                    // orb every sTime steps; shotTimer carries over between windows.
                    if (timeToShoot > 0)
                    {
                        timeToShoot--;
                        myAnim.SetBool("Shoot", false);
                    }
                    if (timeToShoot < 50)
                    {
                        myAnim.SetBool("Shoot", true);
                        myAnim.SetBool("Walking", false);

                        if (shotTimer > 0)
                        {
                            shotTimer--;
                        }
                        if (shotTimer <= 0)
                        {
                            Instantiate(orbBall, shotSpot.position, Quaternion.identity);
                            shotTimer = sTime;
                        }
                    }
                    // Reaching zero ends the burst and restarts the cycle; the zero step itself
                    // still ran the shooting block above.
                    if (timeToShoot <= 0)
                    {
                        myAnim.SetBool("Shoot", false);
                        myAnim.SetBool("Walking", true);
                        timeToShoot = 250;
                    }
                }
            }
            if (biting)
            {
                if (!intro)
                {
                    // Clearing stageOne stops walking and shooting, and timeToBite ticks here on
                    // top of the Player-contact ticks. The position moves 5% of the remaining gap
                    // per step toward 5 units left of CenterScreen, keeping y; from 10 units away,
                    // it moves 0.5 this step.
                    myAnim.SetBool("Biting", true);

                    stageOne = false;

                    timeToBite--;

                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(GameObject.Find("CenterScreen").transform.position.x - 5f, myRB.transform.position.y), .05f);
                }
            }
            if (!biting)
            {
                if (!intro)
                {
                    myAnim.SetBool("Biting", false);
                }
            }
        }
        if (levelTen)
        {
            if (hurtMETen.health <= 0)
            {
                myRB.velocity = new Vector2(0f, 0f);
            }

            // The start marker is looked up by name each step. Once the camera passes it, the
            // stage begins and the marker is destroyed after 0.5 s, so Find keeps matching until
            // then.
            if (GameObject.Find("FirstBearStartSpot"))
            {
                if (cameraRB.transform.position.x >= GameObject.Find("FirstBearStartSpot").transform.position.x)
                {
                    stageOne = true;
                    intro = false;

                    Destroy(GameObject.Find("FirstBearStartSpot"), .5f);
                }
            }
            if (stageOne)
            {
                if (!intro)
                {
                    // Below and left of RightBCorner, the boss rises at 4 units/s while matching
                    // the camera's horizontal speed. At or above the corner height it runs right
                    // at 6 units/s, and past the corner x it rides with the camera. A Shoot-on
                    // step holds it still in the first two phases.
                    if (myRB.transform.position.y < GameObject.Find("RightBCorner").transform.position.y)
                    {
                        if (myRB.transform.position.x < GameObject.Find("RightBCorner").transform.position.x)
                        {
                            if (!myAnim.GetBool("Shoot"))
                            {
                                myRB.velocity = new Vector2(cameraRB.GetComponent<Rigidbody2D>().velocity.x, 4f);

                                myAnim.SetBool("Walking", true);
                            }
                            if (myAnim.GetBool("Shoot"))
                            {
                                myRB.velocity = new Vector2(0, 0);
                            }
                        }
                    }
                    if (myRB.transform.position.x < GameObject.Find("RightBCorner").transform.position.x)
                    {
                        if (myRB.transform.position.y >= GameObject.Find("RightBCorner").transform.position.y)
                        {
                            levelWithScreen = true;

                            if (!myAnim.GetBool("Shoot"))
                            {
                                myRB.velocity = new Vector2(6f, 0f);
                                myAnim.SetBool("Walking", true);
                            }
                            if (myAnim.GetBool("Shoot"))
                            {
                                myRB.velocity = new Vector2(0, 0);
                            }
                        }
                    }
                    if (myRB.transform.position.x >= GameObject.Find("RightBCorner").transform.position.x)
                    {
                        if (myRB.transform.position.y >= GameObject.Find("RightBCorner").transform.position.y)
                        {
                            levelWithScreen = true;
                            myRB.velocity = new Vector2(cameraRB.GetComponent<Rigidbody2D>().velocity.x, 0f);
                            myAnim.SetBool("Walking", true);
                        }
                    }
                    // Final clamps, applied after the phase choice: no vertical speed at or above
                    // the corner height, and the camera's horizontal speed at or past the corner
                    // x.
                    if (myRB.transform.position.y >= GameObject.Find("RightBCorner").transform.position.y)
                    {
                        myRB.velocity = new Vector2(myRB.velocity.x, 0f);
                    }
                    if (myRB.transform.position.x >= GameObject.Find("RightBCorner").transform.position.x)
                    {
                        myRB.velocity = new Vector2(cameraRB.GetComponent<Rigidbody2D>().velocity.x, myRB.velocity.y);
                    }
                    // Same shooting cycle as level seven, but it restarts at 325, so the walking
                    // part is about 275 steps.
                    if (timeToShoot > 0)
                    {
                        timeToShoot--;
                        myAnim.SetBool("Shoot", false);
                    }
                    if (timeToShoot < 50)
                    {
                        myAnim.SetBool("Shoot", true);
                        myAnim.SetBool("Walking", false);

                        if (shotTimer > 0)
                        {
                            shotTimer--;
                        }
                        if (shotTimer <= 0)
                        {
                            Instantiate(orbBall, shotSpot.position, Quaternion.identity);
                            shotTimer = sTime;
                        }
                    }
                    if (timeToShoot <= 0)
                    {
                        myAnim.SetBool("Shoot", false);
                        myAnim.SetBool("Walking", true);
                        timeToShoot = 325;
                    }
                }
            }
            if (biting)
            {
                if (!intro)
                {
                    myAnim.SetBool("Biting", true);

                    stageOne = false;

                    timeToBite--;

                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(GameObject.Find("CenterScreen").transform.position.x - 5f, myRB.transform.position.y), .05f);
                }
            }
        }

        // Each flash step sets the flash material. gotHit 2 ticks to 1, then to 0 on the next
        // step, which restores spriteMaterial and rearms gotHit, giving two flash steps.
        if (hit)
        {
            if (!intro)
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
                    gotHit = 2;
                }
            }
        }
    }

    /// <summary>
    /// The checks run in order and later ones win. At 100, biting turns on and stageOne off, then
    /// the decrement to 99 turns stageOne back on. A value of zero or less first resets to 450 and
    /// ends any bite.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            if (!intro)
            {
                if (timeToBite <= 0)
                {
                    timeToBite = 450;
                    biting = false;
                    myAnim.SetBool("Biting", false);
                }
                if (timeToBite < 150)
                {
                    biting = true;
                    stageOne = false;
                }
                if (timeToBite > 0)
                {
                    timeToBite--;
                    stageOne = true;
                }
            }
        }
    }
    /// <summary>
    /// Runs on each physics step of Player contact, and the bite test comes last, so below 80 it
    /// overrides the stageOne set by the decrement. From 450, about 371 contact steps pass before
    /// the bite starts. While biting, FixedUpdate also ticks the timer, so 79 runs out in about 40
    /// more steps, and the step that reaches zero resets to 450 and ends the bite.
    /// </summary>
    public void OnTriggerStay2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            if (!intro)
            {
                if (timeToBite > 0)
                {
                    timeToBite--;
                    stageOne = true;
                }
                if (timeToBite <= 0)
                {
                    timeToBite = 450;
                    biting = false;
                    myAnim.SetBool("Biting", false);
                }
                if (timeToBite < 80)
                {
                    biting = true;
                    stageOne = false;
                }
            }
        }
    }
    /// <summary>
    /// Leaving mid-bite keeps biting on and the stage off. The bite continues, with FixedUpdate
    /// still ticking timeToBite, until a later Player contact finds the timer at zero or less and
    /// resets it.
    /// </summary>
    public void OnTriggerExit2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            if (!intro)
            {
                if (biting)
                {
                    stageOne = false;
                }
                if (!biting)
                {
                    stageOne = true;
                }
            }
        }
    }
}
