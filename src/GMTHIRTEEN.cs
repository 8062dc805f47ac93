/*
 * Runs the HUD and saved progress for a boss level. Start loads retries, points, kills and
 * diamonds from PlayerPrefs into fields and Text labels. The GmAdd and AddScorePoints methods each
 * bump a counter, refresh its label and write it back. FixedUpdate drives a three-tier retry bonus
 * through the saved "CheckRetrys" value and the check and reward flags, and the AddScorePoints
 * methods consume those flags before adding points. FixedUpdate also keeps the blood slider in
 * step with a clamped meter. It returns to the main menu once the player object or the boss
 * reference is gone, saving a "Normal" value from the player's attack flags in the boss case.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMTHIRTEEN : MonoBehaviour
{
    public int myPoints;
    public Text myPointsGUI;
    public int myRetry;
    public Text myRetrysGUI;
    public int mySCore;
    public int myCoin;
    /// <summary>
    /// Kept in 0..100 by FixedUpdate; AddBloodPoints raises it by 2 per call.
    /// </summary>
    public int myBloodMeter;
    public Text myScoreGUI;
    public Text myCoinGUI;
    public Slider myBloodGUI;
    public Transform cameraRB;
    public GameObject player;
    public GameObject bossThirteen;
    public bool levelStarted;
    public bool startSpawners;
    /// <summary>
    /// FixedUpdate sets a reward flag when saved points reach its tier's band and that tier's check
    /// flag is on. The flag is cleared by a grant in the AddScorePoints methods or whenever
    /// CheckRetrys is 0.
    /// </summary>
    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    /// <summary>
    /// These arm the three tiers. FixedUpdate only ever sets them, from CheckRetrys 3, 2 and 1, and
    /// a grant clears the matching one.
    /// </summary>
    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;

    private void Start()
    {
        // Fields and labels start from the saved values, so the counts carry across scene loads; a
        // missing key reads as 0.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");
        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();
        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
        // vSync is turned off so that targetFrameRate takes effect and caps the game at 60.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        // Matches the 0..100 clamp applied to myBloodMeter in FixedUpdate.
        myBloodGUI.maxValue = 100f;
    }

    private void FixedUpdate()
    {
        // CheckRetrys acts as a tier cursor: 3 arms tier one, 2 tier two, 1 tier three, and 0
        // means all tiers are used. Each grant moves it down by one. For example, after tier one
        // is granted the stored 2 sets checkTwo here on the next tick.
        if (PlayerPrefs.GetInt("CheckRetrys") == 3)
        {
            checkOne = true;
        }
        if (PlayerPrefs.GetInt("CheckRetrys") == 2)
        {
            checkTwo = true;
        }
        if (PlayerPrefs.GetInt("CheckRetrys") == 1)
        {
            checkThree = true;
        }
        // A cursor of 0 clears pending rewards on every tick, so no tier can be granted while it
        // stays at 0.
        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
        }
        // These are the point bands for the tiers. The grant itself also needs 10000, 20000 or
        // 30000. So a player at exactly 9999 gets rewardOne set, but nothing is granted until the
        // next points gain lifts them past 10000.
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne)
        {
            rewardOne = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999 && checkTwo)
        {
            rewardTwo = true;
        }
        if (PlayerPrefs.GetInt("Points") >= 29999 && checkThree)
        {
            rewardThree = true;
        }
        // The player is looked up by name every tick; a null result means it has been destroyed.
        player = GameObject.Find("BlueHeadPlayer");
        // The slider gets the meter before the clamp below, so an out-of-range value is pulled
        // back into 0..100 and shown on the next tick.
        myBloodGUI.value = myBloodMeter;
        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }
        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }
        // Losing the player ends the level. The return keeps the boss branch from reading
        // components off the missing player.
        if (!player)
        {
            Application.LoadLevel("main_menu");
            return;
        }
        // A null boss reference means the boss object has been destroyed. secondAttack is checked
        // last, so if both flags are set "Normal" ends up as 1.
        if (!bossThirteen)
        {
            if (player.GetComponent<MyController>().firstAttack)
            {
                PlayerPrefs.SetInt("Normal", 2);
            }
            if (player.GetComponent<MyController>().secondAttack)
            {
                PlayerPrefs.SetInt("Normal", 1);
            }
            Application.LoadLevel("main_menu");
        }
    }

    /// <summary>
    /// All three GmAdd methods follow one pattern: increment, refresh the label, then save under
    /// the matching key.
    /// </summary>
    public void GmAddRetry()
    {
        myRetry++;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt("Retrys", myRetry);
    }

    public void GmAddScore()
    {
        mySCore++;
        myScoreGUI.text = mySCore.ToString();
        PlayerPrefs.SetInt("Kills", mySCore);
    }

    public void GmAddCoin()
    {
       myCoin++;
       myCoinGUI.text = myCoin.ToString();
       PlayerPrefs.SetInt("Diamonds", myCoin);
    }

    /// <summary>
    /// Adds 2 per call; a value above 100 is clamped on the next FixedUpdate.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter++;
        myBloodMeter++;
        myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// Grants at most one retry per pending tier, then adds 120 points. Within a tier the Retrys
    /// checks run from high to low, because a grant raises Retrys by one; checking 0 before 1 would
    /// let one call match both. Example, tier one with Retrys 0 and Points 10500: the ==1 check
    /// fails and the ==0 check grants. Retrys becomes 1, CheckRetrys becomes 2 and rewardOne is
    /// cleared. If Retrys is above every value a tier lists, nothing is granted and its reward flag
    /// stays set.
    /// </summary>
    public void AddScorePointsMedalion()
    {
        if(rewardOne)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
        }
        if(rewardTwo)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
        }

        if(rewardThree)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
        }

        // Points are added after the bonus checks, so a threshold crossed here is seen by
        // FixedUpdate and granted only on a later call.
        myPoints += 120;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }
    /// <summary>
    /// Same tier logic and the same 120-point award as AddScorePointsMedalion.
    /// </summary>
    public void AddScorePointsBig()
    {
        if (rewardOne)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
        }
        if (rewardTwo)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
        }

        if (rewardThree)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
        }

        myPoints += 120;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }
    /// <summary>
    /// Same tier logic as the other two methods, but it adds only 15 points.
    /// </summary>
    public void AddScorePointsSmall()
    {
        if (rewardOne)
        {
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardOne = false;
                checkOne = false;
            }
        }
        if (rewardTwo)
        {
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardTwo = false;
                checkTwo = false;
            }
        }

        if (rewardThree)
        {
            if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
            if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardThree = false;
                checkThree = false;
            }
        }

        myPoints += 15;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }

    public void EnemySpawner()
    {
        int _randomEnemy = Random.Range(0, 1);
    }
}
