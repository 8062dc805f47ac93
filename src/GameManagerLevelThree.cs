/*
 * Runs level three: it loads saved counters from PlayerPrefs, shows them in UI texts and writes
 * every change back under the same keys. FixedUpdate watches the "CheckRetrys" and "Points" keys
 * to arm one of four retry rewards, which the three point-awarding methods then grant before
 * adding their points. It also ends the level when the player object is gone, flags the boss as
 * dead, and drives spawning by camera position. Spawning uses InvokeRepeating timers that start in
 * Start or when the camera passes a marker, and all of them stop shortly after the boss-fight
 * marker is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerLevelThree : MonoBehaviour
{
   /// <summary>
   /// Running point total, loaded from "Points" in Start and saved again after each award.
   /// </summary>
   public int myPoints;
   public Text myPointsGUI;
   public int myRetry;
   public Text myRetrysGUI;
   public int mySCore;
   public int myCoin;
   public Text myCoinGUI;
   /// <summary>
   /// Blood meter kept within 0..100 by FixedUpdate; AddBloodPoints raises it by two per call.
   /// </summary>
   public int myBloodMeter;
   public GameObject cloneBoss;
   public Transform newEnemyOne;
   public Transform rocksFalling;
   public Text myScoreGUI;
   public Slider myBloodGUI;
   /// <summary>
   /// Camera transform whose x position triggers the level's stages and sets where each spawner
   /// places objects.
   /// </summary>
   public Transform cameraRB;
   public Transform levelThreeFirstSpot;
   public Transform bossFightStart;
   public GameObject player;
   /// <summary>
   /// Found by name each FixedUpdate; its absence, together with a missing redGem, marks the boss
   /// as dead.
   /// </summary>
   GameObject bossThree;
   public GameObject redGem;
   /// <summary>
   /// rewardOne..rewardFour arm the retry grant for the 10000, 20000, 30000 and 40000 point tiers;
   /// FixedUpdate sets them and the award methods clear them after granting.
   /// </summary>
   public bool rewardOne;
   public bool rewardTwo;
   public bool rewardThree;
   public bool rewardFour;
   /// <summary>
   /// checkOne..checkFour are set from the stored "CheckRetrys" value (4, 3, 2, 1) and stay true
   /// until that tier's retry is granted; FixedUpdate never resets them.
   /// </summary>
   public bool checkOne;
   public bool checkTwo;
   public bool checkThree;
   public bool checkFour;
   /// <summary>
   /// Marker object; once the camera passes it the DoubleBats timer starts, and it is destroyed so
   /// that happens only once.
   /// </summary>
   public GameObject startDoubleBats;
   /// <summary>
   /// Counted in fixed steps, not seconds, after the camera reaches bossFightStart; at Unity's
   /// default 0.02 s step, 150 steps is about 3 seconds.
   /// </summary>
   public int stopSpawnersTimer = 150;

    // Start is called before the first frame update
    void Start()
    {
       // The fields read here are the base for every later increment, so the Gm* and award methods
       // give wrong totals if called before Start has run.
       myRetry = PlayerPrefs.GetInt("Retrys");
       myPoints = PlayerPrefs.GetInt("Points");
       myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
       myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();
       mySCore = PlayerPrefs.GetInt("Kills");
       myCoin = PlayerPrefs.GetInt("Diamonds");
       myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
       myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
       // vSync is turned off so that targetFrameRate takes effect; timeScale is reset in case an
       // earlier scene left the game paused.
       QualitySettings.vSyncCount = 0;
       Application.targetFrameRate = 60;
       Time.timeScale = 1;
       myBloodGUI.value = 0;
       myBloodGUI.maxValue = 100.0f;
       // Rocks start after 1 s and repeat every 1.5 s; the clone spawner starts after 2 s and
       // repeats every 5 s. Both are cancelled together by CancelInvoke below.
       InvokeRepeating("EnemySpawner2", 1, 1.5f);
       InvokeRepeating("EnemySpawner3", 2, 5);
    }

    void FixedUpdate()
    {
         // "CheckRetrys" selects which tier may be armed: 4 allows tier one, 3 tier two, 2 tier
         // three, 1 tier four. It is a missing key, or 0, that reads as 0, and 0 disarms every
         // tier on every step.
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
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }
        // Tiers are armed one point below the thresholds that grant them. At exactly 9999 points
        // rewardOne is set, but the grant needs 10000, so it happens on the next award call after
        // the total passes 10000.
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
        // Objects are looked up by name on every step, so renaming "BlueHeadPlayer" in the scene
        // sends the game straight to the main menu.
        player = GameObject.Find("BlueHeadPlayer");
        bossThree = GameObject.Find("DeathBat");
        // Clamping happens here and not in AddBloodPoints, so between steps the field can briefly
        // read 101 or 102.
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
            // The return skips the boss and camera checks that follow, since they would use the
            // missing player.
            Application.LoadLevel("main_menu");
            return;
        }
        // Both the boss and the red gem must be gone before the controller is told the boss is
        // dead.
        if(!bossThree && !redGem)
        {
            player.GetComponent<MyController>().bossDead = true;
        }
        if (startDoubleBats)
        {
            if(cameraRB.position.x >= startDoubleBats.transform.position.x)
            {
                // The 2 s delay and 5 s repeat match EnemySpawner3's timing, so clone spawning
                // runs at a higher rate after this point.
                InvokeRepeating("DoubleBats", 2, 5);
                Destroy(startDoubleBats);
            }
        }
        if (cameraRB.position.x >= bossFightStart.position.x)
        {
            // This counts down once per fixed step only while the camera is at or past the
            // boss-fight marker; if the camera moves back, the countdown pauses.
            if(stopSpawnersTimer > 0)
            {
                stopSpawnersTimer -= 1;
            }
            if(stopSpawnersTimer <= 0)
            {
                stopSpawnersTimer = 0;
                // CancelInvoke with no arguments stops every pending Invoke on this component,
                // including DoubleBats and both spawners started in Start.
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// GmAddRetry, GmAddScore and GmAddCoin each raise the in-memory counter, refresh its text and
    /// persist it, so the saved value always follows the field.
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
    /// Adds two per call; the slider clamps its own value to its 0..100 range, and the field
    /// catches up at the next FixedUpdate.
    /// </summary>
    public void AddBloodPoints()
    {
        myBloodMeter++;
        myBloodMeter++;
        myBloodGUI.value = myBloodMeter;
    }

    /// <summary>
    /// The three AddScorePoints methods share the same reward block and differ only in the points
    /// they add: 120, 80 or 15. The reward checks read the stored total from before this call's
    /// points are added.
    /// </summary>
    public void AddScorePointsMedalion()
    {
        if (rewardOne == true)
        {
            // In each tier the highest retry count is tested first, so the retry added by
            // GmAddRetry cannot satisfy a later test in the same tier. Example: Retrys 0 fails the
            // "== 1" test, passes "== 0" and becomes 1, and no second grant follows.
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                // Granting tier one writes 3, so FixedUpdate arms tier two next; each tier hands
                // over to the next the same way down to 0.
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
        // Tier two grants only when Retrys is 0, 1 or 2; with more retries the flag stays armed
        // and nothing is added.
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
        // Writing 0 here makes FixedUpdate clear all reward flags from then on, which ends the
        // sequence.
        if(rewardFour == true)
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
        // Example: with 10005 points stored and rewardOne armed at Retrys 0, this call adds a
        // retry, then saves 10125.
        myPoints += 120;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }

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
        // Example: at 9999 points with tier one armed, this call grants nothing, since the stored
        // total is below 10000, and saves 10079; the next award call grants the retry.
        myPoints += 80;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }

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
        // Fifteen points per call is the smallest award; the reward block above behaves the same
        // as in the other two methods.
        myPoints += 15;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt("Points", myPoints);
    }

    public void EnemySpawner()
    {
        // The integer Random.Range excludes its maximum, so this picks 0 or 1 with equal chance.
        int changeMy = Random.Range(0, 2);
        switch (changeMy)
        {
            case 0:
                // Places newEnemyOne 16–17 units right of the camera and 3–6 units above it,
                // keeping the prefab's own z.
                Instantiate(newEnemyOne, new Vector3(Random.Range(cameraRB.position.x + 16, cameraRB.position.x + 17), cameraRB.position.y + Random.Range(3f, 6f), newEnemyOne.transform.position.z), Quaternion.identity);
                break;
            case 1:
                // This case places the enemy roughly 15–16 units right of the camera, but higher,
                // at 5–9 units up.
                Instantiate(newEnemyOne, new Vector3(Random.Range(cameraRB.position.x + 16, cameraRB.position.x + 15), cameraRB.position.y + Random.Range(5f, 9f), newEnemyOne.transform.position.z), Quaternion.identity);
                break;
        }
    }

    /// <summary>
    /// Spawns a cloneBoss 0–4 units left of the camera and 4 below it; both cases use the same
    /// placement, and the two-argument Vector3 gives z 0.
    /// </summary>
    public void DoubleBats()
    {
        int changeMy = Random.Range(0, 2);
        switch (changeMy)
        {
            case 0:
                Instantiate(cloneBoss, new Vector3(Random.Range(cameraRB.position.x - 4, cameraRB.position.x), cameraRB.position.y - 4), Quaternion.identity);
                break;
            case 1:
                Instantiate(cloneBoss, new Vector3(Random.Range(cameraRB.position.x - 4, cameraRB.position.x), cameraRB.position.y - 4), Quaternion.identity);
                break;
        }
    }

    void EnemySpawner2()
    {
        // The integer Random.Range(0, 1) always returns 0, so case 0 runs on every call.
        int change = Random.Range(0, 1);
        switch (change)
        {
            case 0:
                    // Rocks only drop once the camera has passed levelThreeFirstSpot; before that
                    // each timer tick does nothing.
                    if(cameraRB.position.x >= levelThreeFirstSpot.position.x)
                    {
                        // The integer range gives an x offset from -2 to 11 around the camera,
                        // with rocks appearing 5 units above it.
                        Instantiate(rocksFalling, new Vector3(cameraRB.position.x + Random.Range(-2, 12), cameraRB.position.y + 5), Quaternion.identity);
                    }
                break;
        }
    }

    /// <summary>
    /// Spawns a cloneBoss 4 units below the camera, either 0–2 or 3–8 units ahead of it, which
    /// leaves a 2–3 unit gap between the two bands.
    /// </summary>
    void EnemySpawner3()
    {
        int changeMy = Random.Range(0, 2);
        switch (changeMy)
        {
            case 0:
                Instantiate(cloneBoss, new Vector3(Random.Range(cameraRB.position.x, cameraRB.position.x + 2), cameraRB.position.y - 4), Quaternion.identity);
                break;
            case 1:
                Instantiate(cloneBoss, new Vector3(Random.Range(cameraRB.position.x + 3, cameraRB.position.x + 8), cameraRB.position.y - 4), Quaternion.identity);
                break;
        }
    }
}
