using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//This script is only on the stage Nine.
//This script is on the world Game Manager.
//Manage the value for the two points.
//One for the score player.
//One for the blood player.

public class GMLevelEight : MonoBehaviour
{
    /// <summary>
    /// Points, retries, kills and diamonds mirror the keys Points, Retrys, Kills and Diamonds. Each
    /// Add method changes the field, the HUD text and the key together so they stay equal.
    /// </summary>
    public int myPoints;
    public Text myPointsGUI;

    public int myRetry;
    public Text myRetrysGUI;

    public int mySCore;
    public int myCoin;
    public Text myCoinGUI;

    public int myBloodMeter;
    public Transform newEnemyOne;
    public Transform newEnemyTwo;
    public Transform newEnemyThree;
    public Transform treeS;
    public Transform rowSpikes;

    public Text myScoreGUI;
    public Slider myBloodGUI;
    public Transform cameraRB;
    public GameObject player;
    GameObject eightBoss;
    public bool levelStarted;
    public bool startSpawners;
    public GameObject nextLevelSpot;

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
        myRetry = PlayerPrefs.GetInt("Retrys"); //Get retry saved from the menu and use it in the map.
        myPoints = PlayerPrefs.GetInt("Points");//Get score saved from the menu and use it in the map.
        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();//Get retry saved from the menu and use it in the HUD.
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();//Get score saved from the menu and use it in the HUD.
        mySCore = PlayerPrefs.GetInt("Kills");//Get kills saved from the menu and use it in the map.
        myCoin = PlayerPrefs.GetInt("Diamonds");//Get diamonds saved from the menu and use it in the map.

        // Unity ignores targetFrameRate while vSync is on, so vSync must be switched off for the
        // 60 fps cap to apply.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        // Time scale carries over between scenes, and FixedUpdate does not run while it is 0, so
        // it is set back to normal here.
        Time.timeScale = 1f;

        myBloodGUI.maxValue = 100f;//the bar in the hud max size is 100.
    }


    void FixedUpdate()
    {
        // The CheckRetrys key works as a step counter over four milestones. 4 opens the first, 3
        // the second, 2 the third and 1 the fourth. These flags are only set here and only cleared
        // when a retry is granted.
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

        // At 0 all four milestones are used, so no pending reward may stay set.
        if (PlayerPrefs.GetInt("CheckRetrys") == 0)
        {
            rewardOne = false;
            rewardTwo = false;
            rewardThree = false;
            rewardFour = false;
        }

        // Each reward flag is set only inside its window, such as 9999 to 19998, and only if its
        // milestone is open. At 49999 points or more no reward flag is set.
        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999)
        {
            if (checkOne)
                rewardOne = true;
        }

        if (PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999)
        {
            if (checkTwo)
                rewardTwo = true;
        }

        if (PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999)
        {
            if (checkThree)
                rewardThree = true;
        }

        if (PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999)
        {
            if (checkFour)
                rewardFour = true;
        }


        // The HUD for kills and diamonds is redrawn from the saved keys every physics step, so it
        // follows those keys even when they are written outside this class.
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();//Get Kills saved in the menu and use it in the HUD.
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();//Get diamonds saved in the menu and use it in the HUD.

        // GameObject.Find runs every physics step and returns null once the object is destroyed or
        // inactive. The menu and win checks below depend on that.
        player = GameObject.Find("BlueHeadPlayer");//If the level only have one player, this work fine.
        eightBoss = GameObject.Find("EightBossLeft");//The boss enemy in this level.

        myBloodGUI.value = myBloodMeter;//The value of this bar depends of the value of the variable myBloodMeter.

        // The clamp runs after the slider has been given the value, so the bar shows the clamped
        // value from the next physics step on.
        if (myBloodMeter < 0)//The bar can not be less than 0.
        {
            myBloodMeter = 0;
        }
        if (myBloodMeter > 100)//The bar  can not be more than 100.
        {
            myBloodMeter = 100;
        }
        if (!player)//If player is Null.
        {
            Application.LoadLevel("main_menu");//loadday to id named main_menu.
            return;
        }

        // While the boss is missing, bossDead and the StageNine key are written again on every
        // step. Writing the same value again does no harm.
        if (!eightBoss) //If the Boss is Null. 
        {
            player.GetComponent<MyController>().bossDead = true;//Player win the duel Player vs Boss.
            PlayerPrefs.SetInt("StageNine", 1);//Save the script assigned to StageNine.
        }
    }

    /// <summary>
    /// Adds one retry, shows it and saves it. The reward code relies on it being saved right away.
    /// </summary>
    public void GmAddRetry()
    {
        // GmAddRetry saves at once, so the reward checks that follow read the new count.
        myRetry++;//add 1 to my Retry.
        myRetrysGUI.text = myRetry.ToString();//this modify the text and the value UI.
        PlayerPrefs.SetInt("Retrys", myRetry);//save the last value.
    }

    public void GmAddScore()
    {

        mySCore++;//add 1 to my Score.
        myScoreGUI.text = mySCore.ToString();//this modify the text and the value UI.
        PlayerPrefs.SetInt("Kills", mySCore);//save the last value.
    }

    public void GmAddCoin()
    {
        myCoin++;//add 1 to my Coins.
        myCoinGUI.text = myCoin.ToString();//this modify the text and the value UI.
        PlayerPrefs.SetInt("Diamonds", myCoin);//save the last value.
    }

    public void AddBloodPoints()
    {

        // Each call adds 2 with no clamp here. FixedUpdate keeps the meter within 0 to 100.
        myBloodMeter++;//add 1 in blodpoints. Looks the void add score in the script Players
        myBloodMeter++;//add 1 in blodpoints.
        myBloodGUI.value = myBloodMeter;
    }

    //This method is other array in the void add score from the script Players.
    //This void add the value of 120 in myPoints Every time the player touch a GreenCoin.
    //If the medalion gets the requisites, give one retry to the player.
    public void AddScorePointsMedalion()
    {
        // A grant uses the Points saved before this pickup's own points are added below, so it
        // lands one pickup after the threshold is crossed. Example: 9990 plus a 15 coin saves
        // 10005, the next physics step sets rewardOne, and the next pickup grants the retry.
        if (rewardOne)
        {
            // The equality checks run from the highest retry count down on purpose. GmAddRetry
            // saves the new count at once, so checking 0 before 1 would let one pickup grant two
            // retries, since the inner checks do not look at rewardOne again.
            if (PlayerPrefs.GetInt("Retrys") == 1 && PlayerPrefs.GetInt("Points") >= 10000)
            {
                GmAddRetry();
                // Moving CheckRetrys from 4 to 3 closes the first milestone for good and lets
                // FixedUpdate open the second. The keys 2, 1 and 0 below do the same for the later
                // ones.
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

        // Retry counts not listed in a block grant nothing, and the reward flag stays set for a
        // later pickup.
        if (rewardTwo)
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

        if (rewardThree)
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

        if (rewardFour)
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
        // Points are saved after the reward checks. Saving them first would let the same pickup
        // reach its own milestone.
        myPoints += 120;//Add the value of 120 in the variable myPoints.
        myPointsGUI.text = myPoints.ToString();//this modify the text and the value UI ( Show the U while is taking points).
        PlayerPrefs.SetInt("Points", myPoints);//Save the value in the menu .
    }

    //This method is other array in the void add score from the script Players.
    //This void add the value of 80 in myPoints Every time the player touch a BlueCoin.
    //If the medalion gets the requisites, give one retry to the player.
    public void AddScorePointsBig()
    {
        if (rewardOne)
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

        if (rewardTwo)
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

        if (rewardThree)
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

        if (rewardFour)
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

        myPoints += 80;//Add the value of 80 in the variable myPoints.
        myPointsGUI.text = myPoints.ToString();//this modify the text and the value UI ( Show the U while is taking points).
        PlayerPrefs.SetInt("Points", myPoints);//Save the value in the menu .
    }

    //This method is other array in the void add score from the script Players.
    //This void add the value of 15 in myPoints Every time the player touch a Default coin.
    //If the medalion gets the requisites, give one retry to the player.
    public void AddScorePointsSmall()
    {
        if (rewardOne)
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

        if (rewardTwo)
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

        if (rewardThree)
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

        if (rewardFour)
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

        myPoints += 15;//Add the value of 15 in the variable myPoints.
        myPointsGUI.text = myPoints.ToString();//this modify the text and the value UI ( Show the U while is taking points).
        PlayerPrefs.SetInt("Points", myPoints);//Save the value in the menu .
    }

    //This method create the enemies in this level.
    //It has conditions depends the value of switch.
    public void EnemySpawner()
    {
        // The int overload of Random.Range excludes its max, so this picks 0 or 1. The enemy one
        // offset of 7 to 13 gives 7 to 12.
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(newEnemyOne, new Vector3(cameraRB.transform.position.x + Random.Range(7, 13), cameraRB.transform.position.y - 9f, 0), Quaternion.identity);
                break;
            case 1:
                Instantiate(newEnemyTwo, new Vector3(cameraRB.transform.position.x + Random.Range(5, 9), cameraRB.transform.position.y + 9f, 0), Quaternion.identity);
                break;
        }
    }

    void EnemySpawner2()
    {
        // Random.Range(0, 1) always returns 0, so only enemy three is spawned. Its height offset
        // of -6 to 6 gives -6 to 5.
        int myRandomEnemy = Random.Range(0, 1);
        switch (myRandomEnemy)
        {
            case 0:
                Instantiate(newEnemyThree, new Vector3(cameraRB.transform.position.x + 14, cameraRB.transform.position.y + Random.Range(-6, 6), 0), Quaternion.identity);
                break;
        }
    }

    void EnemySpawner3()
    {
        // Both cases spawn enemy two and differ only in distance, 20 or 25 ahead of the camera.
        // The float Random.Range includes both ends of the 5 above or below the camera.
        switch (Random.Range(0, 2))
        {
            case 0:
                // A Vector2 spawn position leaves z at 0, like the Vector3 spawns above.
                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 20, Random.Range(cameraRB.position.y - 5f, cameraRB.position.y + 5f)), Quaternion.identity);
                break;

            case 1:
                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 25, Random.Range(cameraRB.position.y - 5f, cameraRB.position.y + 5f)), Quaternion.identity);
                break;
        }
    }
}
