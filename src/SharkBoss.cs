/*
 * Drives a shark boss fight from FixedUpdate as a chain of flag-driven phases. The boss rides
 * along with the scrolling stageScreen during the intro, then swims in. At low sea level it
 * repeats an open-mouth shooting and bite cycle, with an optional chew sequence. After each
 * emptied health bar it retreats, and it explodes once lives run out. Phases hand off by setting
 * shared fields and countdown timers that persist between physics steps, while OnTriggerEnter2D
 * lowers health only when lowSeaLevel is set and FixedUpdate turns health at or below zero into a
 * lost life.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharkBoss : MonoBehaviour
{
    /// <summary>
    /// Bite cycle countdown at low sea level: above 100 the mouth opens, 1 to 100 the jaws close,
    /// and 0 resets it to 110.
    /// </summary>
    public int biteTimerLowSeaLevel = 110;
    public bool intro = true;
    /// <summary>
    /// Each emptied health bar costs one life; the knockdown branches in FixedUpdate handle only 1,
    /// 2 or 3 remaining.
    /// </summary>
    public int lives;
    public int health;
    public Slider healthBAR;
    private Rigidbody2D myRB;
    private SpriteRenderer mySR;
    public Material material;
    public Material spriteMaterial;
    /// <summary>
    /// Steps left in the hit flash; every accepted hit sets it to 5.
    /// </summary>
    private int gotHit = 2;
    public GameObject explosionNew;
    public GameObject explosion;
    public GameObject splashEffect;
    public GameObject playerObject;
    public Animator myAnim;
    public int floatOnTimer;
    public GameObject stageScreen;
    public GameObject startLowSeaStage;
    private bool hit = false;
    private bool hurt = false;
    /// <summary>
    /// Drives the red blink during a knockdown; it loops from 10 down to 0.
    /// </summary>
    private int gotHurt = 5;
    public GameObject sharkBlast;
    public int lowSeaShootingTimer = 20;
    public bool tryToShoot = true;
    public bool lowSeaLevel = false;
    public bool highSeaLevel = false;
    public bool chewPlayerUp = false;
    /// <summary>
    /// Steps of chewing left once stopChewingHim is set; reset to 100 when chewing ends.
    /// </summary>
    private int leaveChewUp = 100;
    public bool stopChewingHim = false;
    public int biteHimTimer = 5;
    public bool keepCounting = true;
    public bool splashWater = true;
    public bool enterScene = true;
    public bool setUpBattle = true;
    public bool missPlayer = false;
    public GameObject eastBorder;
    private bool waterStars = false;
    private bool goBack = false;
    private bool downBoss = false;
    /// <summary>
    /// Allows one life loss per emptied bar; cleared on the loss and set again when health is
    /// restored.
    /// </summary>
    private bool firstTime = true;
    /// <summary>
    /// Knockdown length in physics steps: the first lasts 150, and every later one lasts 250
    /// because the reset writes 250.
    /// </summary>
    public int goBackTimer = 150;
    /// <summary>
    /// Value health is restored to after a knockdown, while healthBAR.maxValue is taken from the
    /// starting health in Start.
    /// </summary>
    public int maxHealth = 0;
    /// <summary>
    /// Steps the boss keeps shooting in each open-mouth phase before the bite timer resumes
    /// counting.
    /// </summary>
    public int stopShootingTimer = 250;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();
        // The slider range is fixed once here from the starting health; later refills use
        // maxHealth instead.
        healthBAR.maxValue = health;
    }

    void FixedUpdate()
    {
        // The bar mirrors health every physics step, so the damage handler never touches it.
        healthBAR.value = health;

        if (intro)
        {
            // Copying the screen's velocity keeps the boss fixed relative to the scrolling view
            // during the intro.
            myRB.velocity = stageScreen.GetComponent<Rigidbody2D>().velocity;

            if(startLowSeaStage != null)
            {
                // The intro ends when the screen reaches the marker object; destroying the marker
                // makes the null check skip this test afterwards, and with no marker set the intro
                // never ends.
                if(stageScreen.transform.position.x >= startLowSeaStage.transform.position.x)
                {
                    intro = false;
                    Destroy(startLowSeaStage);
                }
            }
        }
       
        // This runs on every step while lives are zero or less, so two explosions spawn at random
        // offsets each step until the delayed Destroy removes the boss; the phase logic below
        // keeps running meanwhile.
        if(lives <= 0)
        {
            mySR.material = spriteMaterial;
            Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-5f, 8f), transform.position.y + Random.Range(-2f, 5f)), Quaternion.identity);
            Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-5f, 8f), transform.position.y + Random.Range(-2f, 5f)),Quaternion.identity);
            Destroy(gameObject, 3f);
        }
        if (!intro)
        {
            // Without firstTime, lives would drop on every step that health stays at or below
            // zero. Example: lives 3 and health -2 give lives 2 and start a knockdown, and no
            // further loss happens until health is refilled.
            if (health <= 0 && firstTime && lives > 0)
            {
                lives--;
                hurt = true;
                downBoss = true;
                firstTime = false;
            }

            // After the last life is lost, lives is 0 and none of the three branches match, so the
            // lives check above destroys the boss on the next step.
            if (downBoss)
            {
                if (lives == 1)
                {
                    // While the knockdown timer runs, lowSeaLevel stays false, which halts the
                    // bite cycle and makes OnTriggerEnter2D ignore all damage.
                    if (goBackTimer > 0)
                    {
                        hurt = true;
                        goBackTimer--;
                        myAnim.SetBool("StartOpenBite", true);
                        lowSeaLevel = false;
                        waterStars = true;

                    }

                    // At the end of the knockdown, health refills, a new life loss is allowed, and
                    // the bite cycle resumes; hurt is cleared, so the blink below is skipped in
                    // this same step.
                    if (goBackTimer <= 0)
                    {
                        health = maxHealth;
                        firstTime = true;
                        lowSeaLevel = true;
                        mySR.color = Color.white;
                        mySR.material = spriteMaterial;
                        hurt = false;
                        goBackTimer = 250;
                        downBoss = false;
                    }
                    //Let the boss leave the scene.
                    if (transform.position.x > stageScreen.transform.position.x - 10f)
                    {
                        // The boss drifts left 5 units slower than the screen until it is 10 units
                        // behind the screen's position, then matches the screen's speed to hold
                        // there.
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x - 5, 0);
                    }
                    if (transform.position.x <= stageScreen.transform.position.x - 10f)
                    {
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x, 0);
                    }

                    if (hurt)
                    {
                        // The blink loops through gotHurt: values 9 to 6 show the flash material
                        // for four steps, and 5 to 1 plus 0 show the plain sprite for six, all
                        // tinted red; the first loop starts from 5, so it begins unflashed.
                        if (gotHurt > 0)
                        {
                            gotHurt--;
                        }
                        if (gotHurt > 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = material;
                        }
                        if (gotHurt <= 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = spriteMaterial;
                        }
                        if (gotHurt <= 0)
                        {
                            gotHurt = 10;
                        }
                    }
                }

                // This knockdown is identical to the one-life branch, so a change to one must be
                // repeated in the other two to keep behaviour equal across lives.
                if (lives == 2)
                {
                    if (goBackTimer > 0)
                    {
                        hurt = true;
                        goBackTimer--;
                        myAnim.SetBool("StartOpenBite", true);
                        lowSeaLevel = false;
                        waterStars = true;

                    }

                    if (goBackTimer <= 0)
                    {

                        health = maxHealth;
                        firstTime = true;
                        lowSeaLevel = true;
                        mySR.color = Color.white;
                        mySR.material = spriteMaterial;
                        hurt = false;
                        goBackTimer = 250;
                        downBoss = false;
                    }
                    //Let the boss leave the scene.
                    if (transform.position.x > stageScreen.transform.position.x - 10f)
                    {
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x - 5, 0);
                    }
                    if (transform.position.x <= stageScreen.transform.position.x - 10f)
                    {
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x, 0);
                    }

                    if (hurt)
                    {
                        if (gotHurt > 0)
                        {
                            gotHurt--;
                        }
                        if (gotHurt > 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = material;
                        }
                        if (gotHurt <= 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = spriteMaterial;
                        }
                        if (gotHurt <= 0)
                        {
                            gotHurt = 10;
                        }
                    }

                    
                }

                // The same knockdown again, for three remaining lives.
                if (lives == 3)
                {
                    if (goBackTimer > 0)
                    {
                        hurt = true;
                        goBackTimer--;
                        myAnim.SetBool("StartOpenBite", true);
                        lowSeaLevel = false;
                        waterStars = true;

                    }

                    if (goBackTimer <= 0)
                    {

                        health = maxHealth;
                        firstTime = true;
                        lowSeaLevel = true;
                        mySR.color = Color.white;
                        mySR.material = spriteMaterial;
                        hurt = false;
                        goBackTimer = 250;
                        downBoss = false;
                    }
                    //Let the boss leave the scene.
                    if (transform.position.x > stageScreen.transform.position.x - 10f)
                    {
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x - 5, 0);
                    }
                    if (transform.position.x <= stageScreen.transform.position.x - 10f)
                    {
                        myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x, 0);
                    }

                    if (hurt)
                    {
                        if (gotHurt > 0)
                        {
                            gotHurt--;
                        }
                        if (gotHurt > 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = material;
                        }
                        if (gotHurt <= 5)
                        {
                            mySR.color = Color.red;
                            mySR.material = spriteMaterial;
                        }
                        if (gotHurt <= 0)
                        {
                            gotHurt = 10;
                        }
                    }
                }
                
            }

                // The entrance runs once after the intro: the boss races right at 13 units over
                // screen speed until it reaches the screen position, then falls back to 10 units
                // behind it and hands over to the low sea bite cycle.
                if (enterScene)
                {
                    if (setUpBattle)
                    {
                        if (transform.position.x < stageScreen.transform.position.x + 10f)
                        {
                            myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x + 13, 0);
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(2, 3), transform.position.y + 2f), Quaternion.identity);
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(0, 1), transform.position.y + 2f), Quaternion.identity);

                            myAnim.SetBool("StartCloseBite", false);
                            myAnim.SetBool("StartOpenBite", true);


                        }
                        // Both position tests can hold in one step when the boss is between the
                        // screen position and 10 units ahead; this test runs second, so its
                        // closed-mouth flags win.
                        if (transform.position.x >= stageScreen.transform.position.x)
                        {
                            myAnim.SetBool("StartOpenBite", false);
                            myAnim.SetBool("StartCloseBite", true);
                            setUpBattle = false;
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(8, 9), transform.position.y + 2f), Quaternion.identity);
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(6, 7), transform.position.y + 2f), Quaternion.identity);
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(4, 5), transform.position.y + 2f), Quaternion.identity);
                            Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(2, 3), transform.position.y + 2f), Quaternion.identity);

                        }
                    }
                    if (!setUpBattle)
                    {
                        if (transform.position.x > stageScreen.transform.position.x - 10f)
                        {
                            myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x - 5, 0);
                        }
                        // Reaching the hold point behind the screen starts the low sea phase and
                        // ends the entrance for good.
                        if (transform.position.x <= stageScreen.transform.position.x - 10f)
                        {
                            myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x, 0);
                            lowSeaLevel = true;
                            enterScene = false;
                        }
                    }
                }

            


            if (lowSeaLevel)
            {
                // Locking to the screen's speed overrides any velocity set earlier in this step.
                myRB.velocity = new Vector2(stageScreen.GetComponent<Rigidbody2D>().velocity.x, 0);

                if (biteTimerLowSeaLevel > 0)
                {
                    // keepCounting freezes this timer while the mouth is open and shooting; the
                    // end of the shooting window or of chewing turns it back on.
                    if (keepCounting)
                    {
                        biteTimerLowSeaLevel--;
                    }

                }

                //Open mouth to miss the player.
                if (missPlayer == false)
                {
                    // From a reset of 110, the first counted step gives 109, which opens the mouth
                    // and freezes the timer; missPlayer stops this from firing again as counting
                    // later passes 109 down to 101.
                    if (biteTimerLowSeaLevel > 100)
                    {
                        keepCounting = false;
                        myAnim.SetBool("StartOpenBite", true);
                        missPlayer = true;
                        splashWater = true;
                    }

                }

                //Bite down;
                if (biteTimerLowSeaLevel > 0 && biteTimerLowSeaLevel <= 100)
                {
                    // From 100 down to 1 the jaws stay closed; splashWater limits the four
                    // splashes to the first step of this window, and tryToShoot is re-armed for
                    // the next open phase.
                    missPlayer = false;
                    myAnim.SetBool("StartOpenBite", false);
                    tryToShoot = true;
                    myAnim.SetBool("StartCloseBite", true);

                    if (splashWater)
                    {
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(8, 9), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(6, 7), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(4, 5), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(2, 3), transform.position.y + 2f), Quaternion.identity);
                        splashWater = false;
                    }

                }



                //reset timer for opening mouth.
                if (biteTimerLowSeaLevel <= 0)
                {
                    // At 0 the close flag clears and the timer returns to 110, so the next counted
                    // step reopens the mouth.
                    myAnim.SetBool("StartCloseBite", false);
                    biteTimerLowSeaLevel = 110;
                }


                //Shoot the sharkBlast.

                if (myAnim.GetBool("StartOpenBite") == true && tryToShoot)
                {
                    // This gate reads the animator's open flag, not the bite timer. From fresh
                    // timers of 20 and 250, blasts fire at steps 20, 40 through 240, twelve in
                    // all; the shot timer carries its remainder into the next window.
                    if (lowSeaShootingTimer > 0)
                    {
                        lowSeaShootingTimer--;
                    }

                    //fire sharkBlast
                    if (lowSeaShootingTimer <= 0)
                    {
                        Instantiate(sharkBlast, new Vector2(transform.position.x + 4, transform.position.y), Quaternion.identity);

                        lowSeaShootingTimer = 20;
                    }

                    if (stopShootingTimer > 0)
                    {
                        stopShootingTimer--;
                    }

                    //stop shooting.
                    if (stopShootingTimer <= 0)
                    {
                        // Ending the window restarts the bite countdown from 109 toward the
                        // closing bite at 100.
                        keepCounting = true;
                        tryToShoot = false;
                        stopShootingTimer = 250;
                    }

                }

                //Chew up the Player.
                if (chewPlayerUp)
                {
                    // Chewing cancels shooting and restarts its window, then runs a separate bite
                    // loop on biteHimTimer.
                    tryToShoot = false;
                    stopShootingTimer = 250;

                    if (biteHimTimer > 0)
                    {
                        // From 20, counts 19 to 6 hold the mouth open, 5 does nothing, 4 and 3
                        // close the jaws with four splashes per step, 2 and 1 wait, and 0 restarts
                        // at 20; the first pass starts at 5, so it bites at once.
                        biteHimTimer--;
                    }

                    //open mouth.
                    if (biteHimTimer > 5)
                    {
                        myAnim.SetBool("StartOpenBite", true);
                    }

                    //Bite Him.
                    if(biteHimTimer < 5 && biteHimTimer > 2)
                    {
                        myAnim.SetBool("StartOpenBite", false);
                        myAnim.SetBool("StartCloseBite", true);

                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(8, 9), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(6, 7), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(4, 5), transform.position.y + 2f), Quaternion.identity);
                        Instantiate(splashEffect, new Vector2(transform.position.x + Random.Range(2, 3), transform.position.y + 2f), Quaternion.identity);
                    }

                    //Reset the bite.
                    if(biteHimTimer <= 0)
                    {
                        myAnim.SetBool("StartCloseBite", false);
                        biteHimTimer = 20;
                    }

                    if (stopChewingHim)
                    {
                        // After stopChewingHim is set, chewing lasts 100 more steps before its
                        // flags clear and the bite timer may count again.
                        if(leaveChewUp > 0)
                        {
                            leaveChewUp--;
                        }
                        if(leaveChewUp <= 0)
                        {
                            keepCounting = true;
                            chewPlayerUp = false;
                            leaveChewUp = 100;
                            stopChewingHim = false;
                        }
                    }

                }

            }
            

        }

        //fix boss sprite.
        if (health > 0 && hit)
        {
            // The hit flag doubles as a brief immunity: the flash lasts five steps (5 down to 0),
            // and OnTriggerEnter2D ignores hits until it clears. While health is at or below zero
            // this block is skipped, so hit stays set until health is refilled.
            mySR.material = material;
            if (gotHit > 0)
            {
                gotHit--;
            }
            
            if(gotHit <= 0)
            {
                mySR.material = spriteMaterial;
                hit = false;
                gotHit = 5;

            }
        }





    }


    /// <summary>
    /// Applies damage by the colliding object's tag, only while lowSeaLevel is set and no hit flash
    /// is running: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
    /// TornadoBlast 25. Health can drop below zero; for example, 20 minus a TornadoBlast leaves -5,
    /// which FixedUpdate still treats as an emptied bar.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {

        if(target.gameObject.tag == "Lazer")
        {
            if(lowSeaLevel)
            {
                if(hit == false)
                {
                    health -= 3;
                    hit = true;
                    gotHit = 5;

                }
            }
            
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            if (lowSeaLevel)
            {
                if (hit == false)
                {
                    health -= 4;
                    hit = true;
                    gotHit = 5;

                }
            }

        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            if (lowSeaLevel)
            {
                if (hit == false)
                {
                    health -= 5;
                    hit = true;
                    gotHit = 5;

                }
            }

        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            if (lowSeaLevel)
            {
                if (hit == false)
                {
                    health -= 6;
                    hit = true;
                    gotHit = 5;

                }
            }

        }
        if (target.gameObject.tag == "PowerBlast")
        {
            if (lowSeaLevel)
            {
                if (hit == false)
                {
                    health -= 10;
                    hit = true;
                    gotHit = 5;

                }
            }

        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            if (lowSeaLevel)
            {
                if (hit == false)
                {
                    health -= 25;
                    hit = true;
                    gotHit = 5;

                }
            }

        }


    }
}
