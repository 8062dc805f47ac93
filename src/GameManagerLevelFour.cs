/*
 * Tracks this level's kills, diamonds, points, retries and a blood meter, and keeps the first four
 * in PlayerPrefs under "Kills", "Diamonds", "Points" and "Retrys". Start loads the saved values
 * into the int fields and the UI text, and each Gm/Add method raises a counter, refreshes its
 * label and writes it back. FixedUpdate reads the "CheckRetrys" stage and the saved points to set
 * the check and reward flags. The three AddScorePoints methods then spend a set reward flag on one
 * extra retry before adding their own points. FixedUpdate also sends the game to the main menu
 * when no player object is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerLevelFour : MonoBehaviour
{
    /// <summary>
    /// In-memory copy of the "Points" key. It is loaded in Start and written back by each
    /// AddScorePoints method, so the stored value follows it.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;

    /// <summary>
    /// Mirrors the "Retrys" key. GmAddRetry is the only method here that raises it.
    /// </summary>
    public int myRetry;
    public Text myRetrysGUI;

    /// <summary>
    /// Mirrors the "Kills" key. GmAddScore raises it by one and saves it.
    /// </summary>
    public int mySCore;
    public int myCoin;

    public Text myCoinGUI;

    /// <summary>
    /// Held only in memory, never saved. AddBloodPoints raises it and FixedUpdate clamps it to
    /// 0..100.
    /// </summary>
    public int myBloodMeter;

    public Transform newEnemyOne;
    public Transform newEnemyTwo;

    public Text myScoreGUI;

    public Slider myBloodGUI;

    public Transform cameraRB;

    public GameObject player;
    GameObject endLevelSpot;


    public bool levelStarted;
    public bool startSpawners;

    /// <summary>
    /// A reward flag is set by FixedUpdate when the saved points sit in its band and the matching
    /// check flag is on. It is cleared when its retry is granted, or when the stage is 0.
    /// </summary>
    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;

    /// <summary>
    /// The check flags are set by FixedUpdate from the "CheckRetrys" stage: 4 arms checkOne and 1
    /// arms checkFour. FixedUpdate never clears them; only a granted reward turns one off.
    /// </summary>
    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;


    // Start is called before the first frame update
    void Start()
    {

        // The labels read the same keys again rather than the fields, so label and field start
        // equal. A missing key reads as 0.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");
        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();

        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();

        // vSync is turned off here so that targetFrameRate, rather than the display refresh, caps
        // rendering at 60 frames per second.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        // Time scale is set to normal speed so that FixedUpdate, and with it the reward and player
        // checks, keeps running even if another scene left time paused.
        Time.timeScale = 1;

        // The meter starts empty on a 0..100 scale, which matches the range FixedUpdate clamps
        // myBloodMeter to.
        myBloodGUI.value = 0;
        myBloodGUI.maxValue = 100;


    }

    private void FixedUpdate()
    {
        // Each stage value of "CheckRetrys" arms one milestone: 4 arms the 10000 milestone, 3 the
        // 20000, 2 the 30000 and 1 the 40000. Because a grant sets the stage to the next lower
        // value, the milestones unlock one after another. A missing key reads as 0, so nothing is
        // armed until that key holds 4.
        if(PlayerPrefs.GetInt("CheckRetrys") == 4)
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

        //reset
        if(PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            // At stage 0 all pending rewards are dropped every fixed step. The check flags are
            // left as they are.
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }

        // The bands start at 9999, but the grants require at least 10000. For example, with 9990
        // saved, a small kill saves 10005; the next fixed step sets rewardOne, and the next kill
        // grants the retry.
        if(PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne == true)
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





        // The player is looked up by name on every fixed step. Once no object with that name
        // exists, the main_menu scene is loaded.
        player = GameObject.Find("BlueHeadPlayer");
        if (!player)
        {
            Application.LoadLevel("main_menu");
        }

        // The clamp runs only on fixed steps, so between a call to AddBloodPoints and the next
        // step the field can briefly exceed 100.
        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }

        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }

    }


    /// <summary>
    /// Adds one kill, updates the label and saves it at once, so the count carries over to the next
    /// load.
    /// </summary>
    public void GmAddScore()
    {
        mySCore += 1;
        myScoreGUI.text = mySCore.ToString();
        PlayerPrefs.SetInt("Kills", mySCore);
    }

    /// <summary>
    /// Works the same way as GmAddScore, but for the "Diamonds" key and the coin label.
    /// </summary>
    public void GmAddCoin()
    {
        myCoin += 1;
        myCoinGUI.text = myCoin.ToString();
        PlayerPrefs.SetInt("Diamonds", myCoin);
    }

    /// <summary>
    /// Each call raises the meter by 2 in total and pushes the unclamped value to the slider. The
    /// slider's max of 100, set in Start, bounds what it shows.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter += 1;
        myBloodMeter += 1;
        myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// Adds one retry and saves it before returning, so later "Retrys" checks in the same caller
    /// already see the new count.
    /// </summary>
    public void GmAddRetry()
    {
        myRetry += 1;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt("Retrys", myRetry);
    }



    //Add Score to Multiple enemies
    public void AddScorePointsMedalion()
    {

        //one
        if (rewardOne == true)
        { 
            // The retry checks go from high to low on purpose. With 1 retry, the first branch
            // grants and raises it to 2, so the "== 0" branch below fails and only one retry is
            // given. With 0 retries, only the second branch matches. If retries are above 1,
            // neither branch runs and rewardOne stays set.
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                // Moving the stage to 3 lets FixedUpdate arm checkTwo next. This stops the 10000
                // milestone from being granted again.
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

        //Two
        if (rewardTwo == true)
        {
            // Same descending pattern as above. For example, with 1 retry, the "== 2" branch
            // fails, the "== 1" branch grants and raises it to 2, and the "== 0" branch then
            // fails, so exactly one retry is added.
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
        //Three
        if (rewardThree == true)
        {
            // The 30000 milestone grants only while retries are between 0 and 3. Retries above
            // that leave rewardThree pending.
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

        //Four
        if (rewardFour == true)
        {
            // The last milestone sets the stage to 0. From then on FixedUpdate clears every reward
            // flag on each step, so no further retries come from points.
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



        // Points are added after the reward checks, and those checks read the saved "Points" from
        // before this kill. A kill that crosses 10000 therefore grants nothing until a later call.
        myPoints += 120;


        myPointsGUI.text = myPoints.ToString();

        // Writing the new total lets the next FixedUpdate band checks see points that include this
        // kill.
        PlayerPrefs.SetInt("Points", myPoints);

    }







    //Add Score to Multiple enemies
    public void AddScorePointsBig()
    {

        //one
        if (rewardOne == true)
        {
            // Reward handling here matches AddScorePointsMedalion exactly; this method differs
            // only in the 80 points it adds.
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

        //Two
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
        //Three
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

        //Four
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


        // A big kill is worth 80 points, against 120 for the medalion kind and 15 for a small one.
        myPoints += 80;


        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }





    //Add Score to Multiple enemies
    public void AddScorePointsSmall()
    {
        //one
        if (rewardOne == true)
        {
            // Same reward logic as the other two AddScorePoints methods. Only the points awarded
            // at the end differ.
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



        //Two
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
        //Three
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

        //Four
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



        // At 15 points per small kill, climbing from 0 to the 10000 milestone takes 667 small
        // kills, since 666 × 15 = 9990.
        myPoints += 15;


        myPointsGUI.text = myPoints.ToString();

        // Saving the points here keeps "Points" matching myPoints, which the band checks in
        // FixedUpdate depend on.
        PlayerPrefs.SetInt("Points", myPoints);
    }


}
