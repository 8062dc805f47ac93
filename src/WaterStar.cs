using UnityEngine;


public class WaterStar : MonoBehaviour {
    private Color origColor;

    SpriteRenderer enemySR;
    /// <summary>
    /// Number of fixed steps the white hit flash lasts. It is reset to 5 after each flash ends.
    /// </summary>
    int gotHit = 5;

    Rigidbody2D myRB;
    public int health;

    bool hit;

    //Spawned Stars
    public float goUPSpeed;
    public float goRIGHTSpeed;
    public float goLEFTSpeed;
    public float goDOWNSpeed;
    /// <summary>
    /// Counted in fixed steps, not seconds. Start overwrites both for the two clone names, and any
    /// other object name keeps the Inspector values.
    /// </summary>
    public int jumpTimer;
    public int fallTimer;
    public bool falling;
    /// <summary>
    /// Lets the vertical homing velocity be picked only once per star.
    /// </summary>
    public bool oneTime = true;


    //The blood thats gonna shoot out of the star
    public GameObject blood;

    //Pickups
    public GameObject powerForPlayer;
    public GameObject powerThingBig;
    public GameObject powerThingSmall;

    public Material material;
    public Material spriteMaterial;

    public bool isScoreAdded;

    private GMELEVEN gameManager;

    // Use this for initialization
    void Start () {


        //Gets the sprite renderer then sprite renderers child
        enemySR = GetComponentInChildren<SpriteRenderer>();
        myRB = GetComponent<Rigidbody2D>();

        // Start throws if no object named GameManager exists or that object has no GMELEVEN.
        gameManager = GameObject.Find("GameManager").GetComponent<GMELEVEN>();

        origColor = enemySR.color;

        isScoreAdded = false;

        //Destroy each star after allotted time
        Destroy(this.gameObject, 9);

        //Randomize jumps
        int RanJump = Random.Range(0, 4);

        // Random.Range with ints excludes the max, so RanJump is 0 to 3 and default never runs.
        // WaterStarNew always gets 5 fewer jump steps than WaterStar, and fallTimer is 150 either
        // way.
        switch (RanJump)
        {
            case 0:
                if (gameObject.name == "WaterStar(Clone)")
                {
                    jumpTimer = 50;
                    fallTimer = 150;
                }
                if (gameObject.name == "WaterStarNew(Clone)")
                {
                    jumpTimer = 45;
                    fallTimer = 150;
                }
                break;
            case 1:
                if (gameObject.name == "WaterStar(Clone)")
                {
                    jumpTimer = 20;
                    fallTimer = 150;
                }
                if (gameObject.name == "WaterStarNew(Clone)")
                {
                    jumpTimer = 15;
                    fallTimer = 150;
                }
                break;
            case 2:
                if (gameObject.name == "WaterStar(Clone)")
                {
                    jumpTimer = 35;
                    fallTimer = 150;
                }
                if (gameObject.name == "WaterStarNew(Clone)")
                {
                    jumpTimer = 30;
                    fallTimer = 150;
                }
                break;
            case 3:
                if (gameObject.name == "WaterStar(Clone)")
                {
                    jumpTimer = 65;
                    fallTimer = 150;
                }
                if (gameObject.name == "WaterStarNew(Clone)")
                {
                    jumpTimer = 60;
                    fallTimer = 150;
                }
                break;
            default:
                break;
        }
    }


    void FixedUpdate()
    {
        // Both clone types share this flow. They rise with the camera's x velocity for jumpTimer
        // steps, drift sideways for fallTimer steps, then home on the player.
        if (gameObject.name == "WaterStar(Clone)")
        {
            //Not falling
            if (falling == false)
            {
                //If the timer is above zero cause it to countdown
                if (jumpTimer > 0)
                {
                    //Causes one to go up at a speed then begin to compnesate for the movment of the screen
                    myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, goUPSpeed);

                    //Minus to count down the timer
                    jumpTimer--;

                    //Bool check just to see that this one is not falling
                    falling = false;

                }

                //If the timer is at 0 the stop and fall
                if (jumpTimer <= 0)
                {
                    //locked at that state
                    jumpTimer = 0;

                    //These two control and enable the next segment of code which is the falling portion
                    falling = true;
                }
            }


            // This is checked after the rise block, so the step where jumpTimer reaches 0 also
            // runs the first drift step.
            if (falling == true)
            {
                // At the default 0.02 s fixed step, 150 drift steps last 3 seconds.
                if (fallTimer > 0)
                {
                    // for falling I want it to move to the right a bit both for looks and to make players not just worry about the path its
                    //flying but the path its going
                    myRB.velocity = new Vector2(goRIGHTSpeed, 0);
                    fallTimer--;

                }
                // From here on, x moves up to 0.05 units per fixed step toward the player by
                // setting position directly, while the velocity set below keeps acting as well.
                if (fallTimer <= 0)
                {
                    //for this I want to play to track somewhat the play using the move towards function
                    myRB.transform.position = Vector2.MoveTowards(myRB.transform.position, new Vector2(GameObject.Find("BlueHeadPlayer").transform.position.x, myRB.transform.position.y), 0.05f);

                    //This is simple check to just see if its the player is above or below
                    if (oneTime == true)
                    {
                        //So say if the player was below I would want one to go approxetimaley down to the player
                        if (transform.position.y > GameObject.Find("BlueHeadPlayer").transform.position.y)
                        {
                            // Vertical speed is 3 units per second toward the player, and x takes
                            // the camera's velocity at this moment. If both y values are equal
                            // neither branch runs, so oneTime stays true and the check repeats
                            // next step.
                            myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, -3);
                            oneTime = false;
                        }

                        //If the player was above then like above move up to the player
                        if (transform.position.y < GameObject.Find("BlueHeadPlayer").transform.position.y)
                        {
                            myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, 3);
                            oneTime = false;
                        }
                    }

                    fallTimer = 0;

                }
            }
        }

        // Same flow as above, except the drift uses goLEFTSpeed.
        if (gameObject.name == "WaterStarNew(Clone)")
        {
            //Not falling
            if (falling == false)
            {
                //If the timer is above zero cause it to countdown
                if (jumpTimer > 0)
                {
                    //Causes one to go up at a speed then begin to compnesate for the movment of the screen
                    myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, goUPSpeed);

                    //Minus to count down the timer
                    jumpTimer--;

                    //Bool check just to see that this one is not falling
                    falling = false;

                }

                //If the timer is at 0 the stop and fall
                if (jumpTimer <= 0)
                {
                    //locked at that state
                    jumpTimer = 0;

                    //These two control and enable the next segment of code which is the falling portion
                    falling = true;
                }
            }


            if (falling == true)
            {
                if (fallTimer > 0)
                {
                    // for falling I want it to move to the right a bit both for looks and to make players not just worry about the path its
                    //flying but the path its going
                    myRB.velocity = new Vector2(goLEFTSpeed, 0);
                    fallTimer--;

                }
                if (fallTimer <= 0)
                {
                    //for this I want to play to track somewhat the play using the move towards function
                    myRB.transform.position = Vector2.MoveTowards(myRB.transform.position, new Vector2(GameObject.Find("BlueHeadPlayer").transform.position.x, myRB.transform.position.y), 0.05f);

                    //This is simple check to just see if its the player is above or below
                    if (oneTime == true)
                    {
                        //So say if the player was below I would want one to go approxetimaley down to the player
                        if (transform.position.y > GameObject.Find("BlueHeadPlayer").transform.position.y)
                        {
                            myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, -3);
                            oneTime = false;
                        }

                        //If the player was above then like above move up to the player
                        if (transform.position.y < GameObject.Find("BlueHeadPlayer").transform.position.y)
                        {
                            myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, 3);
                            oneTime = false;
                        }
                    }

                    fallTimer = 0;

                }
            }
        }








        if (health <= 0)
        {

            //Generates blood and once destroyed spawn one of these three bad boys
            //POWER THING BIG, POWER THING SMALL, POWER THING FOR WHOLE LEVEL (WILL BE IMPOSSIBLE TO GET ALL TEN)
            Instantiate(blood, transform.position, Quaternion.identity);
            // Destroy is deferred to the end of the frame, so transform.position below still holds
            // the spot where the star died.
            Destroy(gameObject);
            enabled = false;

            //I want to add a 50/50 chance to spawn a power thing
            int powerChance = Random.Range(0, 2);
            // powerChance is 0 or 1 and powerThingRandom is 0 to 99. When powerChance is 0, 0 to
            // 45 drops big, 46 to 90 drops small, 99 drops powerForPlayer, and 91 to 98 drops
            // nothing. Overall that is 23%, 22.5% and 0.5%.
            int powerThingRandom = Random.Range(0, 100);

            //So this is just going to be a simple randomize encase for each chance and a way for me to adjust the probablilty I want.

            //50/50 chance
            if (powerChance == 0)
            {
                // POWER THING BIG
                if (powerThingRandom >= 0 && powerThingRandom <= 45)
                {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                // POWER THING REGULAR
                if (powerThingRandom >= 46 && powerThingRandom <= 90)
                {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                //LAST ONE 
                if (powerThingRandom >= 99 && powerThingRandom <= 100)
                {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

            }
        }
        else
        {
            //Do nothing at all
        }




        // The flash lasts gotHit fixed steps. A new hit during the flash sets hit again but does
        // not restart the count.
        if (hit == true)
        {
            //Changes color to white
            enemySR.color = Color.white;
            enemySR.material = material;

            if (gotHit > 0)
            {
                gotHit--;
            }

            ////Changes the color based to normal after being hit
            if (gotHit <= 0)
            {
                // Above 15 health the star stays tinted red after the flash, and at 15 or less it
                // returns to origColor. For example, 20 health hit by a Lazer drops to 17 and
                // stays red.
                if(health <= 15)
                {
                    enemySR.color = origColor;
                    enemySR.material = spriteMaterial;
                }
                if (health > 15)
                {
                    enemySR.color = Color.red;
                    enemySR.material = spriteMaterial;
                }
                
                hit = false;
                gotHit = 5;
            }

        }










    }

    /// <summary>
    /// Called from the trigger below, once per kill.
    /// </summary>
    void AddScore()
    {
        //After the enemy has been killed, it adds a 1 point in the script
        gameManager.GmAddScore();
    }


    void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }


    /// <summary>
    /// Damage by tag is Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10 and
    /// TornadoBlast 25, and other tags do nothing. Health can go below zero. For example, 12 health
    /// hit by two PowerSonicBooms reaches 0 and scores here once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {


        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
            hit = true;

            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }
        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
            hit = true;
            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
            hit = true;
            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
            hit = true;
            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
            hit = true;

            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;

            //Score count
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();

                //This makes sure that the score has been added only once
                isScoreAdded = true;
            }

        }
    }
}
