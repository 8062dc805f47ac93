/*
 * Runs the level's game state. On Start it loads the persisted retry, point, kill and diamond
 * counts from PlayerPrefs, and every change to them is written back, so the values carry across
 * scenes. Each FixedUpdate re-finds the player and both bosses by name and sends the game to the
 * main menu once the player is gone. It also starts the skull bat repeat during the wolf boss's
 * final stage and stops it at the end spawn marker. The three AddScorePoints methods share one
 * bonus-retry check, driven by the CheckRetrys key and the check and reward flags that FixedUpdate
 * sets, and then add a fixed number of points. The spawner methods place prefabs at random offsets
 * around the camera transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMLevelTen : MonoBehaviour
{
    /// <summary>
    /// Running point total, loaded from the Points key in Start and saved back after each award;
    /// the bonus checks read the stored key rather than this field.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;
    /// <summary>
    /// Retry count mirrored to the Retrys key; GmAddRetry is the only method here that raises it.
    /// </summary>
    public int myRetry;
    public Text myRetrysGUI;
    public Text myCoinGUI;
    /// <summary>
    /// Diamond count kept in step with the Diamonds key by GmAddCoin; its label is refreshed from
    /// the key each physics step.
    /// </summary>
    int myCoin;
    /// <summary>
    /// Kill count mirrored to the Kills key by GmAddScore.
    /// </summary>
    public int mySCore;
    /// <summary>
    /// Held within 0 to 100 by the clamp in FixedUpdate, matching the slider maximum set in Start.
    /// </summary>
    public int myBloodMeter;

    public Transform beeSpawnerOne;
    public GameObject beeSpawner;

    public Transform newEnemyOne;
    public Transform newEnemyTwo;
    public Transform newEnemyThree;

    public Transform treeS;

    public Transform rowSpikes;

    /// <summary>
    /// Acts as a latch: FixedUpdate clears it after scheduling SkullBats once, and nothing here
    /// sets it back to true.
    /// </summary>
    public bool startInvoke = true; //start the bat spawner after the boss check
    public Text myScoreGUI;
    public Slider myBloodGUI;
    /// <summary>
    /// Every spawner places its prefab relative to this transform, and FixedUpdate compares its x
    /// with the end spawn marker.
    /// </summary>
    public Transform cameraRB;

    public GameObject player;
    /// <summary>
    /// Re-found by name on each physics step; when no object is found, the player's controller is
    /// told the boss is dead.
    /// </summary>
    GameObject bossTen;
    public bool levelStarted;
    public bool startSpawners;

    //LEVEL LIGHTINGS
    public GameObject lightingBlue;
    public GameObject lightingBlueFar;
    public GameObject lightingBVeryFar;

    //LEVEL THUNDER SHOCK
    public GameObject lightingShock;
    public GameObject lightingShockA;
    public GameObject lightingShockB;
    public GameObject lightingShockC;
    //LEVEL ROCK FALLING
    public GameObject fallingRocks;

    //CHECK REWARDS
    public bool rewardOne;
    /// <summary>
    /// A rewardN flag means the stored points sat in the Nth band while checkN was set; the next
    /// AddScorePoints call that meets the retry limit grants a retry and clears both.
    /// </summary>
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;

    //CHECK heart RETRY LEVEL
    public bool checkOne;
    /// <summary>
    /// Each checkN is set when CheckRetrys equals 5 minus N, from 4 for checkOne down to 1 for
    /// checkFour, and is cleared only when its bonus is granted.
    /// </summary>
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;

    //SKULL BATS
    public GameObject skullBatPurple;
    public GameObject skullBatGrey;

    //WOLF BOSS REF
    GameObject wolfBat;

    //END SPAWN POINT
    public GameObject endSpawn;

    // Use this for initialization
    void Start()
    {
        // Fields and labels start from the persisted values, so counts carry over from earlier
        // scenes; PlayerPrefs.GetInt yields 0 for a key that was never set.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");

        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();
        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");

        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is nonzero;
        // together these two lines aim for 60 frames per second.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        // Sets the time scale to 1 so physics steps and invoke timers run at normal speed in this
        // level.
        Time.timeScale = 1;

        // The slider maximum matches the upper bound of the blood meter clamp in FixedUpdate.
        myBloodGUI.maxValue = 100;

        // LightingShock is called by name: the first shock comes after 1 second, then another
        // every 0.5 seconds while this component is enabled. Renaming the method would stop it
        // without any compile error.
        InvokeRepeating("LightingShock", 1.0f, 0.5f);
    }

    void FixedUpdate()
    {

        //CHECK IF PLAYER IS LESS THEN LIMIT TO GIVE EXTRA HEART
        if (PlayerPrefs.GetInt("CheckRetrys") == 4)
        {
            checkOne = true;
        }

        if (PlayerPrefs.GetInt("CheckRetrys") == 3)
        {
            checkTwo = true;
        }

        if (PlayerPrefs.GetInt("CheckRetrys") == 2)
        {
            checkThree = true;
        }

        if (PlayerPrefs.GetInt("CheckRetrys") == 1)
        {
            checkFour = true;
        }

        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            // At 0 every stage has been used, so any pending reward flag is dropped on each step.
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }

        //Level One
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne == true)
        {
            // The bands start at 9999, but the grant needs at least 10000 stored points. At
            // exactly 9999 the flag is set and the retry waits for a later award. Example:
            // CheckRetrys 4 and Points 12000 set rewardOne here.
            rewardOne = true;
        }

        //Level Two
        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999 && checkTwo == true)
        {
            // A stage's flag is set only while points are inside its band, for example 25000 for
            // the second stage. Once set, it stays on after the points move past the band, until
            // it is granted or CheckRetrys reaches 0.
            rewardTwo = true;
        }

        //Level Three
        if (PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999 && checkThree == true)
        {
            rewardThree = true;
        }

        //Level Four
        if (PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999 && checkFour == true)
        {
            rewardFour = true;
        }

        // Labels are rewritten from PlayerPrefs on each step, so a value saved anywhere shows up
        // here within one physics step.
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();

        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();

        // Both objects are looked up by name on every physics step, so renaming either one in the
        // scene changes what these references find.
        player = GameObject.Find("BlueHeadPlayer");
        bossTen = GameObject.Find("FinalBoss");

        // The meter is clamped to 0 to 100 here; values written between steps stay unclamped until
        // this runs.
        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }

        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }

        // Leaving the scene is the only response to a lost player; the rest of this step is
        // skipped.
        if (!player)
        {
            // Leaving for the menu here means nothing below runs on a step without a player.
            Application.LoadLevel("main_menu");
            return;
        }

        if (!bossTen)
        {
            // A missing FinalBoss object is treated as a dead boss, and the flag is set again on
            // every step after it is gone.
            player.GetComponent<MyController>().bossDead = true;
        }

        if (!endSpawn)
        {
            // Once the end marker has been destroyed, each step cancels any SkullBats repeat. A
            // repeat started by the wolf boss check below is then stopped on the next step.
            CancelInvoke("SkullBats");
        }

        if (endSpawn)
        {
            // When the camera reaches the marker's x, the bats stop and the marker is destroyed,
            // which sends later steps through the branch above.
            if (cameraRB.transform.position.x >= endSpawn.transform.position.x)
            {
                CancelInvoke("SkullBats");
                Destroy(endSpawn);
            }

        }

        //WOLF BOSS CHECK FOR SPAWNER
        wolfBat = GameObject.Find("WolfBoss");

        // startInvoke lets the repeat start only once: the first bats come after 1 second, then
        // more every 4 seconds, until the end marker cancels them.
        if (wolfBat)
        {
            if (wolfBat.GetComponent<WolfBossMovement>().finalStage)
            {
                if (startInvoke)
                {
                    InvokeRepeating("SkullBats", 1.0f, 4.0f);
                    startInvoke = false;
                }

            }

        }

    }
    /// <summary>
    /// Raises the retry count by one, shows it and saves it. The AddScorePoints checks rely on the
    /// saved key rising at once, because their later tests read it back.
    /// </summary>
    public void GmAddRetry()
    {
        myRetry += 1;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt("Retrys", myRetry);
    }

    /// <summary>
    /// Adds one kill, updates the label and saves the Kills key.
    /// </summary>
    public void GmAddScore()
    {
        mySCore += 1;

        myScoreGUI.text = mySCore.ToString();
        PlayerPrefs.SetInt("Kills", mySCore);
    }

    /// <summary>
    /// Adds one diamond, updates the label and saves the Diamonds key.
    /// </summary>
    public void GmAddCoin()
    {
        myCoin += 1;

        myCoinGUI.text = myCoin.ToString();
        PlayerPrefs.SetInt("Diamonds", myCoin);
    }

    /// <summary>
    /// Raises the meter by two per call and shows it; the 0 to 100 clamp is applied only on the
    /// next FixedUpdate.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter += 1;
        myBloodMeter++;
        myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// Runs the bonus-retry check against the points stored before this award, then adds 120 points
    /// and saves them. Within each stage the Retrys tests go from the highest value down, so after
    /// GmAddRetry adds one the lower tests no longer match. Example: rewardTwo is set, Retrys is 1
    /// and stored Points is 21000; the test for 1 grants, Retrys becomes 2, CheckRetrys becomes 2,
    /// and the test for 0 fails.
    /// </summary>
    public void AddScorePointsMedalion()
    {
        if (rewardOne == true)
        {
            // The first stage grants only while Retrys is 0 or 1; with more retries the flag stays
            // set and nothing is given.
            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    // Moving CheckRetrys to 3 arms the second stage on the next FixedUpdate.
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }
        }

        if (rewardTwo == true)
        {
            // The second stage accepts Retrys from 0 to 2 and needs 20000 stored points.
            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    // Setting CheckRetrys to 2 arms the third stage.
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }
        }

        if (rewardThree == true)
        {
            // The third stage accepts Retrys from 0 to 3, needs 30000 stored points, and sets
            // CheckRetrys to 1 to arm the fourth stage.
            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }
        }


        if (rewardFour == true)
        {
            // The fourth stage accepts Retrys from 0 to 4 and needs 40000 stored points. It sets
            // CheckRetrys to 0, so the next step clears every reward flag.
            if (PlayerPrefs.GetInt("Retrys") == 4)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }
        }

        // The points are added after the checks, so an award that crosses a threshold pays its
        // retry on a following award.
        myPoints += 120;
        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);

    }

    /// <summary>
    /// Runs the same bonus-retry check as AddScorePointsMedalion, followed by an 80-point award;
    /// the three award methods differ only in the amount added.
    /// </summary>
    public void AddScorePointsBig()
    {
        if (rewardOne == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }
        }

        if (rewardTwo == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }
        }

        if (rewardThree == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }
        }


        if (rewardFour == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 4)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }
        }

        myPoints += 80;
        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }

    /// <summary>
    /// Runs the same check with a 15-point award. Changing the stage rules means editing all three
    /// copies in the same way.
    /// </summary>
    public void AddScorePointsSmall()
    {
        if (rewardOne == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 10000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }
        }

        if (rewardTwo == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 20000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }
            }
        }

        if (rewardThree == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 30000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
            }
        }


        if (rewardFour == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 4)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 3)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 2)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 1)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

            if (PlayerPrefs.GetInt("Retrys") == 0)
            {
                if (PlayerPrefs.GetInt("Points") >= 40000)
                {
                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }
        }

        myPoints += 15;
        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }

    /// <summary>
    /// Called by name through InvokeRepeating. Random.Range with int bounds excludes the top, so
    /// the switch picks 0 or 1: two purple bats 14 units right of the camera, or two grey bats 14
    /// units left.
    /// </summary>
    public void SkullBats()
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                // Vertical offsets are whole numbers, from -4 to 3 for the first bat and from -4
                // to 2 for the second.
                Instantiate(skullBatPurple, new Vector2(cameraRB.transform.position.x + 14.0f, cameraRB.transform.position.y + Random.Range(-4, 4)), Quaternion.Euler(0, 0, 0));
                Instantiate(skullBatPurple, new Vector2(cameraRB.transform.position.x + 14.0f, cameraRB.transform.position.y + Random.Range(-4, 3)), Quaternion.Euler(0, 0, 0));
                break;

            case 1:
                // The grey pair mirrors the purple pair on the opposite side of the camera, with
                // the same vertical ranges.
                Instantiate(skullBatGrey, new Vector2(cameraRB.transform.position.x - 14.0f, cameraRB.transform.position.y + Random.Range(-4, 4)), Quaternion.Euler(0, 0, 0));
                Instantiate(skullBatGrey, new Vector2(cameraRB.transform.position.x - 14.0f, cameraRB.transform.position.y + Random.Range(-4, 3)), Quaternion.Euler(0, 0, 0));
                break;
        }

    }

    /// <summary>
    /// Picks 0 or 1, and on 1 nothing spawns. About half the calls place a lightingBlue object at
    /// camera height with a whole-number x offset from -7 to 9.
    /// </summary>
    public void EnemySpawner()
    {
        switch(Random.Range(0, 2))
        {
            case 0:
                Instantiate(lightingBlue, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 0));
                break;

            case 1:
                break;
        }
    }

    /// <summary>
    /// Places lightingBVeryFar at the camera's height with a whole-number x offset from -7 to 9.
    /// </summary>
    void EnemySpawner2()
    {
        int newInt = Random.Range(0, 1);

        if (newInt == 1)
        {
            return;
        }

        if (newInt == 0)
        {
            Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 0));
            return;
        }
    }

    /// <summary>
    /// Uses the same prefab and placement as EnemySpawner2.
    /// </summary>
    void EnemySpawner3()
    {
        int newInt = Random.Range(0, 1);

        if (newInt == 1)
        {
            return;
        }

        if (newInt == 0)
        {
            Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 0));
            return;
        }
    }

    /// <summary>
    /// Places lightingBlueFar like the spawners above, but rotated 10 degrees about z.
    /// </summary>
    void EnemySpawner4()
    {
        int newInt = Random.Range(0, 1);

        if (newInt == 1)
        {
            return;
        }

        if (newInt == 0)
        {
            Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 10));
            return;
        }
    }

    /// <summary>
    /// Uses the same prefab, placement and rotation as EnemySpawner4.
    /// </summary>
    void EnemySpawner5()
    {
        int newInt = Random.Range(0, 1);

        if (newInt == 1)
        {
            return;
        }

        if (newInt == 0)
        {
            Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 10));
            return;
        }
    }

    /// <summary>
    /// Driven by the repeat set up in Start. The switch sees 0 or 1 and chooses lightingShock or
    /// lightingShockA. The object appears 3.86 units above the camera at a whole-number x offset
    /// from -12 to 12.
    /// </summary>
    void LightingShock()
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(lightingShock, new Vector2(cameraRB.transform.position.x + Random.Range(-12, 13), cameraRB.transform.position.y + 3.86f), Quaternion.Euler(0, 0, 0));
                break;

            case 1:
                Instantiate(lightingShockA, new Vector2(cameraRB.transform.position.x + Random.Range(-12, 13), cameraRB.transform.position.y + 3.86f), Quaternion.Euler(0, 0, 0));
                break;

            case 2:
                break;

            case 3:
                break;
        }
    }

    /// <summary>
    /// Random.Range(0, 3) yields 0, 1 or 2, which drops one, three or two rocks. Each rock is 8
    /// units above the camera with its own x offset from -5 to 11.
    /// </summary>
    void FallingRocks()
    {
        switch (Random.Range(0, 3))
        {
            case 0:
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                break;

            case 1:
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                break;

            case 2:
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5, 12), cameraRB.transform.position.y + 8.0f), Quaternion.Euler(0, 0, 0));
                break;
        }
    }

}
