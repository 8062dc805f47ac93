using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manager for level twelve, as the other levels' managers: kills, points and retries persist in
/// PlayerPrefs under "Kills", "Points" and "Retrys" and show on the HUD; "CheckRetrys" counts down
/// 4, 3, 2, 1, 0 as the extra lives at 10000, 20000, 30000 and 40000 points are paid.
/// </summary>
public class GMTWELVE : MonoBehaviour
{
    public int myPoints;
    public Text myPointsGUI;
    public int myRetry;
    public Text myRetrysGUI;
    public int mySCore;
    public Text myScoreGUI;
    public int myBloodMeter;
    public Slider myBloodGUI;
    public GameObject player;
    public GameObject bossTwelve;

    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;
    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;

    void Start()
    {
        // Keys that were never saved read as 0, so a first run starts every counter at 0.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");
        mySCore = PlayerPrefs.GetInt("Kills");
        myRetrysGUI.text = myRetry.ToString();
        myPointsGUI.text = myPoints.ToString();
        myScoreGUI.text = mySCore.ToString();

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        myBloodGUI.maxValue = 100;
    }

    void FixedUpdate()
    {
        // Each CheckRetrys value arms its milestone; a milestone's reward is armed while the
        // saved points sit in its band, and paid by the next scoring call.
        int stage = PlayerPrefs.GetInt("CheckRetrys");
        int points = PlayerPrefs.GetInt("Points");
        if (stage == 4) { checkOne = true; }
        if (stage == 3) { checkTwo = true; }
        if (stage == 2) { checkThree = true; }
        if (stage == 1) { checkFour = true; }
        if (stage == 0)
        {
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }
        if (points >= 9999 && points < 19999 && checkOne) { rewardOne = true; }
        if (points >= 19999 && points < 29999 && checkTwo) { rewardTwo = true; }
        if (points >= 29999 && points < 39999 && checkThree) { rewardThree = true; }
        if (points >= 39999 && points < 49999 && checkFour) { rewardFour = true; }

        player = GameObject.Find("BlueHeadPlayer");

        myBloodGUI.value = myBloodMeter;
        if (myBloodMeter < 0)
        {
            myBloodMeter = 0;
        }
        if (myBloodMeter > 100)
        {
            myBloodMeter = 100;
        }

        if (!player)
        {
            Application.LoadLevel("main_menu");
            return;
        }

        if (!bossTwelve)
        {
            player.GetComponent<MyController>().bossDead = true;
        }
    }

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

    public void AddBloodPoints()
    {
        myBloodMeter += 2;
        myBloodGUI.value = myBloodMeter;
    }

    public void AddScorePointsBig()
    {
        PayRewards();
        AddPoints(80);
    }

    public void AddScorePointsSmall()
    {
        PayRewards();
        AddPoints(15);
    }

    /// <summary>
    /// Pays each armed milestone once, as the other managers do: milestone n gives a life while
    /// Retrys is 0 to n and the saved points reach n × 10000, then arms the next.
    /// </summary>
    void PayRewards()
    {
        if (rewardOne && PaysMilestone(1)) { rewardOne = false; checkOne = false; }
        if (rewardTwo && PaysMilestone(2)) { rewardTwo = false; checkTwo = false; }
        if (rewardThree && PaysMilestone(3)) { rewardThree = false; checkThree = false; }
        if (rewardFour && PaysMilestone(4)) { rewardFour = false; checkFour = false; }
    }

    bool PaysMilestone(int milestone)
    {
        int retrys = PlayerPrefs.GetInt("Retrys");
        if (retrys < 0 || retrys > milestone || PlayerPrefs.GetInt("Points") < milestone * 10000)
        {
            return false;
        }
        GmAddRetry();
        PlayerPrefs.SetInt("CheckRetrys", 4 - milestone);
        return true;
    }

    void AddPoints(int amount)
    {
        myPoints += amount;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }
}
