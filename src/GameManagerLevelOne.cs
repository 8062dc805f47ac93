/*
 * Runs the level's score bookkeeping. At start it loads retries, points, kills and diamonds from
 * PlayerPrefs into fields and UI texts, and each increment method updates the field, its text and
 * the saved key together. FixedUpdate polls a saved CheckRetrys stage counter and the saved points
 * to arm one of four retry rewards, clamps the blood meter and watches for the player or boss
 * being destroyed. The three point-adding methods, called on kills, pay out an armed reward as one
 * extra retry before adding their points. They then step CheckRetrys down from 4 to 0 so the next
 * tier can arm.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GameManagerLevelOne : MonoBehaviour
{
	public int myPoints;
	public Text myPointsGUI;
	public int myRetry;
	public Text myRetrysGUI;
	public Sprite winStageSprite;

	public int leaveTimer;
	public int nextLevelTimer;

	public List<GameObject> _BatsGoLeft;
	public List<GameObject> _BatsGoRight;

	public GameObject _BatsLeftGameObject;
	public GameObject _BatsRightGameObject;

	public int myCoin;
	public int mySCore;
	/// <summary>
	/// Raised by AddBloodPoints and held within 0..100 by FixedUpdate, matching the slider's
	/// maxValue set in Start.
	/// </summary>
	public int myBloodMeter;

	public Transform newEnemyOne;
	public Transform newEnemyTwo;
	public Transform rowSpikes;

	public Text myScoreGUI;
	public Text myCoinGUI;
	public Slider myBloodGUI;


	private Slider bossHealthBat;

	public Transform cameraRB;
	public GameObject player;
	public GameObject player2;
	public GameObject boss;
	public bool levelStarted;

	private MyController playerScript;

	private Transform leaveLevel;

	/// <summary>
	/// Set in FixedUpdate when the saved points fall in a tier's range and that tier's check flag
	/// is on. Consumed by the point-adding methods, which grant one retry and clear the flag
	/// together with its check.
	/// </summary>
	public bool rewardOne;
	public bool rewardTwo;
	public bool rewardThree;
	public bool rewardFour;

	/// <summary>
	/// Set in FixedUpdate from the saved CheckRetrys value: 4 sets checkOne, 3 checkTwo, 2
	/// checkThree, 1 checkFour. FixedUpdate never clears them; only a granted reward does.
	/// </summary>
	public bool checkOne;
	public bool checkTwo;
	public bool checkThree;
	public bool checkFour;

	void Awake()
    {
       
    }

    // Use this for initialization
	void Start ()
	{
		// GameObject.Find returns null when no object has that name, and FixedUpdate then treats
		// the player as gone and loads the menu on its first step.
		player = GameObject.Find ("BlueHeadPlayer");
		boss = GameObject.Find ("BaldWizGlow");

		//set scriptvariabless from playerprefs
		myRetry = PlayerPrefs.GetInt ("Retrys");
		myPoints = PlayerPrefs.GetInt ("Points");

		myRetrysGUI.text = PlayerPrefs.GetInt ("Retrys").ToString ();
		myPointsGUI.text = PlayerPrefs.GetInt ("Points").ToString ();

		mySCore = PlayerPrefs.GetInt ("Kills");
		myCoin = PlayerPrefs.GetInt ("Diamonds");

		myScoreGUI.text = PlayerPrefs.GetInt ("Kills").ToString ();
		myCoinGUI.text = PlayerPrefs.GetInt ("Diamonds").ToString ();


		//set default FPS
		QualitySettings.vSyncCount = 0;
		// Unity ignores targetFrameRate while vSyncCount is above zero, so vSync is switched off
		// first.
		Application.targetFrameRate = 60;


		//set timescale to normal speed
		Time.timeScale = 1;

		//max blood value
		myBloodGUI.maxValue = 100;

		leaveLevel = GameObject.Find ("LeaveLevel").GetComponent<Transform>();
		playerScript = GameObject.Find("BaldWizGlow").GetComponent<MyController>();
	}

	/// <summary>
	/// Runs on every physics step and reads PlayerPrefs afresh each time, so values saved by the
	/// point-adding methods take effect on the next step.
	/// </summary>
	void FixedUpdate()
    {
		//reward check run when check is true
		if (PlayerPrefs.GetInt ("CheckRetrys") == 4) {checkOne = true;}
		if (PlayerPrefs.GetInt ("CheckRetrys") == 3) {checkTwo = true;}
		if (PlayerPrefs.GetInt ("CheckRetrys") == 2) {checkThree = true;}
		if (PlayerPrefs.GetInt ("CheckRetrys") == 1) {checkFour = true;}
		// Stage 0 follows the fourth payout, so all reward flags are dropped on every step while
		// the saved value stays 0.
		if (PlayerPrefs.GetInt ("CheckRetrys") == 0) {rewardOne = false;rewardTwo = false;rewardThree = false;rewardFour=false;}





		//rewards for score
		if (PlayerPrefs.GetInt ("Points") >= 9999 && PlayerPrefs.GetInt ("Points") < 19999 && checkOne)  //rewardOne is true
        {rewardOne = true;}
		// Example: with CheckRetrys at 4 and 10005 saved points, checkOne and then rewardOne turn
		// on. The next kill grants the retry and saves stage 3, which sets checkTwo, but rewardTwo
		// waits until points reach 19999.
		if (PlayerPrefs.GetInt ("Points") >= 19999 && PlayerPrefs.GetInt ("Points") < 29999 && checkTwo)  //rewardTwo is true
        {rewardTwo = true;}
		if (PlayerPrefs.GetInt ("Points") >= 29999 && PlayerPrefs.GetInt ("Points") < 39999  && checkThree)  //rewardThree is true
        {rewardThree = true;}
		if (PlayerPrefs.GetInt ("Points") >= 39999 && PlayerPrefs.GetInt ("Points") < 49999 && checkFour)  //rewardFour is true
        {rewardFour = true;}


		//update the blood meter in the level gui
		myBloodGUI.value = myBloodMeter;

		//keep blood meter at 0 as min
		if (myBloodMeter < 0)
		{
			// The slider was given its value above, before this clamp, so the clamped number
			// reaches the slider on the next step.
			myBloodMeter = 0;
		}

		//keep blood meter at 100 as max
		if (myBloodMeter > 100)
		{
			myBloodMeter = 100;
		}

		//back to the menu once the player is gone
		if (!player) {	Application.LoadLevel ("main_menu"); return;    }

		//tell the player the boss is dead once it is gone
		if (!boss) {	player.GetComponent<MyController> ().bossDead = true;    }
}

	/// <summary>
	/// Each Gm method keeps three copies in step: the field, its text and the saved PlayerPrefs
	/// key. The reward checks read PlayerPrefs, so they see the new count at once.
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
	/// Adds two per call without clamping; a meter at 99 becomes 101 here and FixedUpdate pulls it
	/// back to 100.
	/// </summary>
	public void AddBloodPoints()
	{
		myBloodMeter++;
		myBloodMeter++;

		//update GUI for bloodmeter
		myBloodGUI.value = myBloodMeter;


	
	}

	/// <summary>
	/// Called for a boss kill. Any armed reward is checked against the saved points before this
	/// call's 120 points are added, so the kill that crosses a threshold does not pay out itself; a
	/// later call does.
	/// </summary>
	public void AddScorePointsMedalion() //boss
	{
		if (rewardOne) 
		{
			// Retrys limits the payout: tier one pays only at 0 or 1 retries, tier two up to 2,
			// tier three up to 3, tier four up to 4. The lines test the highest count first, so
			// once GmAddRetry raises Retrys the later lines no longer match and one block grants
			// at most one retry.
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
			// Saving stage 3 sets checkTwo on the next FixedUpdate, moving the chain on to tier
			// two.
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
		}
		if (rewardTwo) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
		}
		if (rewardThree) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false; }
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
		}
		if (rewardFour) 
		{
			// If Retrys is already above the tier's limit, no line matches and rewardFour stays
			// on, so the payout is tried again on each later call.
			if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
		}

		// Points are saved right away so FixedUpdate's range checks see the new total on the next
		// step.
		myPoints += 120;
		myPointsGUI.text = myPoints.ToString();

		PlayerPrefs.SetInt("Points", myPoints);
	}

	/// <summary>
	/// Same reward handling as AddScorePointsMedalion, for an enemy kill worth 80 points.
	/// </summary>
	public void AddScorePointsBig() //enemy
	{
		if (rewardOne) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
		}
		if (rewardTwo) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
		}
		if (rewardThree) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false; }
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
		}
		if (rewardFour) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
		}


		
		// Example: 9950 saved points plus 80 gives 10030, inside tier one's range, so the next
		// FixedUpdate can arm rewardOne.
		myPoints += 80;
		myPointsGUI.text = myPoints.ToString();

		PlayerPrefs.SetInt("Points", myPoints);
	}

	/// <summary>
	/// Same reward handling again, for a small enemy worth 15 points; 667 such kills lift points
	/// from 0 to 10005.
	/// </summary>
	public void AddScorePointsSmall() //small enemy
	{
		if (rewardOne) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 10000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 3);rewardOne = false;checkOne = false;}
		}
		if (rewardTwo) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 20000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 2);rewardTwo = false;checkTwo = false;}
		}
		if (rewardThree) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false; }
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 30000) {GmAddRetry(); PlayerPrefs.SetInt ("CheckRetrys", 1);rewardThree = false;checkThree = false;}
		}
		if (rewardFour) 
		{
			if (PlayerPrefs.GetInt ("Retrys") == 4 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 3 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 2 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 1 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
			if (PlayerPrefs.GetInt ("Retrys") == 0 && PlayerPrefs.GetInt ("Points") >= 40000) {GmAddRetry ();PlayerPrefs.SetInt ("CheckRetrys", 0);rewardFour = false;checkFour = false;}
		}

		// The reward blocks above run before this addition, so they compare against the total
		// saved by the previous call.
		myPoints += 15;
		myPointsGUI.text = myPoints.ToString();

		PlayerPrefs.SetInt("Points", myPoints);
	}

}
