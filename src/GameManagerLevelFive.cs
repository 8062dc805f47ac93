/*
 * Runs level five's session. Start loads saved counters from PlayerPrefs into fields and UI text,
 * then spawns enemies near the camera on a repeating timer. The public add methods bump a counter,
 * show it, and save it straight back. FixedUpdate polls the "CheckRetrys" and "Points" prefs to
 * arm one of four extra-retry rewards, and the three point-adding methods pay out an armed reward
 * before adding their own points. FixedUpdate also returns to the menu when the player is gone,
 * flags the boss as dead once no boss object is found, and stops spawning past a marker.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start and the add methods write to the Text, Slider and Transform references without null
/// checks, so each must be assigned in the inspector before the scene runs.
/// </summary>
public class GameManagerLevelFive : MonoBehaviour
{
    /// <summary>
    /// Kept equal to the "Points" pref: the three AddScorePoints methods add to this field and then
    /// save it under that key.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;
    /// <summary>
    /// Mirrors the "Retrys" pref, and only GmAddRetry changes it here.
    /// </summary>
    public int myRetry;
    public Text myRetrysGUI;
    /// <summary>
    /// Kill count, loaded from and saved back to the "Kills" pref by GmAddScore.
    /// </summary>
    private int mySCore;
    /// <summary>
    /// Diamond count, loaded from and saved back to the "Diamonds" pref by GmAddCoin.
    /// </summary>
    private int myCoin;
    public Text myCoinGUI;
    /// <summary>
    /// Raised by 2 per AddBloodPoints call and pulled back into 0..100 on the next FixedUpdate.
    /// </summary>
    public int myBloodMeter;
    public Transform newEnemyOne;
    public Text myScoreGUI;
    public Slider myBloodGUI;
	public Transform cameraRB;
    /// <summary>
    /// Re-fetched by name every FixedUpdate, so each is null once that boss object is destroyed or
    /// inactive.
    /// </summary>
    private GameObject blueBoss;
    private GameObject greenBoss;
    private GameObject purpleBoss;
    public GameObject player;

    public bool levelStarted;
    public bool startSpawners;
    /// <summary>
    /// Only its x position is used: spawning stops once the camera reaches it.
    /// </summary>
    public GameObject stopSpawning;

    /// <summary>
    /// Each reward flag is set by FixedUpdate when its point band is reached and its check flag is
    /// on. It is cleared by whichever add method grants the retry, or by FixedUpdate when
    /// "CheckRetrys" is 0.
    /// </summary>
    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;
    /// <summary>
    /// Set by FixedUpdate from the "CheckRetrys" pref (4 sets checkOne, 3 sets checkTwo, 2 sets
    /// checkThree, 1 sets checkFour). FixedUpdate never clears them; only the add methods do.
    /// </summary>
    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on first run every counter and label
        // starts at 0.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");
        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();
        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();

        // Unity ignores targetFrameRate while vSync is on, so vSync is switched off first to make
        // the 60 fps cap apply.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        // timeScale survives scene loads, so it is set to normal speed here whatever an earlier
        // scene left it at.
        Time.timeScale = 1.0f;
        // The slider shows the blood meter, whose values FixedUpdate keeps within 0..100.
        myBloodGUI.maxValue = 100;

        // The method is called by its string name, first after 1 second and then every 2 seconds,
        // until CancelInvoke in FixedUpdate stops it. Renaming EnemySpawner breaks this silently.
        InvokeRepeating("EnemySpawner", 1, 2f);
    }

    void FixedUpdate()
    {
        // "CheckRetrys" counts down as rewards are paid (3, 2, 1, 0), so its value decides which
        // single reward is eligible next.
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
        // At 0 all four rewards have been paid, so every reward flag is disarmed on each step from
        // then on.
        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }


        // Bands are checked against the saved total. With Points at 9990, a small pickup saves
        // 10005. If "CheckRetrys" is 4, the next step arms rewardOne, and the next pickup grants
        // the retry. A reward armed in its band stays armed after the score leaves the band.
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999)
        {
            if (checkOne == true)
            {
                rewardOne = true;
            }
        }
        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999)
        {
            if (checkTwo == true)
            {
                rewardTwo = true;
            }
        }
        if (PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999)
        {
            if (checkThree == true)
            {
                rewardThree = true;
            }
        }
        if (PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999)
        {
            if (checkFour == true)
            {
                rewardFour = true;
            }
        }


        // Find looks up active objects by name each physics step. If BlueHeadPlayer is missing,
        // the menu loads and the rest of the step is skipped.
        player = GameObject.Find("BlueHeadPlayer");

        blueBoss = GameObject.Find("BlueBoss");
        greenBoss = GameObject.Find("GreenBoss");
        purpleBoss = GameObject.Find("PurpleBoss");

		if (myBloodMeter < 0) {
			myBloodMeter = 0;
		}

		if (myBloodMeter > 100) {
			myBloodMeter = 100;

		}

        if (!player)
        {
            Application.LoadLevel("main_menu");
            return;
        }

        // Runs on every step once all three are gone, so bossDead and the "StageSix" pref are
        // written repeatedly, not once.
        if (!blueBoss && !greenBoss && !purpleBoss)
        {
            player.GetComponent<MyController>().bossDead = true;
            PlayerPrefs.SetInt("StageSix", 1);
        }

        // CancelInvoke with no arguments cancels every pending Invoke on this component, which
        // here is only the EnemySpawner repeat.
        if (cameraRB.transform.position.x >= stopSpawning.transform.position.x)
        {
            CancelInvoke();
        }

    }


    /// <summary>
    /// Saves to PlayerPrefs immediately, so later "Retrys" reads in the same AddScorePoints call
    /// already see the raised count.
    /// </summary>
    public void GmAddRetry()
    {
        myRetry += 1;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt("Retrys", myRetry);

    }

    /// <summary>
    /// Each call adds one kill, updates the label and saves the count under "Kills".
    /// </summary>
    public void GmAddScore()
    {
        mySCore += 1;
        myScoreGUI.text = mySCore.ToString();
        PlayerPrefs.SetInt("Kills", mySCore);

    }

    /// <summary>
    /// Each call adds one diamond, updates the label and saves the count under "Diamonds".
    /// </summary>
    public void GmAddCoin()
    {
        myCoin += 1;
        myCoinGUI.text = myCoin.ToString();
        PlayerPrefs.SetInt("Diamonds", myCoin);
    }

	/// <summary>
	/// Two increments give +2 per call. The slider is set before FixedUpdate clamps the field, but
	/// Slider itself keeps its displayed value within 0..100.
	/// </summary>
	public void AddBloodPoints()
    {
		myBloodMeter += 1;
		myBloodMeter += 1;
		myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// Pays out any armed reward first, then adds 120 points. Reward N is granted only when the
    /// saved "Retrys" is between 0 and N and "Points" is at least N×10000. Granting it adds one
    /// retry, sets "CheckRetrys" to 4−N, and clears that reward's two flags. An armed reward whose
    /// retry condition fails stays armed and is checked again on every call.
    /// </summary>
    public void AddScorePointsMedalion()
    {
        if (rewardOne == true)
        {
            // Points may sit at 9999, which arms rewardOne in FixedUpdate. The grant still waits
            // until the saved total reaches 10000 on a later call.
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {                
                GmAddRetry();
                // Setting 3 makes the next FixedUpdate set checkTwo, so the second reward becomes
                // eligible once the score reaches its band.
                PlayerPrefs.SetInt("CheckRetrys", 3);
                rewardOne = false;
                checkOne = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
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
			else if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;
				checkFour = false;
			}
			else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;
				checkFour = false;
			}
			else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;
				checkFour = false;
			}
			else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;
				checkFour = false;
			}
		}

		// Points are added after the reward checks, so those checks use the total saved before
		// this pickup.
		myPoints = myPoints + 120;
		myPointsGUI.text = myPoints.ToString();
		PlayerPrefs.SetInt("Points", myPoints);

	}


    /// <summary>
    /// Same reward payout as AddScorePointsMedalion, followed by 80 points instead of 120.
    /// </summary>
    public void AddScorePointsBig()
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
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
        }

        myPoints = myPoints + 80;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);

    }

    /// <summary>
    /// Same reward payout as AddScorePointsMedalion, followed by 15 points instead of 120.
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
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 10000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 20000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 2);
                rewardTwo = false;
                checkTwo = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 20000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 30000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 1);
                rewardThree = false;
                checkThree = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 30000)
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
            else if (PlayerPrefs.GetInt("Retrys") == 3 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 2 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
            else if (PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
            {
                GmAddRetry();
                PlayerPrefs.SetInt("CheckRetrys", 0);
                rewardFour = false;
                checkFour = false;
            }
        }

        myPoints = myPoints + 15;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);

    }

    /// <summary>
    /// Driven only by the InvokeRepeating set up in Start, every 2 seconds until the camera passes
    /// stopSpawning.
    /// </summary>
    public void EnemySpawner()
    {

        int myRandomEnemy = Random.Range(0, 1);

        switch (myRandomEnemy)
        {
            case 0:
                // Spawns 20 units ahead of the camera on x, at a random height within 5.5 units
                // above or below it, on the z = 0 plane. For a camera at (100, 2), the enemy
                // appears at x 120 with y between −3.5 and 7.5.
                Instantiate(newEnemyOne, new Vector3(cameraRB.transform.position.x + 20, cameraRB.transform.position.y + Random.Range(-5.5f, 5.5f), 0.0f), Quaternion.identity);
                break;
            case 1:

                break;
        }

    }
}
