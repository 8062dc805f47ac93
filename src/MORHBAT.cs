/*
 * Drives one enemy that shows a warning eight units ahead, drifts left and then, once inside a
 * window right of the camera and still right of the player, alternates between an upper lane near
 * y = 11 and a lower lane near y = -11. Start picks the first lane from its height against the
 * camera. Each lane counts a timer down, flashes and thins the sprite, moves into the lane, fires
 * a shot pair while twoShots lasts, and hands over to the other lane through readyToGo, wasUp and
 * wasDown. Trigger hits subtract damage and start a short flash and knockback; at zero health the
 * enemy may drop a pickup, scores and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MORHBAT : MonoBehaviour
{
    /// <summary>
    /// Tint read in Start; each flash ends by restoring it together with spriteMaterial.
    /// </summary>
    private Color origColor;
    public int health;
    SpriteRenderer mySR;
    Rigidbody2D myRB;
    public Material material;
    public Material spriteMaterial;

    public GameObject powerThingBig;
    public GameObject powerThingSmall;
    public GameObject powerForPlayer;
    public GameObject blood;
    public GameObject warning;

    /// <summary>
    /// Looked up by name in Start, so a scene without an object named GameManager makes Start
    /// throw.
    /// </summary>
    GMTWELVE gameManager;
    /// <summary>
    /// Steps of hit flash left; every trigger hit resets it to 5.
    /// </summary>
    int gotHit = 5;
    bool hit;
    bool readyToGo;
    float howFarToBlink;
    bool canShoot = true;
    /// <summary>
    /// Lane whose countdown is running; Start sets one of the two.
    /// </summary>
    public bool upSpot;
    public bool downSpot;

    /// <summary>
    /// Record which lane finished last so the readyToGo block arms the opposite one.
    /// </summary>
    public bool wasUp;
    public bool wasDown;

    /// <summary>
    /// Step counts set in the inspector for the first pass; each is reset to 50 after its lane
    /// finishes.
    /// </summary>
    public int moveDownTimer;
    public int moveUpTimer;
    /// <summary>
    /// Shot pairs left; each lane finish that fires spends one, and at zero the enemy keeps cycling
    /// lanes without firing.
    /// </summary>
    public int twoShots;

    public GameObject blastCenter;
    public GameObject blastUp;
    public GameObject blastDown;



    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
        gameManager = GameObject.Find("GameManager").GetComponent<GMTWELVE>();
       
        // Initial drift; FixedUpdate rewrites the velocity on every step while the enemy is right
        // of the player and not hit.
        myRB.velocity = new Vector2(-10 * Time.deltaTime , 0);

        Instantiate(warning, new Vector2(transform.position.x - 8 , transform.position.y), Quaternion.identity);

        // Caps the lifetime at 12 seconds whatever lane state the enemy is in.
        Destroy(gameObject, 12);

        // Above the camera centre the first lane is always the upper one and below it always the
        // lower one; only at exactly the camera's height does a six-way roll pick either, three
        // cases each. Every case also sets howFarToBlink to 1, 1.5 or 2.
        if(transform.position.y > GameObject.Find("Main Camera").transform.position.y)
        {
            switch(Random.Range(0,3))
            {
                case 0:

                    upSpot = true;
                    howFarToBlink = 2;

                    break;

                case 1:

                    upSpot = true;
                    howFarToBlink = 1.5f;

                    break;

                case 2:

                    upSpot = true;
                    howFarToBlink = 1;

                    break;

            }
        }

        if (transform.position.y == GameObject.Find("Main Camera").transform.position.y)
        {
            switch (Random.Range(0, 6))
            {
                case 0:

                    upSpot = true;
                    howFarToBlink = 2;

                    break;

                case 1:

                    upSpot = true;
                    howFarToBlink = 1.5f;

                    break;

                case 2:

                    upSpot = true;
                    howFarToBlink = 1;

                    break;

                case 3:

                    downSpot = true;
                    howFarToBlink = 1.5f;

                    break;

                case 4:

                    downSpot = true;
                    howFarToBlink = 2;

                    break;

                case 5:

                    downSpot = true;
                    howFarToBlink = 1;

                    break;
            }
        }



        if (transform.position.y < GameObject.Find("Main Camera").transform.position.y)
        {
            switch (Random.Range(0, 3))
            {


                case 0:

                    downSpot = true;
                    howFarToBlink = 1.5f;

                    break;

                case 1:

                    downSpot = true;
                    howFarToBlink = 2;

                    break;

                case 2:

                    downSpot = true;
                    howFarToBlink = 1;

                    break;

            }
        }
    }

    /// <summary>
    /// Blocks run in order and later ones overwrite velocity, material and colour written earlier
    /// in the same step, so the hit block has the final say.
    /// </summary>
    private void FixedUpdate()
    {
        if (transform.position.x > GameObject.Find("BlueHeadPlayer").transform.position.x)
        {

            // Lane behaviour starts only within camera x + 8 + orthographicSize / 2.5; for example
            // orthographicSize 5 gives camera x + 10.
            if (transform.position.x <= GameObject.Find("Main Camera").transform.position.x + 8 + GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize / 2.5f)
            {
                if (upSpot)
                {
                    // While the timer runs the sprite is restored to full width and normal look;
                    // the checks below override that from 30 steps left.
                    if(moveDownTimer > 0)

                    {
                        mySR.material = spriteMaterial;
                        mySR.color = origColor;
                        transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(1, transform.localScale.y), 1);
                        moveDownTimer--;
                    }

                    // Runs after the restore above in the same step, so the white flash material
                    // holds for the last 30 steps.
                    if (moveDownTimer <= 30)
                    {
                       
                        mySR.color = Color.white;
                        mySR.material = material;
                    }

                    if (moveDownTimer <= 20)
                    {
                        // MoveTowards with a maximum step of 1 covers the 0.95 gap between width 1
                        // and 0.05 in one call, so from 20 steps left the sprite ends every step
                        // thin.
                        transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(.05f, transform.localScale.y), 1);
                    }

                    // In the last steps the enemy slides toward y = 11 at 0.5 per step;
                    // MoveTowards lands exactly on 11 once within reach, letting the equality test
                    // below pass and nudge it up to one unit toward 11 plus a value from -3 to 2.
                    if (moveDownTimer < 5)
                    {
                        if(transform.position.y != 11)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, 11), .5f);
                        }

                        if (transform.position.y == 11)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, 11 + Random.Range(-3, 3)), 1);
                        }
                    }

                    // Fires two blastCenter copies one unit above and below, only while still
                    // right of the player and twoShots is positive, then resets the timer to 50
                    // and sets readyToGo so the handover runs later in this same step.
                    if (moveDownTimer <= 0)
                    {
                        if (transform.position.x > GameObject.Find("BlueHeadPlayer").transform.position.x)
                        {
                            if (canShoot)
                            {
                                if (twoShots > 0)
                                {
                                    Instantiate(blastCenter, new Vector2(transform.position.x, transform.position.y + 1), Quaternion.identity);

                                    Instantiate(blastCenter, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.identity);
                                }

                                if (twoShots > 0)
                                {
                                    twoShots--;
                                }
                                
                            }
                        }
                        
                        mySR.material = spriteMaterial;
                        mySR.color = origColor;
                        upSpot = false;
                        wasUp = true;
                        wasDown = false;
                        readyToGo = true;
                        moveDownTimer = 50;                       
                    }
                }

                // Restores the look, resumes drift and arms the opposite lane; clearing readyToGo
                // limits it to one pass per lane finish.
                if (readyToGo)
                {
                    mySR.material = spriteMaterial;
                    mySR.color = origColor;
                    myRB.velocity = new Vector2(-10 * Time.deltaTime, 0);

                    canShoot = true;

                    if (wasUp)
                    {
                        downSpot = true;
                        readyToGo = false;
                    }

                    if(wasDown)
                    {
                        upSpot = true;
                        readyToGo = false;
                    }
                }

                // Lower lane mirrors the upper one, counting moveUpTimer and heading for y = -11.
                if (downSpot)
                {
                    if (moveUpTimer > 0)
                    {
                        mySR.material = spriteMaterial;
                        mySR.color = origColor;
                        transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(1, transform.localScale.y), 1);
                        moveUpTimer--;
                    }

                    if (moveUpTimer <= 30)
                    {
                        mySR.material = material;
                        mySR.color = Color.white;
                    }

                    if (moveUpTimer <= 20)
                    {
                        transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(.05f, transform.localScale.y), 1);
                    }

                    if (moveUpTimer < 5)
                    {
                        if(transform.position.y != -11)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, -11), .5f);
                        }

                        if (transform.position.y == -11)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, -11 + Random.Range(-3, 3)), 1);
                        }
                    }

                    if (moveUpTimer <= 0)
                    {
                        if (transform.position.x > GameObject.Find("BlueHeadPlayer").transform.position.x)
                        {
                            if (canShoot)
                            {
                                if (twoShots > 0)
                                {
                                    Instantiate(blastCenter, new Vector2(transform.position.x, transform.position.y + 1), Quaternion.identity);

                                    Instantiate(blastCenter, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.identity);
                                }

                                if (twoShots > 0)
                                {
                                    twoShots--;
                                }
                             
                            }
                        }
                        
                        mySR.material = spriteMaterial;
                        mySR.color = origColor;
                        wasUp = false;
                        wasDown = true;
                        readyToGo = true;
                        downSpot = false;
                        moveUpTimer = 50;
                       
                    }
                }



            }


        }

        // Once two units behind the player the enemy speeds left, flashes, squashes to height 0.05
        // and has removal requested after 5 seconds on every step while this holds.
        if (transform.position.x < GameObject.Find("BlueHeadPlayer").transform.position.x - 2)
        {
            myRB.velocity = new Vector2(-600 * Time.deltaTime, 0);

            mySR.material = material;
            mySR.color = Color.white;

            transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(1, .05f), 1);
            Destroy(gameObject, 5);
        }

        // Destroy takes effect only after the current frame's updates, so enabled = false stops
        // further physics steps in that frame from scoring the same enemy again.
        if (health <= 0)
        {
            // Int Random.Range excludes its upper bound, so randomInt is 0 and the drop roll
            // always happens; of the values 0–99, 0–45 drop powerThingBig, 46–90 powerThingSmall,
            // 99 powerForPlayer and 91–98 nothing.
            int randomInt = Random.Range(0, 1);
            int GenerateRandomCrystal = Random.Range(0, 100);

            if (randomInt == 0)
            {
                if (GenerateRandomCrystal >= 0 && GenerateRandomCrystal <= 45)
                {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));

                }

                if (GenerateRandomCrystal >= 46 && GenerateRandomCrystal <= 90)
                {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));

                }

                if (GenerateRandomCrystal >= 99 && GenerateRandomCrystal <= 100)
                {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                }
            }

            

            AddScore();
            Instantiate(blood, transform.position, Quaternion.identity);
            Destroy(gameObject);
            enabled = false;
                
        }

        // Without a hit the enemy keeps its slow drift and normal animation speed while right of
        // the player.
        if (!hit)
        {
            if (transform.position.x > GameObject.Find("BlueHeadPlayer").transform.position.x)
            {

                myRB.velocity = new Vector2(-10 * Time.deltaTime, 0);
                GetComponent<Animator>().speed = 1;
            }
        }

        // A hit pushes the enemy right at half animation speed; from gotHit 5 the count steps 4,
        // 3, 2, 1, 0 and the flash clears on the fifth step.
        if (hit)
        {
            GetComponent<Animator>().speed = .5f;

            myRB.velocity = new Vector2(100 * Time.deltaTime, 0);
        }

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
                mySR.color = origColor;
                mySR.material = spriteMaterial;
              
                hit = false;


            }
        }

    }

    /// <summary>
    /// Called only from the death branch in FixedUpdate, once before removal.
    /// </summary>
    public void AddScore()
    {
        gameManager.GmAddScore();
    }

    public void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }
  

    /// <summary>
    /// Each matching tag subtracts damage and restarts the flash: Lazer 3, PowerLazer 4,
    /// RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10, TornadoBlast 25; other tags change nothing.
    /// Health may go negative and death is handled in the next FixedUpdate, e.g. 20 hit by
    /// TornadoBlast becomes -5.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health = health - 3;
            hit = true;
            gotHit = 5;

        }

        if (target.gameObject.tag == "PowerLazer")
        {
            health = health - 4;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health = health - 5;
            hit = true;
            gotHit = 5;

        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health = health - 6;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health = health - 10;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            health = health - 25;
            hit = true;
            gotHit = 5;
        }

    }
}
