/**********************************************
  >>Script Usage<<
  function: Controls the game according to level
  1. Spawns enemies according to level.
  2. Adds score after enemy kill
  3. Counts and manages coins collected
  4. Adjusts blood bar in demon form
 **********************************************/

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-level manager. Retries, points, kills, diamonds and the milestone countdown live in
/// PlayerPrefs under Retrys, Points, Kills, Diamonds and CheckRetrys, so they carry between
/// sessions.
/// </summary>
public class GMLevelSeven : MonoBehaviour
{
    public int myPoints;//amount of points earned
    public Text myPointsGUI;//points GUI to be updated
    public int myRetry;//number of retrys to be displayed
    public Text myRetrysGUI;//retry # GUI to be updated

    public int mySCore;//current score and enemies killed
    public int myCoin;//amount of coins collected
    public Text myCoinGUI;//GUI of coins to be updated
    public int myBloodMeter;//percentage of meter

    public GameObject beeSpawner;// the 'beeSpawner' object that will initiate bee enemies
    public Transform newEnemyOne;//new enemy that will be called 'Bee' in the game
    public Transform newEnemyTwo;//bird enemy
    public Transform newEnemyThree;//squirrel enemy
    public Transform treeS;//treeS enemy
    public Transform rowSpikes;//row of spikes that are sharp on the ground

    public Text myScoreGUI;//score amount GUI to be updated
    public Slider myBloodGUI;//main GUI for the blood meter
    public Transform cameraRB;//camera on the player
    public GameObject player;//player's character
    public bool levelStarted;//find if the level has begun
    public bool startSpawners;//allow spawners to spawn or not

    public GameObject nextLevelSpot;

    /// <summary>
    /// check flags mark a milestone armed by CheckRetrys. reward flags mark an armed milestone
    /// whose points band is reached. A grant clears both.
    /// </summary>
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
        // Missing keys read as 0, so a first run starts with zero retries, points, kills and
        // diamonds.
        myRetry = PlayerPrefs.GetInt("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");

        myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();//attach a number to the text display as retry amount
        myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();//attach a number to the text display as points amount

        mySCore = PlayerPrefs.GetInt("Kills");//Set mySCore to the value of what 'Kills' is inside PlayerPrefs.
        myCoin = PlayerPrefs.GetInt("Diamonds");//Set myCoin to the amount that 'Diamonds' is inside PlayerPrefs.

        // Unity ignores targetFrameRate while vSync is on, so vSync is turned off first.
        QualitySettings.vSyncCount = 0;     //set the vsync to off.
        Application.targetFrameRate = 60;   //set the framerate to 60 fps.
        // timeScale carries across scene loads. Resetting it here undoes a pause left from another
        // scene.
        Time.timeScale = 1.0f;
        myBloodGUI.maxValue = 100;//max value of the meter set to 100 since, well, the meter is only 100 percent
    }

    void FixedUpdate()
    {

        // CheckRetrys is a saved countdown of milestone retries still open: 4 arms the first
        // milestone, 3 the second, 2 the third and 1 the fourth. Each grant writes the next lower
        // value. A missing key reads as 0, which arms nothing and clears every pending reward each
        // step.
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
        //-----------------------

        if (PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne == true)
        {
            // A reward is flagged only while stored Points sits in its milestone band and that
            // milestone is armed. At exactly 9999 the flag is set, but the grant needs 10000, so
            // the retry waits for a later award.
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

        // The display reads the stored values. The Gm methods write these keys together with their
        // fields, so both stay in step.
        myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();//set GUI of score equal to what 'Kills' is inside PlayerPrefs.
        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();//set GUI of coins collected equal to what 'Diamonds' is inside PlayerPrefs.


        myBloodGUI.value = myBloodMeter;//set blood bar equal to percentage
        // Looked up by name every physics step, so a replaced player object is picked up.
        player = GameObject.Find("BlueHeadPlayer");//find the object

        // Keeps the meter within 0..100 to match the slider's maxValue set in Start.
        if (myBloodMeter < 0)//if whoever is messing with script sets blood to value of less than 0
        {
            myBloodMeter = 0;//back into safety range
        }

        if (myBloodMeter > 100)//if whoever is messing with script sets blood to value of more than 100
        {
            myBloodMeter = 100;//back into safety range
        }

        // Unity's bool conversion is false for a missing or destroyed object, so this runs once
        // the player is gone.
        if (player == false)//if the player 'BlueHeadPlayer' does not exist
        {
          Application.LoadLevel("main_menu");//load the main menu
        }
    }

    /// <summary>
    /// The milestone checks read the Retrys key, not the field, so the key is written here along
    /// with the field and the text.
    /// </summary>
    public void GmAddRetry()//function called when player collects a retry on the street
    {
        myRetry++;//+1 Retry to current amount
        myRetrysGUI.text = myRetry.ToString();//set the text inside retrys to displat the amount number
        PlayerPrefs.SetInt("Retrys", myRetry);//set retry PlayerPrefs to current amount
    }

    public void GmAddScore()//Function called after enemy kill either with player's main attack,or any other means.
    {
        mySCore++;//Adds one to your overall kill count.
        myScoreGUI.text = mySCore.ToString();//set the text inside score gui to the amount the score is. 
        PlayerPrefs.SetInt("Kills", mySCore);//sets PlayerPrefs called 'Kills' equal to the current amount you have.
    }

    public void GmAddCoin()//Function that is called when player picks up a coin.
    {
        myCoin++;//adds 1 to the currency you already have.
        myCoinGUI.text = myCoin.ToString();//Changes text of the diamond gui to whatever amount you have collected.
        PlayerPrefs.SetInt("Diamonds", myCoin);//sets the amount of Diamonds(aka, coins) collected. 
    }

    /// <summary>
    /// Each call adds 2, so 50 calls fill the meter from 0 to 100. Values past 100 are pulled back
    /// in FixedUpdate.
    /// </summary>
    public void AddBloodPoints()//Function called when player kills an enemy.
    {
        myBloodMeter++;//Adds one to the blood meter.

        myBloodMeter++;//Adds to the amount of blood collected.
        myBloodGUI.value = myBloodMeter;//update the slider to the meter value
    }




    public void AddScorePointsMedalion()
    {
        if (rewardOne == true)
        {
            // The milestone test reads stored Points before this call adds its own points, so the
            // retry comes on the award after the threshold is crossed. Example: 9990 plus 15 saves
            // 10005, FixedUpdate then flags rewardOne, and the next award call grants the retry.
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
            // Branches test the higher Retrys value first. GmAddRetry raises Retrys, so testing 0
            // before 1 would let the next branch match too and grant twice. Example: Retrys 0
            // fails ==1, passes ==0 and ends at 1. If Retrys is above every listed value, nothing
            // is granted and the flags stay set.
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
    

     
        // myPoints, loaded in Start, is the base, so the saved Points becomes that field plus 120
        // and replaces whatever the key held.
        myPoints += 120;//Adds points to the player's score relevant to the 'mainMenu'
        myPointsGUI.text = myPoints.ToString();//Sets gui to actual value
        PlayerPrefs.SetInt("Points", myPoints);//Confirm that it has added into the players Points
    }




    /// <summary>
    /// Same milestone logic as AddScorePointsMedalion; only the award differs.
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
        myPoints += 80;//Adds points to the player's score relevant to the 'mainMenu'
        myPointsGUI.text = myPoints.ToString();//Sets gui to actual value
        PlayerPrefs.SetInt("Points", myPoints);//Confirm that it has added into the players Points
    }



    /// <summary>
    /// Same milestone logic as AddScorePointsMedalion; only the award differs.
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
        myPoints += 15;//Adds points to the player's score relevant to the 'mainMenu'
        myPointsGUI.text = myPoints.ToString();//Sets gui to actual value
        PlayerPrefs.SetInt("Points", myPoints);//Confirm that it has added into the players Points
    }

    public void EnemySpawner()
    {
        // Integer Random.Range excludes its upper bound, so (0, 1) returns 0 on every call.
        switch (Random.Range(0, 1))
        {
            case 0:
                // Spawns 14 units right of the camera, at a height within 5 units above or below
                // it.
                Instantiate(newEnemyOne, new Vector3(cameraRB.transform.position.x + 14, cameraRB.transform.position.y + Random.Range(-5f, 5f), 0), Quaternion.identity);
                break;
            case 1:

                break;

        }
    }

    void EnemySpawner2()
    {
        int myEnemyThreeSpawn = Random.Range(0, 1);

        if (myEnemyThreeSpawn == 0)
        {
            // Integer ranges give an x offset of 5 to 8 and a y offset of -6 to 5.
            Instantiate(newEnemyThree, new Vector3(cameraRB.transform.position.x + Random.Range(5, 9), cameraRB.transform.position.y + Random.Range(-6, 6), 0), Quaternion.identity);
        }
    }

    void EnemySpawner3()
    {
        // (0, 2) returns 0 or 1. Both cases spawn the same enemy, 20 or 25 units ahead.
        switch (Random.Range(0, 2))
        {
            case 0:
                // The Vector2 leaves z at 0. Float Random.Range includes both ends, so the height
                // stays within 5 units of the camera.
                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 20, Random.Range(cameraRB.position.y - 5, cameraRB.position.y + 5)), Quaternion.identity);
                break;
            case 1:
                Instantiate(newEnemyTwo, new Vector2(cameraRB.position.x + 25, Random.Range(cameraRB.position.y - 5, cameraRB.position.y + 5)), Quaternion.identity);
                break;
        }
    }
}
