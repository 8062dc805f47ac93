using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Level-two manager. It loads the saved totals, shows them in the UI, writes each change straight
/// back to PlayerPrefs, and awards extra retries as "Points" crosses 10000, 20000, 30000 and 40000.
/// </summary>
public class GameManagerLevelTwo : MonoBehaviour
{

	public int myPoints;
    public Text myPointsGUI;

	public int myRetry;
    public Text myRetrysGUI;

    public int mySCore;
    public int myCoin;
    public int myBloodMeter;

  	public Transform newEnemyOne;
  	public Transform newEnemyTwo;

  	public Transform treeS;
  	public Transform rowSpikes;

    public Text myScoreGUI;
    public Text myCoinGUI;
    public Slider myBloodGUI;

  	public Transform cameraRB;

    public GameObject player;
    GameObject bossTwo;

    public bool levelStarted;
    public bool startSpawners;

    public bool rewardOne;
    public bool rewardTwo;
    public bool rewardThree;
    public bool rewardFour;

    public bool checkOne;
    public bool checkTwo;
    public bool checkThree;
    public bool checkFour;

  	void Start ()
    {
    	// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh profile starts with zero
    	// retries, points, kills and diamonds.
    	myRetry = PlayerPrefs.GetInt ("Retrys");
        myPoints = PlayerPrefs.GetInt("Points");

        myRetrysGUI.text = (PlayerPrefs.GetInt("Retrys").ToString());
        myPointsGUI.text = (PlayerPrefs.GetInt("Points").ToString());

        mySCore = PlayerPrefs.GetInt("Kills");
        myCoin = PlayerPrefs.GetInt("Diamonds");

        myScoreGUI.text = (PlayerPrefs.GetInt("Kills").ToString());
        myCoinGUI.text = (PlayerPrefs.GetInt("Diamonds").ToString());

    	// Unity ignores targetFrameRate while vSync is on, so vSync has to be switched off first
    	// for the 60 fps cap to apply.
    	QualitySettings.vSyncCount = 0;
    	Application.targetFrameRate = 60;

    	// 100 matches the upper clamp on myBloodMeter in FixedUpdate. At 2 per AddBloodPoints
    	// call, 50 calls fill the slider.
    	myBloodGUI.maxValue = 100f;
    }

  
    /// <summary>
    /// This runs every physics step. It re-reads the reward state from PlayerPrefs, updates the
    /// blood slider and ends the boss phase once GreenBat is gone.
    /// </summary>
    void FixedUpdate () 
    {
        

      // "CheckRetrys" counts down 4, 3, 2, 1, 0 as each reward is paid. Each value arms the next
      // band's check flag. A check flag is cleared only when its reward is paid, never here.
      if (PlayerPrefs.GetInt ("CheckRetrys") == 4)
      {
         checkOne = true;
      }

      if (PlayerPrefs.GetInt ("CheckRetrys") == 3)
      {
         checkTwo = true;
      }

      if (PlayerPrefs.GetInt ("CheckRetrys") == 2)
      {
         checkThree = true;
      }

      if (PlayerPrefs.GetInt ("CheckRetrys") == 1)
      {
         checkFour = true;
      }

      // At 0, including a missing key, every reward flag is cleared on each step, so no retry can
      // be awarded from then on.
      if (PlayerPrefs.GetInt ("CheckRetrys") == 0)
      {
         rewardOne = false;
         rewardTwo = false;
         rewardThree = false;
         rewardFour = false;
      }

      //Rewards for medalion
      if ((PlayerPrefs.GetInt ("Points") >= 9999 && PlayerPrefs.GetInt ("Points") < 19999) && checkOne)
      {
         // A band is armed only while the saved points lie inside it. For example, 12000 with
         // checkOne arms rewardOne, but 20500 does not. The band starts at 9999, yet the payout
         // waits for 10000.
         rewardOne = true;
      }

      if ((PlayerPrefs.GetInt ("Points") >= 19999 && PlayerPrefs.GetInt ("Points") < 29999) && checkTwo)
      {
         rewardTwo = true;
      }

      if ((PlayerPrefs.GetInt ("Points") >= 29999 && PlayerPrefs.GetInt ("Points") < 39999) && checkThree)
      {
         rewardThree = true;
      }

      if ((PlayerPrefs.GetInt ("Points") >= 39999 && PlayerPrefs.GetInt ("Points") < 49999) && checkFour)
      {
         rewardFour = true;
      }

      // Both lookups run every step. A missing BlueHeadPlayer loads the menu and ends the step;
      // a found one must carry a MyController whenever GreenBat is absent.
      player = GameObject.Find ("BlueHeadPlayer");
      bossTwo = GameObject.Find ("GreenBat");

      // The slider is fed before the clamp below, so an out-of-range value reaches it for one
      // step. The Slider clamps it to its own range anyway.
      myBloodGUI.value =  myBloodMeter;

      if (myBloodMeter <0)
      {
      	myBloodMeter = 0;
      }

      if (myBloodMeter > 100)
      {
      	myBloodMeter = 100;
      }

      if (!player)
      {
      	Application.LoadLevel ("main_menu");
      	return;
      }

      // Find returns null once GreenBat is destroyed, which sets bossDead on every later step.
      if (!bossTwo)
      {
      	player.GetComponent<MyController>().bossDead = true;
      }
    }

    
      /// <summary>
      /// The new count is saved at once. The reward checks read "Retrys" back from PlayerPrefs
      /// within the same call, so they see the increased value.
      /// </summary>
      public void GmAddRetry()
    {
        myRetry++;
        myRetrysGUI.text = myRetry.ToString();
        PlayerPrefs.SetInt ("Retrys", myRetry);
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
		PlayerPrefs.SetInt ("Diamonds", myCoin);
	}

    /// <summary>
    /// There is no clamp here. FixedUpdate pulls the value back into 0 to 100 on the next step.
    /// </summary>
    public void AddBloodPoints()
	{
		myBloodMeter = myBloodMeter +2;
		myBloodGUI.value = myBloodMeter;
	}

    /// <summary>
    /// The reward checks use the saved total from before this call's 120 points are added. A retry
    /// is therefore paid on the first call after the total has reached the threshold, not on the
    /// call that crosses it.
    /// </summary>
    public void AddScorePointsMedalion()
	{
        // Rewards
      if (rewardOne == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            // The branches test "Retrys" in descending order. After a payout the count has grown
            // past every later branch in the same block, so one call pays at most one retry per
            // band. In ascending order, 0 would become 1 and then match the ==1 branch as well.
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            // A payout needs a low retry count. For example, with 2 retries this band pays
            // nothing, and rewardOne stays set until the count drops.
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }
      }

            // Rewards
     if (rewardTwo == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==1 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }
      }

            // Rewards
     if (rewardThree == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==1 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }
      }


            // Rewards
     if (rewardFour == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==1 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==0 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }
      }

        // This is the Medalion value. Big adds 80 and Small adds 15. For example, 9950 plus 120
        // gives 10070, which pays the first band on the next call.
        myPoints=myPoints+120;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt ("Points", myPoints);
    }

   /// <summary>
   /// It uses the same reward rules and order as AddScorePointsMedalion, then adds 80 points.
   /// </summary>
   public void AddScorePointsBig()
   {
        // Rewards
      if (rewardOne == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }
      }

            // Rewards
     if (rewardTwo == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==1 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }
      }

            // Rewards
     if (rewardThree == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==0 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }
      }


            // Rewards
     if (rewardFour == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }
      }

        myPoints=myPoints+80;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt ("Points", myPoints);
    }

      /// <summary>
      /// It uses the same reward rules and order as AddScorePointsMedalion, then adds 15 points.
      /// </summary>
      public void AddScorePointsSmall()
   {
          // Rewards
      if (rewardOne == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 3);
            rewardOne = false;
            checkOne = false;
         }
      }

            // Rewards
     if (rewardTwo == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==1 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 2);
            rewardTwo = false;
            checkTwo = false;
         }
      }

            // Rewards
     if (rewardThree == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") ==0 && PlayerPrefs.GetInt ("Points") >= 30000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 1);
            rewardThree = false;
            checkThree = false;
         }
      }


            // Rewards
     if (rewardFour == true)
      {
            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }

            //Awards a retry point if the player scores high enough
         if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 40000)
         {
            GmAddRetry();
            PlayerPrefs.SetInt ("CheckRetrys", 0);
            rewardFour = false;
            checkFour = false;
         }
      }

        myPoints=myPoints+15;
        myPointsGUI.text = myPoints.ToString();
        PlayerPrefs.SetInt ("Points", myPoints);
    }


  public void EnemySpawner()
  {
    // Random.Range with int bounds excludes the upper bound, so this is always 0 and the else
    // branch always runs.
    int random = Random.Range (0,1);

      if (random !=0)
      {
      } 

      else
      { 
         // The enemy appears 40 units to the right of the camera and 4 below it, outside the view
         // to the right.
         Instantiate (newEnemyOne, new Vector2 (cameraRB.position.x + 40f, cameraRB.position.y -4f), Quaternion.identity);
      }  
  } 


    void EnemySpawner2()
  {
    // The upper bound is exclusive here too, so the tree is placed on every call.
    int random = Random.Range (0,1);

      if (random !=0)
      {
      } 

      else
      {     
      // z = 5 sets the tree's depth behind or in front of objects at z = 0, depending on camera
      // setup. x + 25 places it ahead of the camera.
      Instantiate (treeS, new Vector3 (cameraRB.position.x + 25f, cameraRB.position.y + 1f, 5f), Quaternion.identity);
      }  
  } 
}
