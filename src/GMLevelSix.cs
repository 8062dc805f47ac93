/*
 * Tracks one level's counters and hands out bonus retries as the points total climbs past 10000,
 * 20000, 30000 and 40000. The counters live in PlayerPrefs under Retrys, Points, Kills and
 * Diamonds, and are shown on UI text; a separate 0 to 100 meter is shown on a slider. Each
 * FixedUpdate reads the stage stored under CheckRetrys to set a check flag, and arms a reward flag
 * when Points lies in that stage's band. The next call to any of the three score methods spends an
 * armed reward through GmAddRetry and writes the next stage back, so stages move 4, 3, 2, 1, 0.
 * FixedUpdate also loads main_menu once the player object is gone and respawns a snake on a
 * countdown while a boss object exists, and the spawners place enemy prefabs relative to cameraRB.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once before the first FixedUpdate, then FixedUpdate on every physics step.
/// </summary>
public class GMLevelSix : MonoBehaviour
{
    /// <summary>
    /// Points total held in memory; loaded from the Points key in Start, raised by the three score
    /// methods, and saved back on every raise.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;
    /// <summary>
    /// Retry count loaded from Retrys in Start; GmAddRetry is the only method here that changes it,
    /// and it saves the new value at once.
    /// </summary>
    public int myRetry;
    public Text myRetrysGUI;

    /// <summary>
    /// Counted in FixedUpdate steps, and only while SandBoss exists and no Snake(Clone) is present;
    /// set to 300 after each snake spawn.
    /// </summary>
    public int snakeTimer; 
    /// <summary>
    /// Kill count saved under Kills; FixedUpdate redraws its text from the stored key, not from
    /// this field.
    /// </summary>
    private int mySCore;
    /// <summary>
    /// Diamond count saved under Diamonds, drawn the same way as the kill count.
    /// </summary>
    private int myCoin;
    public Text myCoinGUI;
    /// <summary>
    /// Raised by AddBloodPoints and pushed to myBloodGUI; FixedUpdate clamps it into 0..100.
    /// </summary>
    public int myBloodMeter;
    public Transform newEnemyOne;
    public Transform newEnemyTwo;
    public Transform newEnemyThree;
    public Transform treeS;
    public Transform rowSpikes;
    public Text myScoreGUI;
    public Slider myBloodGUI;

    /// <summary>
    /// Origin for every spawn position in this class: the snake and all three enemy spawners.
    /// </summary>
    public Transform cameraRB;
    public GameObject snake;

    public GameObject player;
    public bool levelStarted;
    public bool startSpawners;
    GameObject nextLevel;
    /// <summary>
    /// Armed by FixedUpdate when Points is in a stage's band and that stage's check flag is set; a
    /// score method spends and clears it. All four are cleared on any step where CheckRetrys is 0.
    /// </summary>
    public bool rewardOne = false;
    public bool rewardTwo = false;
    public bool rewardThree = false;
    public bool rewardFour = false;

    /// <summary>
    /// Set from CheckRetrys values 4, 3, 2 and 1 for One to Four. FixedUpdate only sets them; only
    /// a granted reward clears one.
    /// </summary>
    public bool checkOne = false;
    public bool checkTwo = false;
    public bool checkThree = false;
    public bool checkFour = false;

    // Use this for initialization
    void Start()
    {

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so with no saved data every
        // counter starts at 0.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");

        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();
        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");

        // vSync is turned off so the 60 frame target takes effect; timeScale is set to 1 so
        // FixedUpdate runs at normal speed in this scene.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        Time.timeScale = 1;
        // Matches the 0..100 clamp applied to myBloodMeter in FixedUpdate.
        myBloodGUI.maxValue = 100;


    }

    /// <summary>
    /// PlayerPrefs is re-read on every step, so anything the score methods save shows up here on
    /// the next step.
    /// </summary>
    void FixedUpdate()
    {


        // CheckRetrys holds the reward stage. A missing key reads as 0, which takes the reset
        // branch below, so no reward can arm until the key holds 4.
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

        // Stage 0 follows the last reward: every armed reward is dropped on each step. The check
        // flags are left as they are.
        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {

            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }

        // The bands start at 9999 and are 10000 wide and do not overlap, so at most one of these
        // four tests passes per step. Spending needs Points >= 10000, so a total of exactly 9999
        // arms rewardOne but cannot spend it yet.
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne == true)
        {
            rewardOne = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999 && checkTwo == true)
        {
            rewardTwo = true;
        }

        if (PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999 && checkThree == true)
        {
            rewardThree = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999 && checkFour == true)
        {
            rewardFour = true;
        }

        // Drawn from the stored keys rather than mySCore and myCoin, so the text follows whatever
        // was saved last.
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();


        // The clamp below runs after this assignment, so the clamped value reaches the slider on
        // the following step.
        myBloodGUI.value = myBloodMeter;

        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }
        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }
        // Looked up by name on every step; while no object named BlueHeadPlayer exists, main_menu
        // is loaded.
        player = GameObject.Find("BlueHeadPlayer");
        if (!player)
        {
            Application.LoadLevel("main_menu");
        }

        // The timer does not count while a snake exists, so each new snake comes 300 steps after
        // the previous one is gone. If the timer is at 0 when the boss appears, a snake spawns on
        // that same step.
        if (GameObject.Find("SandBoss"))
        {
            if (!GameObject.Find("Snake(Clone)"))
            {
                if (snakeTimer > 0)
                {
                    snakeTimer--;
                }
                if (snakeTimer <= 0)
                {

                    // 15 units right of and 5.5 below the camera transform.
                    Instantiate(snake, new Vector2(cameraRB.transform.position.x + 15, cameraRB.transform.position.y - 5.5f), Quaternion.identity);
                    snakeTimer = 300;

                }


            }
        }

    }


    /// <summary>
    /// Saves at once, so the Retrys tests that follow in the same score method see the new value.
    /// </summary>
    public void GmAddRetry()
    {

        myRetry++;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt("Retrys", myRetry);
    }
    /// <summary>
    /// Adds one kill and saves it under Kills; the text is redrawn here and again from the key on
    /// the next FixedUpdate.
    /// </summary>
    public void GmAddScore()
    {

        mySCore++;
        myScoreGUI.text = mySCore.ToString();
        PlayerPrefs.SetInt("Kills", mySCore);
    }
    /// <summary>
    /// Same pattern as GmAddScore, for Diamonds.
    /// </summary>
    public void GmAddCoin()
    {

        myCoin++;
        myCoinGUI.text = myCoin.ToString();
        PlayerPrefs.SetInt("Diamonds", myCoin);
    }





    /// <summary>
    /// Adds 2 in two steps of 1 with no upper check here. Example: at 99 the field reaches 101, and
    /// the next FixedUpdate sets it to 100.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter = myBloodMeter + 1;
        myBloodMeter = myBloodMeter + 1;
        myBloodGUI.value = myBloodMeter;


    }






    /// <summary>
    /// Spends any armed reward, then adds 120 points. The reward tests read the Points key before
    /// this call's points are added, so points earned here can only unlock a reward on a later
    /// call, after FixedUpdate has armed it.
    /// </summary>
    public void AddScorePointsMedalion()
    {

        {

            // Reward one is granted only while Retrys is 0 or 1. A grant raises Retrys, moves
            // CheckRetrys to 3 so FixedUpdate sets checkTwo, and clears both flags so the reward
            // is given once.
            if (rewardOne == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }

                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }

            // Each block tests Retrys from the highest value down, so one grant's increment cannot
            // match a later test in the same block. Example: Retrys 1 passes the == 1 test and
            // becomes 2, then the == 0 test fails, so one retry is added. With Retrys above the
            // top tested value, the reward stays armed and nothing is granted.
            if (rewardTwo == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }

            }

            // Reward three accepts Retrys 0 to 3 and moves CheckRetrys to 1, which enables
            // checkFour.
            if (rewardThree == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }

            }

            // Reward four accepts Retrys 0 to 4 and moves CheckRetrys to 0, after which
            // FixedUpdate drops all armed rewards on every step.
            if (rewardFour == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 4 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

        }
        // Added after the reward tests and saved at once, so FixedUpdate sees the new total on its
        // next step.
        myPoints = myPoints + 120;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);


    }

    /// <summary>
    /// Same reward spending as AddScorePointsMedalion, followed by an 80 point award.
    /// </summary>
    public void AddScorePointsBig()
    {

        {

            if (rewardOne == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }

                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 3);
                    rewardOne = false;
                    checkOne = false;
                }
            }

            if (rewardTwo == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 2);
                    rewardTwo = false;
                    checkTwo = false;
                }

            }

            if (rewardThree == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 1);
                    rewardThree = false;
                    checkThree = false;
                }

            }
            if (rewardFour == true)
            {
                if (PlayerPrefs.GetInt("Retrys") == 4 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }


                if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
                if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
                {

                    GmAddRetry();
                    PlayerPrefs.SetInt("CheckRetrys", 0);
                    rewardFour = false;
                    checkFour = false;
                }
            }

        }
        // Example: from 9950 this stores 10030. If checkOne is set, the next FixedUpdate arms
        // rewardOne, and the next score call with Retrys at 0 or 1 grants a retry.
        myPoints = myPoints + 80;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);


    }

    /// <summary>
    /// Same reward spending again, followed by a 15 point award.
    /// </summary>
    public void AddScorePointsSmall()
    {


        if (rewardOne == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 3);
                rewardOne = false;
                checkOne = false;
            }

            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 3);
                rewardOne = false;
                checkOne = false;
            }
        }

        if (rewardTwo == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }

        }

        if (rewardThree == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }

        }
        if (rewardFour == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 4 && PlayerPrefs.GetInt("Points") >= 40000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }


            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
            {

                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
        }

        // The new total is built from myPoints, not re-read from the key. Example: 39990 plus 15
        // stores 40005, which lies in the fourth band.
        myPoints = myPoints + 15;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);


    }

   
    /// <summary>
    /// Picks one of two enemies with equal odds. The int overload of Random.Range excludes its
    /// upper bound, so Range(0, 2) gives 0 or 1.
    /// </summary>
    public void EnemySpawner()
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                // Range(7, 13) gives an x offset of 7 to 12; the enemy appears 9 below the camera.
                Instantiate(newEnemyOne, new Vector3(cameraRB.transform.position.x + Random.Range(7, 13), cameraRB.transform.position.y - 9, 0), Quaternion.identity);
                break;
            case 1:
                // The x offset is 5 to 8, and the enemy appears 9 above the camera.
                Instantiate(newEnemyTwo, new Vector3(cameraRB.transform.position.x + Random.Range(5, 9), cameraRB.transform.position.y + 9, 0), Quaternion.identity);
                break;
        }
    }

    void EnemySpawner2()
    {
        // With int bounds, Random.Range(0, 1) can only return 0, so the spawn below runs on every
        // call.
        var spikeSpawnChance = Random.Range(0, 1);
        if (spikeSpawnChance == 0)
        {
            // 14 units ahead; the int Range(-6, 6) gives a vertical offset of -6 to 5.
            Instantiate(newEnemyThree, new Vector3(cameraRB.transform.position.x + 14, cameraRB.transform.position.y + Random.Range(-6, 6), 0), Quaternion.identity);

        }
    }

    /// <summary>
    /// Both branches spawn newEnemyTwo and differ only in distance ahead, 20 or 25 units. The
    /// vertical Random.Range uses float bounds, so any height from 5 below to 5 above the camera,
    /// ends included, can result.
    /// </summary>
    void EnemySpawner3()
    {
        switch (Random.Range(0, 2))
        {
            case 0:

                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 20, Random.Range(cameraRB.position.y - 5, cameraRB.position.y + 5)), Quaternion.identity);
                break;
            case 1:

                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 25, Random.Range(cameraRB.position.y - 5, cameraRB.position.y + 5)), Quaternion.identity);
                break;
        }




    }

}
