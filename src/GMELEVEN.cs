using UnityEngine;
using UnityEngine.UI;


public class GMELEVEN : MonoBehaviour
{
    /// <summary>
    /// Running point total, kept equal to the Points key; the AddScorePoints* methods add to this
    /// field and then save it.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;


    /// <summary>
    /// Retry count mirrored to the Retrys key; GmAddRetry increments this field rather than
    /// re-reading the stored value, so the two must stay in step.
    /// </summary>
    public int myRetry;
    public Text myRetrysGUI;


    /// <summary>
    /// Kill count stored under Kills, raised one at a time by GmAddScore.
    /// </summary>
    public int mySCore;
    /// <summary>
    /// Diamond count stored under Diamonds, raised one at a time by GmAddCoin.
    /// </summary>
    public int myCoin;

    /// <summary>
    /// Blood meter shown on myBloodGUI; FixedUpdate holds it within 0 to 100, matching the slider's
    /// maxValue.
    /// </summary>
    public int myBloodMeter;

    public Text myScoreGUI;
    public Text myCoinGUI;
    public Slider myBloodGUI;

    public Transform cameraRB;
    public GameObject player;
    /// <summary>
    /// Once this object is destroyed, Unity's null check on the reference turns true and
    /// FixedUpdate flags the win.
    /// </summary>
    public GameObject bossEleven;

    public bool levelStarted;
    public bool startSpawners;

    /// <summary>
    /// Reward flags, one per tier, set in FixedUpdate when stored Points lie in that tier's band
    /// and its check flag is on, and cleared again when AddScorePoints* pays the tier.
    /// </summary>
    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;
    /// <summary>
    /// Check flags arm the tiers: FixedUpdate turns on checkOne for CheckRetrys 4, checkTwo for 3,
    /// checkThree for 2 and checkFour for 1, and a payout turns its own flag back off.
    /// </summary>
    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never written, so on a fresh install every
    /// counter here starts at zero.
    /// </summary>
    void Start()
    {
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");

        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();


        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");

        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();

        // vSync is switched off so that the targetFrameRate of 60 takes effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;


        // Matches the 0 to 100 range that FixedUpdate enforces on myBloodMeter.
        myBloodGUI.maxValue = 100;
    }

    void FixedUpdate()
    {
        // CheckRetrys acts as a countdown through the tiers: each payout writes the next lower
        // value, so after tier one pays (writing 3) checkTwo is armed on the next step.
        // FixedUpdate only ever turns check flags on.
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
        // At 0, which the fourth tier's payout writes, all reward flags are cleared on every step,
        // so no further retries are paid. A missing CheckRetrys key also reads as 0.
        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }

        // Bands start at 9999, 19999, 29999 and 39999, but payouts require 10000, 20000, 30000 and
        // 40000. Example: at 9999 points rewardOne turns on, a small pickup finds 9999 below
        // 10000, pays nothing and lifts Points to 10014; the next pickup pays the retry.
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne)
        {
            rewardOne = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999 && checkTwo)
        {
            rewardTwo = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999 && checkThree)
        {
            rewardThree = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999 && checkFour)
        {
            rewardFour = true;
        }

        // The player is looked up by name on every step; when no object with that name exists, the
        // scene switches to main_menu below.
        player = GameObject.Find("BlueHeadPlayer");

        myBloodGUI.value = myBloodMeter;
        // Holds the meter at 0 to 100; AddBloodPoints can push it past 100 between steps.
        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }
        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }
        
        // The return keeps the boss check below from dereferencing the missing player.
        if (!player)
        {
            Application.LoadLevel("main_menu");
            return;
        } 


        // Runs on every step after the boss is gone, so bossDead and StageEleven = 1 are written
        // again each time.
        if (!bossEleven )
        {
            player.GetComponent<MyController>().bossDead = true;

            PlayerPrefs.SetInt("StageEleven", 1);
        }
    }


    /// <summary>
    /// Adds one retry to the field, shows it and saves it under Retrys; each tier payout calls this
    /// once.
    /// </summary>
    public void GmAddRetry()
    {
        myRetry = myRetry + 1;

        myRetrysGUI.text = myRetry.ToString();

        PlayerPrefs.SetInt("Retrys", myRetry);
    }

    /// <summary>
    /// Same increment, display and save pattern as GmAddRetry, for kills.
    /// </summary>
    public void GmAddScore()
    {
        mySCore = mySCore + 1;

        myScoreGUI.text = mySCore.ToString();

        PlayerPrefs.SetInt("Kills", mySCore);
    }

    /// <summary>
    /// Same pattern again, for diamonds.
    /// </summary>
    public void GmAddCoin()
    {
        myCoin = myCoin + 1;

        myCoinGUI.text = myCoin.ToString();

        PlayerPrefs.SetInt("Diamonds", myCoin);
    }

    /// <summary>
    /// Adds 2 per call without a limit; the 0 to 100 clamp is applied later, in FixedUpdate.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter = myBloodMeter+2;
        myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// Pays any pending tier rewards, then adds 120 points. The reward tests read the Points saved
    /// before this call's 120 are added.
    /// </summary>
    public void AddScorePointsMedalion()
    {
        // Retry tests run from the highest accepted count down to 0, so once GmAddRetry raises
        // Retrys, the later, lower tests in the same tier no longer match. Example: Retrys 0 and
        // Points 12000 fail the ==1 test, pass ==0, and leave Retrys at 1 and CheckRetrys at 3.
        // With Retrys above 1, tier one pays nothing and rewardOne stays on.
        if (rewardOne == true)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                // Writing 3 moves the countdown on, so the next FixedUpdate arms checkTwo.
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


        // Tier two accepts Retrys 2, 1 or 0 and writes CheckRetrys 2, which arms checkThree on the
        // next step.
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

        // Tier three accepts Retrys 3 down to 0 and writes CheckRetrys 1, which arms checkFour
        // next.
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

        // The last tier accepts Retrys 4 down to 0 and writes CheckRetrys 0, after which
        // FixedUpdate keeps every reward flag off.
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



        // Saving at once keeps the stored Points, which FixedUpdate and the next payout test read,
        // equal to this field.
        myPoints = myPoints + 120;

        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }

    /// <summary>
    /// Pays pending tier rewards the same way as AddScorePointsMedalion, then adds 80 points.
    /// </summary>
    public void AddScorePointsBig()
    {
        // Tier one again accepts Retrys 1 and then 0, in that order, so that at most one retry is
        // paid.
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

        // Fourth tier; its payout writes CheckRetrys 0 and ends all further rewards.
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

        // Points are added after the reward tests, so a pickup that crosses a threshold pays that
        // tier only on the next call.
        myPoints = myPoints + 80;

        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }

    /// <summary>
    /// Pays pending tier rewards the same way as the other AddScorePoints* methods, then adds 15
    /// points; GivePlayerSmallPower.AddScore calls this in level eleven.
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

        // Tier three accepts Retrys 3 down to 0, highest first.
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
        // Tier four accepts Retrys 4 down to 0 and writes CheckRetrys 0 once paid.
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

        // With 15 points per pickup, at least one more pickup is needed after crossing a tier
        // threshold before that tier pays.
        myPoints = myPoints + 15;

        myPointsGUI.text = myPoints.ToString();

        PlayerPrefs.SetInt("Points", myPoints);
    }

    public void EnemySpawner()
    {
        int index = Random.Range(0, 1);
    }
    private void EnemySpawner2()
    {
        int index = Random.Range(0, 1);
    }
}
