/*
 * Drives a multi-stage boss from FixedUpdate, where independent flag-guarded blocks run in a fixed
 * order each physics step. Stage one starts when cameraGO passes startFirstBossSpot: the boss
 * slides to rightSideMid, bobs vertically while riding cameraRB's horizontal velocity, and fires a
 * timed bullet pattern. The retreat hands off through MoveToFinalLocation to finalStage, which
 * parks the boss at finalSpot and polls leech before starting a last fight that reuses the same
 * approach, bob and attack cycle. OnTriggerEnter2D lowers health by projectile tag, and zero
 * health starts a slow-motion countdown followed by explosions.
 */
using UnityEngine;

public class WolfBossMovement : MonoBehaviour
{
    //gameobjects/components
    //==============================================================BOSS START
    public int health;
    public GameObject leave;
    public bool startMovingInLast;
    public bool startLastFight;
    public FinalBatMovement leech;
    public bool startFinalStage;
    /// <summary>
    /// Physics steps of slow motion, at timeScale 0.3, between health reaching 0 and the explosions
    /// starting.
    /// </summary>
    public int cutSceneTimer;
    public GameObject explosion;
    public GameObject goingForwardSpot;
    public GameObject goingUpSpot;
    /// <summary>
    /// hit is set by any damaging trigger, and gotHit counts the steps the flash material stays on
    /// before it is reset to 2.
    /// </summary>
    bool hit = false;
    public SpriteRenderer mySR;
    public Material material;
    public Material spriteMaterial;
    int gotHit = 2;
    Rigidbody2D myRB;
    public GameObject bulletOne;
    public GameObject bulletTwo;
    public GameObject bulletThree;
    public GameObject bulletFour;
    public GameObject finalSpot;
    public bool justGotThere;
    /// <summary>
    /// Keeps MoveToFinalLocation to a single Invoke, even though the retreat condition stays true
    /// on every step until it runs.
    /// </summary>
    bool finalMoveQueued;
    public bool finalStage;

    public GameObject blastBallOneP;
    public GameObject blastBallTwoP;
    public GameObject blastBallThreeP;
    /// <summary>
    /// Each false flag is one pending bullet volley: the attack cycle clears one at random, and the
    /// firing window sets it back to true after spawning. All four start true, so the first window
    /// fires nothing.
    /// </summary>
    public bool blastSetOne = true;
    public bool blastSetTwo = true;
    public bool blastSetThree = true;
    public bool blastSetFour = true;
    public Animator myAnim;
    public GameObject player;
    public GameObject cameraGO;
    public Rigidbody2D cameraRB;
    public GameObject startFirstBossSpot;
    public GameObject rightSideMid;
    public bool stageOneAttackOne;
    public bool stageOneAttackTwo;
    public bool stageOneStarted;
    public bool startMovingInOne;
    public GameObject startSecondStageSpot;
    public GameObject leftSideMid;
    public bool stageTwoStarted;
    public bool startMovingInTwo;

    /// <summary>
    /// Tracks the sign that Flip toggles on localScale.x; it starts true.
    /// </summary>
    bool facingLeft = true;

    /// <summary>
    /// timeToAttack counts down physics steps per attack cycle and is refilled from
    /// startAttackTime, which FixedUpdate rewrites from health.
    /// </summary>
    public int timeToAttack;
    public int startAttackTime;

    /// <summary>
    /// speedUpAttackTimer counts down to a toggle of speedUpAttack, then restarts at 800.
    /// </summary>
    public int speedUpAttackTimer;
    public bool speedUpAttack;
    //==============================================================BOSS END

    void Start()
    {
        // The first cycle uses the Inspector value of startAttackTime. Health-based changes to it
        // only take effect at the next refill.
        timeToAttack = startAttackTime;
        myRB = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate()
    {
        // At 0 health or below, cutSceneTimer counts down with timeScale at 0.3. After that, every
        // step spawns an explosion at a random offset (x within ±3, y from -5 to 4), disables the
        // collider, restores timeScale 1 and schedules destruction 2 s later.
        if (health <= 0)
        {
            if (cutSceneTimer > 0)
            {
                cutSceneTimer -= 1;
                Time.timeScale = .3f;
            }
            if (cutSceneTimer <= 0)
            {
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-5f, 4f)), Quaternion.identity);
                GetComponent<EdgeCollider2D>().enabled = false;
                Time.timeScale = 1f;
                Destroy(gameObject, 2f);
            }
        }

        // Health picks the cycle length for the next refill: 2800 or below gives 85 steps, and
        // 2801 to 3000 gives 150. Above 3000 the current value is kept.
        if (health <= 2800)
        {
            if (speedUpAttack)
            {
                startAttackTime = 85;
            }
            if (!speedUpAttack)
            {
                startAttackTime = 85;
            }
        }
        else if (health <= 3000 && health > 2800)
        {
            if (speedUpAttack)
            {
                startAttackTime = 150;
            }
            if (!speedUpAttack)
            {
                startAttackTime = 150;
            }
        }

        // The spot is destroyed once the camera passes it, and Unity's null check is false for a
        // destroyed object, so stage one is triggered only once.
        if (startFirstBossSpot)
        {
            if (cameraGO.transform.position.x > startFirstBossSpot.transform.position.x)
            {
                stageOneAttackOne = true;
                stageOneStarted = true;
                Destroy(startFirstBossSpot);
            }
        }
        if (stageOneAttackOne)
        {
            // Approach phase: the boss moves 0.05 units per step toward rightSideMid until its x
            // is no greater. It then gets the camera's x speed plus an up or down vertical speed,
            // since Random.Range(0, 2) yields 0 or 1, and hands over to startMovingInOne.
            if (stageOneStarted)
            {
                if (transform.position.x > rightSideMid.transform.position.x)
                {
                    transform.position = Vector2.MoveTowards(transform.position, rightSideMid.transform.position, .05f);
                }
                if (transform.position.x <= rightSideMid.transform.position.x)
                {
                    int randomAttack = Random.Range(0, 2);
                    switch (randomAttack)
                    {
                        case 0:
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, 50f * Time.deltaTime);
                                break;
                            }
                        case 1:
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, -50f * Time.deltaTime);
                                break;
                            }
                    }
                    startMovingInOne = true;
                    stageOneStarted = false;
                }
            }

            // Vertical bob: above rightSideMid's y the boss is sent down, and more than 1 unit
            // below it the boss is sent up. Between those bounds the previous velocity carries on,
            // so it oscillates across a band about 1 unit deep.
            if (startMovingInOne)
            {
                if (transform.position.y > rightSideMid.transform.position.y)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, -50f * Time.deltaTime);
                }
                if (transform.position.y < rightSideMid.transform.position.y - 1f)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 50f * Time.deltaTime);
                }

                // The count only advances while stage one bobs.
                if (speedUpAttackTimer > 0)
                {
                    speedUpAttackTimer -= 1;
                }
                if (speedUpAttackTimer <= 0)
                {
                    if (speedUpAttack)
                    {
                        speedUpAttack = false;
                    }
                    else
                    {
                        speedUpAttack = true;
                    }
                    speedUpAttackTimer = 800;
                }

                // Each step the first block switches the orbs and attack animation off and
                // decrements. The second block switches them back on when the new value is 1 to
                // 75. With startAttackTime 150, the first 74 steps are idle and the next 75 show
                // the attack; the step that reaches 0 also runs the refill block.
                if (timeToAttack > 0)
                {
                    blastBallOneP.SetActive(false);
                    blastBallTwoP.SetActive(false);
                    blastBallThreeP.SetActive(false);

                    myAnim.SetBool("attack", false);
                    timeToAttack -= 1;
                }
                if (timeToAttack <= 75 && timeToAttack > 0)
                {
                    blastBallOneP.SetActive(true);
                    blastBallTwoP.SetActive(true);
                    blastBallThreeP.SetActive(true);

                    myAnim.SetBool("attack", true);

                    // Each volley spawns bulletOne 4.5 above and bulletFour 4.5 below a point 1.5
                    // units left of rightSideMid, with bulletThree between them. For set one it is
                    // at 0, for two at 0 and -2.5, for three at ±2.5 and for four at +2.5 and 0.
                    // Resetting the flag right after spawning limits the volley to one spawn even
                    // though the window lasts many steps. Positions come from rightSideMid, not
                    // from the boss, so the bob does not shift them.
                    if (!blastSetOne)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetOne = true;
                    }
                    if (!blastSetTwo)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 2.5f), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetTwo = true;
                    }
                    if (!blastSetThree)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 2.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 2.5f), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetThree = true;
                    }
                    if (!blastSetFour)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 2.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetFour = true;
                    }
                }
                // At 0, Random.Range(0, 4) picks one of the four volleys to be pending for the
                // next window. The orbs and animation are then reset and the timer refilled from
                // startAttackTime as last set by health.
                if (timeToAttack <= 0)
                {
                    int randomSend = Random.Range(0, 4);
                    switch (randomSend)
                    {
                        case 0:
                            {
                                blastSetOne = false;
                                break;
                            }
                        case 1:
                            {
                                blastSetTwo = false;
                                break;
                            }
                        case 2:
                            {
                                blastSetThree = false;
                                break;
                            }
                        case 3:
                            {
                                blastSetFour = false;
                                break;
                            }
                    }
                    blastBallOneP.SetActive(false);
                    blastBallTwoP.SetActive(false);
                    blastBallThreeP.SetActive(false);

                    myAnim.SetBool("attack", false);
                    timeToAttack = startAttackTime;
                }
            }
        }
        // On the first finalStage step the boss is stopped and teleported to finalSpot.
        // justGotThere stops that from repeating, and MoveToFinalLocation clears it so that every
        // entry teleports once.
        if (finalStage)
        {
            if (!justGotThere)
            {
                myRB.velocity = new Vector2(0f, 0f);
                transform.position = finalSpot.transform.position;
                justGotThere = true;
            }
            // Past goingUpSpot the boss copies the camera's full velocity. Past goingForwardSpot,
            // which is checked second, it keeps only the horizontal part, so once both are passed
            // the later check wins. An unassigned or destroyed spot makes its check false.
            if (goingUpSpot)
            {
                if (cameraGO.transform.position.x > goingUpSpot.transform.position.x)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, cameraRB.velocity.y);
                }
            }
            if (goingForwardSpot)
            {
                if (cameraGO.transform.position.x > goingForwardSpot.transform.position.x)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 0f);
                }
            }
            // Polled every step while finalStage is on. When leech has introBoss and bear false
            // and health under 2500, the last fight starts, and clearing finalStage stops the
            // teleport and camera-following above.
            if (!leech.introBoss)
            {
                if (!leech.bear)
                {
                    if (leech.health < 2500)
                    {
                        startLastFight = true;
                        startFinalStage = true;
                        finalStage = false;
                    }
                }
            }
        }
        if (startFinalStage)
        {
            // Same approach as stage one, but it re-enables the EdgeCollider2D that the retreat
            // disabled. Alpha also lerps 3% of the gap toward 1 each step, undoing the fade: from
            // alpha 0 it is 0.03 after one step.
            if (startLastFight)
            {
                if (transform.position.x > rightSideMid.transform.position.x)
                {
                    GetComponent<EdgeCollider2D>().enabled = true;
                    transform.position = Vector2.MoveTowards(transform.position, rightSideMid.transform.position, .05f);
                    mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 1f), .03f);
                }
                if (transform.position.x <= rightSideMid.transform.position.x)
                {
                    int randomAttack = Random.Range(0, 2);
                    switch (randomAttack)
                    {
                        case 0:
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, 50f * Time.deltaTime);
                                break;
                            }
                        case 1:
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, -50f * Time.deltaTime);
                                break;
                            }
                    }
                    startMovingInLast = true;
                    startLastFight = false;
                }
            }

            // This bob uses a 2-unit band below rightSideMid instead of 1. The attack cycle below
            // matches stage one's but without the speedUpAttack toggle.
            if (startMovingInLast)
            {
                if (transform.position.y > rightSideMid.transform.position.y)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, -50f * Time.deltaTime);
                }
                if (transform.position.y < rightSideMid.transform.position.y - 2f)
                {
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 50f * Time.deltaTime);
                }

                if (timeToAttack > 0)
                {
                    blastBallOneP.SetActive(false);
                    blastBallTwoP.SetActive(false);
                    blastBallThreeP.SetActive(false);

                    myAnim.SetBool("attack", false);
                    timeToAttack -= 1;
                }
                if (timeToAttack <= 75 && timeToAttack > 0)
                {
                    blastBallOneP.SetActive(true);
                    blastBallTwoP.SetActive(true);
                    blastBallThreeP.SetActive(true);

                    myAnim.SetBool("attack", true);

                    if (!blastSetOne)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetOne = true;
                    }
                    if (!blastSetTwo)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 2.5f), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetTwo = true;
                    }
                    if (!blastSetThree)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 2.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 2.5f), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetThree = true;
                    }
                    if (!blastSetFour)
                    {
                        Instantiate(bulletOne, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 4.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y + 2.5f), Quaternion.identity);
                        Instantiate(bulletThree, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y), Quaternion.identity);
                        Instantiate(bulletFour, new Vector2(rightSideMid.transform.position.x - 1.5f, rightSideMid.transform.position.y - 4.5f), Quaternion.identity);

                        blastSetFour = true;
                    }
                }
                if (timeToAttack <= 0)
                {
                    int randomSend = Random.Range(0, 4);
                    switch (randomSend)
                    {
                        case 0:
                            {
                                blastSetOne = false;
                                break;
                            }
                        case 1:
                            {
                                blastSetTwo = false;
                                break;
                            }
                        case 2:
                            {
                                blastSetThree = false;
                                break;
                            }
                        case 3:
                            {
                                blastSetFour = false;
                                break;
                            }
                    }
                    blastBallOneP.SetActive(false);
                    blastBallTwoP.SetActive(false);
                    blastBallThreeP.SetActive(false);

                    myAnim.SetBool("attack", false);
                    timeToAttack = startAttackTime;
                }
            }
        }

        // Retreat starts at 1000 health or less, or once the "Main Camera" object passes `leave`.
        // The boss outruns the camera by 1 unit/s, fades toward transparent and becomes
        // unhittable. MoveToFinalLocation is queued once, runs 5 s of scaled time later and ends
        // this branch.
        if (stageOneAttackOne)
        {
            if (health <= 1000 || GameObject.Find("Main Camera").transform.position.x >= leave.transform.position.x)
            {
                myRB.velocity = new Vector2(cameraRB.velocity.x + 1f, 0f);

                // Each step removes 3% of the remaining alpha: from 1 it is 0.97 after one step
                // and about 0.74 after ten, approaching 0 without reaching it.
                mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0f), .03f);
                GetComponent<EdgeCollider2D>().enabled = false;

                myAnim.SetBool("attack", false);
                blastBallOneP.SetActive(false);
                blastBallTwoP.SetActive(false);
                blastBallThreeP.SetActive(false);

                // Clearing both phase flags halts the approach and bob/attack blocks, while
                // stageOneAttackOne keeps this block running until MoveToFinalLocation clears it.
                startMovingInOne = false;
                stageOneStarted = false;

                if (!finalMoveQueued)
                {
                    Invoke("MoveToFinalLocation", 5f);
                    finalMoveQueued = true;
                }
            }
        }

        // Flips only when the player is strictly on the other side; equal x leaves the facing
        // unchanged.
        if (player.transform.position.x > transform.position.x && facingLeft)
        {
            Flip();
        }
        if (player.transform.position.x < transform.position.x && !facingLeft)
        {
            Flip();
        }

        // The flash material stays on for 2 steps after a damaging trigger, and then
        // spriteMaterial returns. A hit during the flash sets hit again without restarting gotHit.
        if (hit)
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
    /// <summary>
    /// Negating localScale.x mirrors the sprite and its child transforms. facingLeft is toggled
    /// alongside so the facing checks stay in step with the scale.
    /// </summary>
    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    /// <summary>
    /// Called by name through Invoke from the retreat block. It ends stage one and turns on
    /// finalStage with justGotThere false, so the next step teleports the boss to finalSpot.
    /// </summary>
    void MoveToFinalLocation()
    {
        stageOneAttackOne = false;
        finalStage = true;
        justGotThere = false;
    }
    /// <summary>
    /// Each matching tag lowers health by a fixed amount (3, 4, 5, 6, 10 or 25) and starts the
    /// flash; other tags do nothing. Health is not clamped, so it can drop below 0, which the death
    /// check treats like 0.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
            hit = true;
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
            hit = true;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
            hit = true;
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
            hit = true;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
            hit = true;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;
        }
    }
}
