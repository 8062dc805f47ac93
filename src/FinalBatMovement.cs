/*
 * Runs a boss as a state machine driven from FixedUpdate, where every timer counts physics ticks
 * rather than seconds. During the intro it rides along with the camera until the player passes
 * bossIntroSpot. After that it cycles: stage one bobs and shoots, stage two teleports beside the
 * player and slices, stage three dashes between lanes either side of center carrying goldThunder,
 * then it goes back to stage one. Once health is gone and winDelayTimer expires, it moves to
 * center+5 flashing, explodes in stage four on the way to center+12, and then sits enlarged at
 * center+7 in finalFight. The blocks run in a fixed order each tick, so the later ones (death,
 * camera bounds, hit flash) overwrite velocity or color set by the earlier ones.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class FinalBatMovement : MonoBehaviour
{
    /// <summary>
    /// Captured from the sprite in Start, and restored in stage one's slow phase and on the switch
    /// to stage two.
    /// </summary>
    private Color origColor;
    /// <summary>
    /// While true, the stage logic and the camera-bounds clamp are skipped. It is cleared when the
    /// bat reaches center+12.
    /// </summary>
    public bool winLevel;
    public int winDelayTimer;
    public bool startShooting;
    public Slider healthBar;



    /// <summary>
    /// Swapped onto the sprite for white flash frames. spriteMaterial is put back when a flash
    /// ends.
    /// </summary>
    public Material newMaterial;
    public Material spriteMaterial;
    /// <summary>
    /// flashAgain flashes the bat at the start of a stage-two disAppear phase, and flash does so at
    /// the start of a reAppear phase.
    /// </summary>
    public bool flashAgain;
    public bool flash;
    /// <summary>
    /// While above 1 the sprite is white. At 1 it turns cyan again, and at 0 the flash ends and the
    /// timer resets to 5. From 5 that gives four white ticks, and from this starting 3 it gives
    /// two.
    /// </summary>
    public int flashTimer = 3;
    /// <summary>
    /// Drives the death color cycle. It is decremented before the checks, so the values seen are
    /// 4,3,2,1,0: one magenta tick, two cyan and two orange, after which it resets to 5.
    /// </summary>
    public int flashENDTimer = 5;

    /// <summary>
    /// Stage two turns this object's SpriteRenderer and Animator on for a slice and turns them,
    /// plus its CircleCollider2D, off afterward.
    /// </summary>
    public GameObject slice;
    /// <summary>
    /// Set when a slice plays, which blocks another slice until the disAppear countdown clears it.
    /// </summary>
    public bool slicerObject;
    /// <summary>
    /// Ticks of approach toward the player before the slice plays. It is reset to 50.
    /// </summary>
    private int sliceTimer = 50;
    public bool startSlice;
    public bool sliceOff;

    /// <summary>
    /// Vertical speed, scaled by Time.deltaTime. Stage one sets it to 200 or 400, and the camera
    /// clamp sets it to 500 in stage three.
    /// </summary>
    public int moveSpeed;
    /// <summary>
    /// Gives the health bar its maximum in Start. Once it is at or below zero, the death sequence
    /// begins.
    /// </summary>
    public int health;
    /// <summary>
    /// Ticks the white hit flash lasts before the stage tint comes back. It is reset to 3.
    /// </summary>
    public int gotHit = 3;
    public bool hit;

    private Rigidbody2D myRB;
    /// <summary>
    /// The boss copies this body's x velocity to keep pace with the camera, and uses its position
    /// for the vertical bounds and teleport spots.
    /// </summary>
    public Rigidbody2D cameraRB;

    public GameObject player;
    /// <summary>
    /// The intro ends when the player's x reaches this object. If the reference is missing, the
    /// intro does not end from here.
    /// </summary>
    public GameObject bossIntroSpot;

    private SpriteRenderer mySR;

    private Animator myAnim;

    private bool startSpinTime;

    private bool introMainBat;
    private bool introGlowBat;
    public int beginSpinTime;

    public bool goingToFinalSpot = true;
    public bool introBoss;
    public GameObject glowBall;

    /// <summary>
    /// A 450-tick attack cycle in stage one. Above 400 it moves at speed 200, at 400 and below at
    /// 400 with a magenta tint, and below 325 it shoots. On reaching 0 it restarts at 450.
    /// </summary>
    private int timeToShoot = 450;

    /// <summary>
    /// Shots are 80 ticks apart (sTime) while inside the shooting window.
    /// </summary>
    private int shotTimer = 80;
    private int sTime = 80;
    public GameObject wingAttack;

    public bool stageOne = true;
    public bool stageOneFirstMove = true;

    /// <summary>
    /// Turned on during a stage-three head-butt. Each tick in a lane it is moved to the bat's
    /// position and given the bat's velocity.
    /// </summary>
    public GameObject goldThunder;

    /// <summary>
    /// Counts only during stage one. 925 ticks is about 18.5 s at a 0.02 s step, so the switch
    /// comes partway through the third attack cycle.
    /// </summary>
    private int goToStageTwoTimer = 925;
    public Transform shotSpot;


    public bool stageTwo;
    public bool stageThree;

    /// <summary>
    /// While this object exists, the stage logic is skipped and the health bar is held full.
    /// </summary>
    public GameObject bear;


    public bool disAppear = true;

    /// <summary>
    /// Ticks a slice stays visible. It is reloaded from howLongSlicerLast.
    /// </summary>
    public int sliceTimerFinish;

    public int howLongSlicerLast;

    /// <summary>
    /// Ticks in the disAppear phase. The value from the inspector applies only to the first phase;
    /// after that it is reset to 20.
    /// </summary>
    public int disAppearTime;
    public bool reAppear;

    /// <summary>
    /// Ticks in the reAppear phase, reloaded from howLongToAppear.
    /// </summary>
    public int reAppearTime;
    public int howLongToAppear;

    public bool pickASpot;

    /// <summary>
    /// Reference point for choosing a stage-three lane and for the death positions center+5,
    /// center+12 and center+7.
    /// </summary>
    public GameObject center;

    /// <summary>
    /// Right-lane state. gotToRightSide picks a vertical direction once, stillMoving counts down to
    /// a stop, and then the head-butt starts.
    /// </summary>
    public bool rightSide;
    public bool gotToRightSide;
    public bool stillMoving;

    public bool headButtAttackRight;
    private int stopAndHitTimerRight;
    private int headButtTimerRight;

    public bool leftSide;
    public bool gotToLeftSide;
    public bool stillMovingLeftSide;
    public bool headButtAttackLeftSide;
    private int stopAndHitTimerL;
    private int headButtTimerL;

    /// <summary>
    /// Ticks spent in stage two before stage three begins. It is reset to 1000.
    /// </summary>
    private int goToStageThreeTimer = 1000;

    /// <summary>
    /// After this many ticks in stage three, the boss goes back to stage one. The switch waits
    /// until it is in the right lane and before its stop.
    /// </summary>
    private int goToStageOneTimerFromStageThree = 600;

    public bool stageFour;

    public GameObject gainPower;

    /// <summary>
    /// Counts down only while the bat sits exactly at center+5. When it reaches zero, stage four
    /// begins.
    /// </summary>
    public int explodeTimer;
    /// <summary>
    /// While above zero, the winLevel block pulls the bat toward center+5. Stage four counts it
    /// down.
    /// </summary>
    public int moveAndDieTimer;

    /// <summary>
    /// Must match the sprite's initial facing, because Flip toggles it alongside the x scale.
    /// Stage-one shots are fired only while it is true.
    /// </summary>
    public bool facingLeft = true;
    /// <summary>
    /// Cleared during a stage-three dash so the bat does not flip mid-charge. Lane ends and stage
    /// one set it again.
    /// </summary>
    public bool canTurn = true;
    public int shootTime = 100;

    public GameObject explosionBomb;
    public GameObject explosionFX;

    public bool explode = true;

    /// <summary>
    /// When set, it stops the repeating Explosions call.
    /// </summary>
    public bool forceStop;

    /// <summary>
    /// Starts true, so stage four begins moving toward center+12 from its first tick.
    /// </summary>
    private bool moveAndDie = true;

    /// <summary>
    /// Set when the bat reaches center+12. It stops winLevel from being set again and turns off the
    /// camera clamp.
    /// </summary>
    public bool finalFight;

    /// <summary>
    /// One-shot trigger that starts FinalFightExplosions once.
    /// </summary>
    public bool lastExplode;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();

        mySR = GetComponent<SpriteRenderer>();

        // Read before any stage tint is applied, so it holds the sprite's authored color.
        origColor = mySR.color;

        // Uses the starting health, so later bar values show the remaining fraction.
        healthBar.maxValue = health;

        

        // Matches on the GameObject's name in the scene.
        if (name == "FinalBatMAINBOSS")
        {
            introMainBat = true;
        }

        if (name == "FinalBat")
        {
            introGlowBat = true;
        }

        // Int bounds exclude the top value: a stop after 50 to 149 ticks and a head-butt delay of
        // 20 to 29 ticks.
        stopAndHitTimerRight = Random.Range(50, 150);
        headButtTimerRight = Random.Range(20, 30);

        stopAndHitTimerL = Random.Range(50, 150);
        headButtTimerL = Random.Range(20, 30);



    }

    private void FixedUpdate()
    {
        if (introBoss)
        {
            // Matching the camera's velocity holds the boss still on screen during the intro.
            myRB.velocity = new Vector2(cameraRB.velocity.x, cameraRB.velocity.y);
            // Unity's bool test on an object reference, so a destroyed or unassigned spot skips
            // this check.
            if (bossIntroSpot)
            {
                if (player.transform.position.x >= bossIntroSpot.transform.position.x)
                {
                    introBoss = false;
                }

            }
            

        }

        if (!introBoss && !winLevel)
        {
            if(bear)
            {
                healthBar.value = healthBar.maxValue;
            }
            if(!bear)
            {
                // Mirrors health each tick. Taking no value from bear here, the bar falls from
                // full as health drops.
                healthBar.value = health;

                /// first stage
                if (stageOneFirstMove)
                {
                    // One-shot upward kick. Inside FixedUpdate Time.deltaTime equals
                    // Time.fixedDeltaTime, which lets the exact velocity comparisons below match
                    // this value.
                    myRB.velocity = new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime);
                    stageOneFirstMove = false;
                }

                if (stageOne)
                {
                    canTurn = true;

                    if (timeToShoot > 0)
                    {
                        timeToShoot--;
                    }

                    if (timeToShoot > 400)
                    {
                        // Detects the current vertical direction by exact equality, then re-sets
                        // it at speed 200. Example at a 0.02 s step with moveSpeed 400, moving
                        // down at -8: this matches, moveSpeed becomes 200 and the velocity -4. The
                        // upward check then compares against +4 and does not match.
                        if (myRB.velocity == new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime))
                        {
                            moveSpeed = 200;
                            myRB.velocity = new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime);
                        }

                        if (myRB.velocity == new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime))
                        {
                            moveSpeed = 200;
                            myRB.velocity = new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime);
                        }

                        myRB.velocity = new Vector2(myRB.velocity.x, myRB.velocity.y);

                        mySR.color = origColor;
                    }

                    // Fast phase, using the same direction test at speed 400.
                    if (timeToShoot <= 400)
                    {
                        if (myRB.velocity == new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime))
                        {
                            moveSpeed = 400;
                            myRB.velocity = new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime);
                        }

                        if (myRB.velocity == new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime))
                        {
                            moveSpeed = 400;
                            myRB.velocity = new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime);
                        }
                        GetComponent<SpriteRenderer>().color = new Color(255f, 0f, 255f, 1f);
                    }

                    if (timeToShoot < 325)
                    {
                        if (shotTimer > 0)
                        {
                            shotTimer--;
                        }
                        if (shotTimer <= 0)
                        {
                            // Shots are spawned only while the bat faces left, but the timer still
                            // resets, so a shot missed while facing right is skipped until the
                            // next interval.
                            if (facingLeft)
                            {
                                Instantiate(wingAttack, shotSpot.position, Quaternion.identity);
                            }

                            shotTimer = sTime;
                        }
                    }
                    
                    

                    

                    if(timeToShoot <= 0)
                    {
                        timeToShoot = 450;
                    }

                    if(goToStageTwoTimer > 0)
                    {
                        goToStageTwoTimer--;
                    }
                    // Going to stage two with pickASpot set makes the first reAppear phase choose
                    // a teleport spot.
                    if(goToStageTwoTimer <= 0)
                    {
                        mySR.color = origColor;
                        slicerObject = false;
                        stageOne = false;
                        pickASpot = true;
                        
                        stageTwo = true;
                        goToStageTwoTimer = 925;
                    }

                }
                


                // second stage
                if (stageTwo)
                {
                    mySR.color = new Color(0f, 255f, 255f, 1f);
                    canTurn = true;
                    stageOne = false;
                    stageThree = false;
                    // Zeroing y each tick means stage-two movement comes only from teleports and
                    // MoveTowards, apart from the camera clamp later in the tick.
                    myRB.velocity = new Vector2(cameraRB.velocity.x, 0);
                    // The disAppear phase flashes once if flashAgain is set, then waits
                    // disAppearTime ticks before reappearing.
                    if (disAppear)
                    {
                        mySR.color = new Color(0f, 255f, 255f, 1f);
                        if (flashAgain)
                        {
                            if (flashTimer > 1)
                            {
                                mySR.color = Color.white;
                                mySR.material = newMaterial;
                            }
                            if (flashTimer <= 1)
                            {
                                mySR.color = new Color(0f, 255f, 255f, 1f);
                                mySR.material = spriteMaterial;
                            }
                            if (flashTimer > 0)
                            {
                                flashTimer--;
                            }
                            if (flashTimer <= 0)
                            {
                                mySR.material = spriteMaterial;
                                mySR.color = new Color(0f, 255f, 255f, 1f);
                                flashAgain = false;
                                flashTimer = 5;
                            }
                        }

                        if (disAppearTime > 0)
                        {
                            disAppearTime--;
                        }
                        // Ends the disAppear phase: clears slicerObject so a new slice can play
                        // and queues a teleport and flash for reAppear.
                        if (disAppearTime <= 0)
                        {
                            slicerObject = false;
                            flashTimer = 5;
                            disAppear = false;
                            pickASpot = true;

                            reAppear = true;
                            flash = true;

                            disAppearTime = 20;
                        }
                    }

                    if (reAppear)
                    {
                        if (flash)
                        {
                            if (flashTimer > 1)
                            {
                                mySR.color = Color.white;
                                mySR.material = newMaterial;
                            }
                            if (flashTimer <= 1)
                            {
                                mySR.color = new Color(0f, 255f, 255f, 1f);
                                mySR.material = spriteMaterial;
                            }
                            if (flashTimer > 0)
                            {
                                flashTimer--;
                            }
                            if (flashTimer <= 0)
                            {
                                mySR.material = spriteMaterial;
                                mySR.color = new Color(0f, 255f, 255f, 1f);
                                flash = false;
                                flashTimer = 5;
                            }
                        }
                        if (pickASpot)
                        {
                            // With int bounds this is Random.Range(0, 1), which yields 0, so the
                            // branch below runs.
                            int randPos = Random.Range(0, 1);
                            if(randPos == 0)
                            {
                                // With the player right of the camera's center, the bat lands 3
                                // units to the player's right (int range 3..3) and -2 to 1 units
                                // vertically.
                                if(player.transform.position.x > cameraRB.transform.position.x)
                                {
                                    transform.position = new Vector2(player.transform.position.x + Random.Range(3, 4), player.transform.position.y + Random.Range(-2, 2));

                                    startSlice = true;
                                    pickASpot = false;
                                }

                                // Mirror case, landing 4 units to the player's left.
                                if(player.transform.position.x < cameraRB.transform.position.x)
                                {
                                    transform.position = new Vector2(player.transform.position.x + Random.Range(-4, -3), player.transform.position.y + Random.Range(-2, 2));

                                    startSlice = true;
                                    pickASpot = false;
                                }

                                // Exact equality covers the last case, so one of the three
                                // branches always places the bat and clears pickASpot.
                                if(player.transform.position.x == cameraRB.transform.position.x)
                                {
                                    
                                    
                                    transform.position = new Vector2(player.transform.position.x + 4, player.transform.position.y);

                                    startSlice = true;
                                    pickASpot = false;
                                }
                            }
                        }

                        if (startSlice)
                        {
                            // Closes on the player by 0.03 units per tick, which is 1.5 units/s at
                            // a 0.02 s step.
                            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, 0.03f);

                            if (!slicerObject)
                            {
                                if (sliceTimer > 0)
                                {
                                    sliceTimer--;
                                }
                                if (sliceTimer <= 0)
                                {
                                    slice.GetComponent<Animator>().Play(0);
                                    slice.GetComponent<SpriteRenderer>().enabled = true;
                                    slice.GetComponent<Animator>().enabled = true;
                                    sliceOff = true;
                                    slicerObject = true;
                                    sliceTimer = 50;
                                }
                            }

                            // Keeps the slice visible for sliceTimerFinish ticks, then hides it
                            // and stops the approach. slicerObject stays true, so no second slice
                            // plays this phase.
                            if (sliceOff)
                            {
                                if (sliceTimerFinish > 0)
                                {
                                    
                                    sliceTimerFinish--;
                                }
                                if (sliceTimerFinish <= 0)
                                {
                                    slice.GetComponent<SpriteRenderer>().enabled = false;
                                    slice.GetComponent<Animator>().enabled = false;
                                    slice.GetComponent<CircleCollider2D>().enabled = false;
                                    startSlice = false;
                                    sliceOff = false;
                                    sliceTimerFinish = howLongSlicerLast;
                                }
                            }
                        }

                        if (reAppearTime > 0)
                        {
                            reAppearTime--;
                        }
                        // Ends the reAppear phase. It hides the slice, resets the slice and flash
                        // timers, and returns to disAppear with a flash.
                        if (reAppearTime <= 0)
                        {
                            slice.GetComponent<SpriteRenderer>().enabled = false;
                            slice.GetComponent<Animator>().enabled = false;
                            slice.GetComponent<CircleCollider2D>().enabled = false;
                            flashTimer = 5;
                            sliceTimer = 50;
                            sliceTimerFinish = howLongSlicerLast;
                            reAppear = false;
                            disAppear = true;

                            flashAgain = true;

                            reAppearTime = howLongToAppear;
                        }
                    }
                    // Counts in both stage-two phases, so stage three can begin mid-slice. That is
                    // why the slice object is turned off below.
                    if (goToStageThreeTimer > 0)
                    {
                        goToStageThreeTimer--;
                    }
                    if (goToStageThreeTimer <= 0)
                    {
                        
                        disAppearTime = 20;
                        reAppearTime = howLongToAppear;
                        // Leaves the flags set so that the next stage two starts in its reAppear
                        // phase with the reappear countdown full.
                        reAppear = true;
                        disAppear = false;
                        slice.GetComponent<SpriteRenderer>().enabled = false;
                        slice.GetComponent<Animator>().enabled = false;
                        slice.GetComponent<CircleCollider2D>().enabled = false;
                        mySR.material = spriteMaterial;
                        stageOne = false;

                        // The lane is chosen by which side of center the bat stands on at the
                        // switch.
                        if (transform.position.x <= center.transform.position.x)
                        {
                            leftSide = true;
                            gotToLeftSide = true;
                            stillMovingLeftSide = true;
                        }

                        if (transform.position.x > center.transform.position.x)
                        {
                            rightSide = true;
                            gotToRightSide = true;
                            stillMoving = true;
                        }

                        stageThree = true;

                        sliceTimer = 50;
                        sliceTimerFinish = howLongSlicerLast;
                        goToStageThreeTimer = 1000;
                    }
                }


                // third stage

                if (stageThree)
                {
                    mySR.color = new Color(1f, 58 / 255f, 0f, 1f);
                    myAnim.SetBool("StartSpin", false);
                    stageOne = false;
                    stageTwo = false;

                    // Right lane: move vertically at random until the stop timer ends, wait, then
                    // dash left.
                    if (rightSide)
                    {
                        if (gotToRightSide)
                        {
                            // The vertical speed is 500 × step. The camera clamp bounces the bat
                            // at the bounds and, in stage three, keeps moveSpeed at 500.
                            int upOrDown = Random.Range(0, 2);
                            switch (upOrDown)
                            {
                                case 0:
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, -500 * Time.deltaTime);
                                    gotToRightSide = false;
                                    break;
                                case 1:
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, 500 * Time.deltaTime);
                                    gotToRightSide = false;
                                    break;
                            }
                        }

                        if (stillMoving)
                        {
                            if (stopAndHitTimerRight > 0)
                            {
                                stopAndHitTimerRight--;
                            }
                            if (stopAndHitTimerRight <= 0)
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, 0);
                                stillMoving = false;
                                headButtAttackRight = true;
                                stopAndHitTimerRight = Random.Range(50, 150);
                            }
                        }

                        if (headButtAttackRight)
                        {
                            goldThunder.SetActive(true);
                            if (headButtTimerRight > 0)
                            {
                                headButtTimerRight--;
                            }
                            if (headButtTimerRight <= 0)
                            {
                                canTurn = false;
                                // A dash of -2000 × step, which is -40 units/s at a 0.02 s step.
                                // The x does not follow the camera, so the dash carries the bat
                                // across the screen.
                                myRB.velocity = new Vector2(-2000f * Time.deltaTime, 0f);
                                
                                
                                
                                headButtTimerRight = Random.Range(20,30);
                                headButtAttackRight = false;
                                
                            }
                        }

                        goldThunder.GetComponent<Rigidbody2D>().transform.position = myRB.transform.position;
                        goldThunder.GetComponent<Rigidbody2D>().velocity = myRB.velocity;


                        


                        // Reaching center-8 ends the dash and starts the left lane. The left-lane
                        // block runs later in this tick and replaces the dash velocity with a
                        // vertical one.
                        if (transform.position.x <= center.transform.position.x - 8)
                        {
                            goldThunder.SetActive(false);
                            canTurn = true;
                            rightSide = false;
                            stillMovingLeftSide = true;
                            gotToLeftSide = true;
                            leftSide = true;
                        }
                    }


                    if (leftSide)
                    {
                        if (gotToLeftSide)
                        {
                            int upOrDown = Random.Range(0, 2);
                            switch (upOrDown)
                            {
                                case 0:
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, -500 * Time.deltaTime);
                                    gotToLeftSide = false;
                                    break;
                                case 1:
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, 500 * Time.deltaTime);
                                    gotToLeftSide = false;
                                    break;
                            }
                        }

                        if (stillMovingLeftSide)
                        {
                            if (stopAndHitTimerL > 0)
                            {
                                stopAndHitTimerL--;
                            }
                            if (stopAndHitTimerL <= 0)
                            {
                                myRB.velocity = new Vector2(cameraRB.velocity.x, 0);
                                stillMovingLeftSide = false;
                                headButtAttackLeftSide = true;
                                stopAndHitTimerL = Random.Range(50, 150);
                            }
                        }

                        if (headButtAttackLeftSide)
                        {
                            goldThunder.SetActive(true);
                            if (headButtTimerL > 0)
                            {
                                headButtTimerL--;
                            }
                            if (headButtTimerL <= 0)
                            {
                                canTurn = false;
                                // Mirror dash to the right.
                                myRB.velocity = new Vector2(2000f * Time.deltaTime, 0f);
                                headButtTimerL = Random.Range(20, 30);
                                headButtAttackLeftSide = false;
                            }
                        }
                        goldThunder.GetComponent<Rigidbody2D>().transform.position = myRB.transform.position;
                        goldThunder.GetComponent<Rigidbody2D>().velocity = myRB.velocity;
                        // Reaching center+7 starts the right lane. The right-lane block runs
                        // earlier in the tick, so the dash continues until the next tick.
                        if (transform.position.x >= center.transform.position.x + 7)
                        {
                            goldThunder.SetActive(false);
                            canTurn = true;
                            leftSide = false;
                            stillMoving = true;
                            gotToRightSide = true;
                            rightSide = true;
                        }
                    }

                    if (goToStageOneTimerFromStageThree > 0)
                    {
                        goToStageOneTimerFromStageThree--;
                    }
                    if (goToStageOneTimerFromStageThree <= 0)
                    {
                        // The return happens only while the bat is in the right lane before its
                        // stop. Otherwise the timer stays at zero and the check repeats each tick.
                        if (rightSide && stillMoving)
                        {
                            int UpOrDown = Random.Range(0, 2);
                            switch (UpOrDown)
                            {
                                case 0:
                                    // Teleports to 8 units right of the camera at the camera's
                                    // height and resumes the stage-one bob, using the current
                                    // moveSpeed, which stage three may have left at 500.
                                    transform.position = new Vector2(cameraRB.transform.position.x + 8f, cameraRB.transform.position.y);
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime);
                                    break;
                                case 1:
                                    transform.position = new Vector2(cameraRB.transform.position.x + 8f, cameraRB.transform.position.y);
                                    myRB.velocity = new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime);
                                    break;
                            }
                            goldThunder.SetActive(false);
                            stageThree = false;
                            stageOne = true;
                            timeToShoot = 450;
                            goToStageOneTimerFromStageThree = 600;
                            gotToRightSide = false;
                            rightSide = false;
                            stillMoving = false;
                        }
                    }
                    

                }
            }
           
        }

        // This runs after the stage logic in the same tick, so the zero velocity overrides what a
        // stage set. The stages keep running until winDelayTimer runs out. winLevel is not set
        // again once the final fight has begun.
        if (health <= 0)
        {
            
            myRB.velocity = new Vector2(0, 0);
            mySR.material = spriteMaterial;
            // Hides the thunder in case the bat dies mid-dash.
            goldThunder.SetActive(false);
            if (winDelayTimer > 0)
            {
                winDelayTimer--;
            }

            if(winDelayTimer <= 0 && !finalFight)
            {
                stageOne = false;
                stageOneFirstMove = false;
                stageTwo = false;

                stageThree = false;
                winLevel = true;

                winDelayTimer = 0;
            }
        }


        if(winLevel)
        {
            if(moveAndDieTimer > 0)
            {
                // Moves 0.09 units per tick toward center+5. Once there, Vector2.MoveTowards
                // returns the target exactly.
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 5f, center.transform.position.y), 0.09f);
            }
            if(flashENDTimer > 0)
            {
                flashENDTimer--;
            }
            if(flashENDTimer >= 4 && flashENDTimer <= 5)
            {
                mySR.color = new Color(255f, 0f, 255f, 1f);
            }

            if (flashENDTimer >= 2 && flashENDTimer <= 3)
            {
                mySR.color = new Color(0f, 255f, 255f, 1f);
            }

            if (flashENDTimer >= 0 && flashENDTimer <= 1)
            {
                mySR.color = new Color(1f, 58 / 255f, 0f, 1f);
            }

            if(flashENDTimer <= 0)
            {
                flashENDTimer = 5;
            }
            if(explodeTimer > 0)
            {
                // Exact comparison works because MoveTowards lands exactly on center+5, so the
                // countdown only runs after arrival.
                if(transform.position.x == center.transform.position.x + 5)
                {
                    if(transform.position.y == center.transform.position.y)
                    {
                        stageFour = false;
                        explodeTimer--;
                    }
                }
                

            }

            if(explodeTimer <= 0)
            {
                stageFour = true;
                explodeTimer = 0;
            }
           
            

        }

        if (stageFour)
        {
            if(explode)
            {
                // InvokeRepeating is called every tick while in stage four, so the explode flag
                // makes it start once: first call after 1 s, then every 0.1 s.
                InvokeRepeating("Explosions", 1, 0.1f);
                explode = false;
            }

            if(forceStop)
            {
                CancelInvoke("Explosions");
                forceStop = false;
            }

            // Until this timer reaches zero, the winLevel block pulls back toward center+5 by the
            // same 0.09 step, so the bat stays near that spot while the explosions start.
            if(moveAndDieTimer > 0)
            {
                moveAndDieTimer--;
            }
            if (moveAndDieTimer <= 0)
            {
                moveAndDie = true;
                moveAndDieTimer = 0;
            }

            if(moveAndDie)
            {
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 12f, center.transform.position.y), 0.09f);

            }
            
            // Ends the death run. Clearing winLevel and stageFour here stops both MoveTowards
            // pulls.
            if(transform.position.x >= center.transform.position.x + 12)
            {
                winLevel = false;
                stageFour = false;
                CancelInvoke("Explosions");
                
                lastExplode = true;
                finalFight = true;
            }
        }



        if(lastExplode)
        {
            // Starts a second repeating burst after a 2 s delay that no shown code cancels.
            InvokeRepeating("FinalFightExplosions", 2, 0.1f);
            lastExplode = false;
        }
        if(finalFight)
        {
            if (flashENDTimer > 0)
            {
                flashENDTimer--;
            }
            if (flashENDTimer >= 4 && flashENDTimer <= 5)
            {
                mySR.color = new Color(255f, 0f, 255f, 1f);
            }

            if (flashENDTimer >= 2 && flashENDTimer <= 3)
            {
                mySR.color = new Color(0f, 255f, 255f, 1f);
            }

            if (flashENDTimer >= 0 && flashENDTimer <= 1)
            {
                mySR.color = new Color(1f, 58 / 255f, 0f, 1f);
            }

            if (flashENDTimer <= 0)
            {
                flashENDTimer = 5;
            }
            // Set every tick, so the sign Flip puts on x lasts only until the next tick.
            transform.localScale = new Vector2(3.5f, 3.5f);
            // Moves left toward center+7. Once exactly there, the position is pinned to that spot.
            if (transform.position.x > center.transform.position.x+ 7)
            {
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 7f, center.transform.position.y), .09f);
            }
            else if(transform.position.x == center.transform.position.x + 7)
            {
                transform.position = new Vector2(center.transform.position.x + 7f, center.transform.position.y);
            }

        }


        // keep the bat inside the camera's vertical bounds, unless on final level
        if (!winLevel && !finalFight)
        {
            // Past the bounds (+4.5 above, -4.3 below the camera) the vertical velocity is
            // reversed each tick until the bat is back inside. This overrides stage two's zero y
            // after a teleport outside the band.
            if (myRB.transform.position.y > cameraRB.transform.position.y + 4.5f)
            {
                
                if(stageThree)
                {
                    moveSpeed = 500;
                }

                myRB.velocity = new Vector2(cameraRB.velocity.x, -moveSpeed * Time.deltaTime);

            }

            if (myRB.transform.position.y < cameraRB.transform.position.y - 4.3f)
            {
                if(stageThree)
                {
                    moveSpeed = 500;
                }

                myRB.velocity = new Vector2(cameraRB.velocity.x, moveSpeed * Time.deltaTime);
            }
        }
        

        // White flash on a hit. After three ticks the current stage's tint and the normal material
        // are restored.
        if(hit)
        {
            mySR.color = Color.white;
            mySR.material = newMaterial;
            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                if(stageOne)
                {
                    mySR.color = new Color(255f, 0f, 255f, 1f);
                }
                if(stageTwo)
                {
                    mySR.color = new Color(0f, 255f, 255f, 1f);
                }
                if(stageThree)
                {
                    mySR.color = new Color(1f, 58 / 255f, 0f, 1f);
                }

                mySR.material = spriteMaterial;
                hit = false;
                gotHit = 3;
            }
        }

        

        // Turns toward the player unless a dash has cleared canTurn.
        if (player.transform.position.x > transform.position.x && facingLeft && canTurn)
        {
            Flip();
        }
        if (player.transform.position.x < transform.position.x && !facingLeft && canTurn)
        {
            Flip();
        }

    }

    /// <summary>
    /// Mirrors the sprite by negating the x scale and records the new facing.
    /// </summary>
    private void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
    }


    /// <summary>
    /// Each call spawns one effect and one bomb at separate random spots: x 0.5 to 3 units right, y
    /// -1 to 2 (int range). The two cases differ only in which is spawned first.
    /// </summary>
    private void Explosions()
    {
        int randomSpot = Random.Range(0, 2);

        switch (randomSpot)
        {
            case 0:
                Instantiate(explosionFX, new Vector2(transform.position.x + Random.Range(.5f, 3f), transform.position.y + Random.Range(-1, 3)), Quaternion.identity);
                Instantiate(explosionBomb, new Vector2(transform.position.x + Random.Range(.5f, 3f), transform.position.y + Random.Range(-1, 3)), Quaternion.identity);
                break;
            case 1:
                Instantiate(explosionBomb, new Vector2(transform.position.x + Random.Range(.5f, 3f), transform.position.y + Random.Range(-1, 3)), Quaternion.identity);
                Instantiate(explosionFX, new Vector2(transform.position.x + Random.Range(.5f, 3f), transform.position.y + Random.Range(-1, 3)), Quaternion.identity);
                break;
        }
    }


    /// <summary>
    /// Wider spread for the final fight: x 2 to 3 and y -4 to 4 (int ranges), relative to the bat.
    /// </summary>
    private void FinalFightExplosions()
    {
        int randomSpot = Random.Range(0, 2);

        switch (randomSpot)
        {
            case 0:
                Instantiate(explosionFX, new Vector2(transform.position.x + Random.Range(2,4), transform.position.y + Random.Range(-4, 5)), Quaternion.identity);
                Instantiate(explosionBomb, new Vector2(transform.position.x + Random.Range(2, 4), transform.position.y + Random.Range(-4, 5)), Quaternion.identity);
                break;
            case 1:
                Instantiate(explosionBomb, new Vector2(transform.position.x + Random.Range(2, 4), transform.position.y + Random.Range(-4, 5)), Quaternion.identity);
                Instantiate(explosionFX, new Vector2(transform.position.x + Random.Range(2, 4), transform.position.y + Random.Range(-4, 5)), Quaternion.identity);
                break;
        }
    }
}
