/*
 * Keeps one level's game state. Start loads the retry, point, kill and diamond counts from
 * PlayerPrefs, and the add methods raise each count, show it in its UI Text and write it back.
 * FixedUpdate polls the stored "CheckRetrys" and "Points" values to arm medallion flags, which the
 * three AddScorePoints methods use to grant an extra retry before adding their points. FixedUpdate
 * also sends play back to the main menu when the player object is gone, and ends the stage once
 * both skull masks and the BossFight object are gone. The spawner methods create prefabs at random
 * offsets from cameraRB, but nothing in this class calls them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMLevelNine : MonoBehaviour
{
	/// <summary>
	/// Local copy of the "Points" pref; the AddScorePoints methods add to it and write it back.
	/// </summary>
	public int myPoints;
	public Text myPointsGUI;
	public int myRetry;
	public Text myRetrysGUI;
	public Text myCoinGUI;
	/// <summary>
	/// Local copy of the "Diamonds" pref, raised by GmAddCoin.
	/// </summary>
	int myCoin;
	/// <summary>
	/// Local copy of the "Kills" pref, raised by GmAddScore.
	/// </summary>
	public int mySCore;
	/// <summary>
	/// Raised only by AddBloodPoints and held to 0..100 by FixedUpdate.
	/// </summary>
	public int myBloodMeter;

	public Transform beeSpawnerOne;
	public GameObject beeSpawner;
	public Transform newEnemyOne;
	public Transform newEnemyTwo;
	public Transform newEnemyThree;
	public Transform treeS;
	public Transform rowSpikes;
	public Text myScoreGUI;
	public Slider myBloodGUI;

	public Transform cameraRB;
	
	public GameObject player;
	/// <summary>
	/// Both boss references are looked up again by name on every FixedUpdate, so they are null
	/// whenever no object with that name exists.
	/// </summary>
	GameObject bossNineRight;
	GameObject bossNineLeft;

	public bool levelStarted;
	public bool startSpawners;
	public GameObject lightingBlue;
	public GameObject lightingBlueFar;
	public GameObject lightingBVeryFar;
	public GameObject fallingRocks;
	public GameObject purpleBat;
	public Transform spawnerOneSpot;
	public Transform spawnerTwoSpot;

	public bool endStage;
	/// <summary>
	/// Only its x position is used, as the point the player must pass once the bosses are gone.
	/// </summary>
	Transform leaveLevel;

	//Medalion Rewards
	public bool rewardOne;
	public bool rewardTwo;
	public bool rewardThree;
	public bool rewardFour;
	/// <summary>
	/// Each check flag is set by one CheckRetrys value, and only granting its reward clears it
	/// again; a reward flag is set when its check flag is true and Points is in its band.
	/// </summary>
	public bool checkOne;
	public bool checkTwo;
	public bool checkThree;
	public bool checkFour;

	// Use this for initialization
	void Start ()
	{
		//Retry Points PlayerPreference
		myRetry = PlayerPrefs.GetInt("Retrys");
		// A key that was never saved reads as 0, so a fresh install starts every counter at zero.
		myPoints = PlayerPrefs.GetInt("Points");
		myRetrysGUI.text = PlayerPrefs.GetInt("Retrys").ToString();
		myPointsGUI.text = PlayerPrefs.GetInt("Points").ToString();

		mySCore = PlayerPrefs.GetInt("Kills");
		myCoin = PlayerPrefs.GetInt("Diamonds");

		// The scene must contain an object named LeaveLevel; otherwise Find returns null and
		// GetComponent throws.
		leaveLevel = GameObject.Find("LeaveLevel").GetComponent<Transform>();
		//IOS Target FPS
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		// A time scale of 0 carried over from another scene would stop FixedUpdate, so it is set
		// back to 1 here.
		Time.timeScale = 1;

		// Matches the upper bound that FixedUpdate clamps myBloodMeter to.
		myBloodGUI.maxValue = 100;
	}

	void FixedUpdate()
	{

		//Get Medalion Status
		if (PlayerPrefs.GetInt("CheckRetrys") == 4) {
			checkOne = true;
		}
		if (PlayerPrefs.GetInt("CheckRetrys") == 3) {
			checkTwo = true;
		}
		if (PlayerPrefs.GetInt("CheckRetrys") == 2) {
			checkThree = true;
		}
		if (PlayerPrefs.GetInt("CheckRetrys") == 1) {
			checkFour = true;
		}
		if (PlayerPrefs.GetInt("CheckRetrys") == 0) {
			rewardOne = false;
			rewardTwo = false;
			rewardThree = false;
			rewardFour = false;
		}

		// Each reward has its own band of 10000 points. For example, with Points at 15000 and
		// checkOne true, rewardOne is set. The band opens at 9999, but the grant needs 10000, so
		// at exactly 9999 the flag is armed and the grant waits for more points.
		if(PlayerPrefs.GetInt("Points") >= 9999 && PlayerPrefs.GetInt("Points") < 19999 && checkOne == true){rewardOne = true;}
		if(PlayerPrefs.GetInt("Points") >= 19999 && PlayerPrefs.GetInt("Points") < 29999 && checkTwo == true){rewardTwo = true;}
		if(PlayerPrefs.GetInt("Points") >= 29999 && PlayerPrefs.GetInt("Points") < 39999 && checkThree == true){rewardThree = true;}
		if(PlayerPrefs.GetInt("Points") >= 39999 && PlayerPrefs.GetInt("Points") < 49999 && checkFour == true){rewardFour = true;}

		// The kill and diamond labels are refreshed from the prefs on every step, not only when
		// the add methods run.
		myScoreGUI.text = PlayerPrefs.GetInt("Kills").ToString();
		myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
		// All three objects are found by name; if the player object is renamed, player comes back
		// null and the level is abandoned on the next step.
		player = GameObject.Find("BlueHeadPlayer");
		bossNineRight = GameObject.Find("SkullMaskRight");
		bossNineLeft = GameObject.Find("SkullMaskLeft");


		// The clamp only changes the field; the slider shows whatever value AddBloodPoints last
		// gave it.
		if(myBloodMeter < 0)
		{
			myBloodMeter = 0;
		}
		if(myBloodMeter > 100)
		{
			myBloodMeter = 100;
		}

		// Returning right after loading the menu keeps the boss check below from reading the
		// missing player.
		if (!player) 
		{
			//Stage Failed you Lose
			Application.LoadLevel("main_menu");
			return;
		}

		// The stage counts as cleared only when the left mask, the right mask and the BossFight
		// object are all absent.
		if(!bossNineLeft && !bossNineRight && !GameObject.Find("BossFight"))
		{
			endStage = true;

			// Only the x axis is compared, and while the player stays past the line, both writes
			// below repeat on every step.
			if(player.transform.position.x >= leaveLevel.position.x)
			{
				// The player object must carry a MyController component, or this line throws.
				player.GetComponent<MyController>().bossDead = true;
				PlayerPrefs.SetInt("StageTwelve", 1);


			}

		}

	}

	/// <summary>
	/// Used by the medallion checks to grant a retry; it persists the new count at once so the next
	/// Retrys read sees it.
	/// </summary>
	public void GmAddRetry()
	{
		myRetry += 1;
		myRetrysGUI.text = myRetry.ToString();
		PlayerPrefs.SetInt("Retrys", myRetry);
	}


	/// <summary>
	/// Increments the kill count, shows it and persists it under "Kills".
	/// </summary>
	public void GmAddScore()
	{
		mySCore += 1;
		myScoreGUI.text = mySCore.ToString();
		PlayerPrefs.SetInt("Kills", mySCore);
	}

	/// <summary>
	/// Increments the diamond count, shows it and persists it under "Diamonds".
	/// </summary>
	public void GmAddCoin()
	{
		myCoin += 1;
		myCoinGUI.text = myCoin.ToString();
		PlayerPrefs.SetInt("Diamonds", myCoin);
	}

	/// <summary>
	/// The two increments add 2 per call, so 50 calls take the meter from 0 to 100.
	/// </summary>
	public void AddBloodPoints()
	{
		myBloodMeter += 1;
		myBloodMeter += 1;
		myBloodGUI.value = myBloodMeter;
	
	}


	/// <summary>
	/// Each armed reward is checked in order One to Four. Within a block, the Retrys tests run from
	/// the highest value down, so at most one grant happens per block. For example, with Retrys at
	/// 1, the first test grants and Retrys becomes 2, and the later test for 0 then fails. A block
	/// only grants while Retrys is no higher than its own limit (1, 2, 3 or 4); above that, its
	/// flag stays armed. Each grant lowers CheckRetrys by one step, which arms the next check flag
	/// on a later FixedUpdate.
	/// </summary>
	public void AddScorePointsMedalion()
	{
		//Retry Medalion Check
		if (rewardOne == true)
		{
			// Points here is the stored value from before this call's 120 are added.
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
	

		// Points are added after the medallion checks, so a call that crosses a threshold only
		// triggers the grant on a later call, after FixedUpdate has armed the flag.
		myPoints += 120;
		myPointsGUI.text = myPoints.ToString();
		PlayerPrefs.SetInt("Points",myPoints);
	}

	/// <summary>
	/// Same medallion checks as AddScorePointsMedalion, followed by an award of 80 points.
	/// </summary>
	public void AddScorePointsBig()
	{
		//Retry Medalion Check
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
			if(PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;

				checkFour = false;
			}
			
		}

		// Persisting the total here is what lets FixedUpdate's band checks see the new value.
		myPoints += 80;
		myPointsGUI.text = myPoints.ToString();
		PlayerPrefs.SetInt("Points",myPoints);
	}

	/// <summary>
	/// Same medallion checks again, followed by an award of 15 points.
	/// </summary>
	public void AddScorePointsSmall()
	{
		//Retry Medalion Check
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
			if(PlayerPrefs.GetInt("Retrys") == 0 && PlayerPrefs.GetInt("Points") >= 40000)
			{
				GmAddRetry();
				PlayerPrefs.SetInt("CheckRetrys", 0);
				rewardFour = false;
		
				checkFour = false;
			}
		}
		
		
		// Smallest award; about 667 calls are needed to cover one 10000-point band.
		myPoints += 15;
		myPointsGUI.text = myPoints.ToString();
		PlayerPrefs.SetInt("Points",myPoints);
	}

	public void EnemySpawner()
	{
		// The integer Range excludes its maximum, so this gives 0 or 1, and about half of all
		// calls spawn nothing.
		int myRandomEnemy = Random.Range(0,2);

		switch(myRandomEnemy)
		{
		case 0:	
			
			// The x offset is an integer from -7 to 9, and the bolt appears at the camera's
			// height.
			Instantiate(lightingBlue, new Vector2(cameraRB.transform.position.x + Random.Range(-7,10), cameraRB.transform.position.y), Quaternion.Euler(0, 0, 0));
			break;
		case 1:	
			
			break;
		
		}
	
	}

	void EnemySpawner2()
	{
		// Range(0,1) always returns 0, so every call takes case 0 and spawns.
		int myRandomEnemy = Random.Range(0,1);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			// Spawns the very far bolt with the same -7 to 9 horizontal spread and no rotation.
			Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7,10), cameraRB.transform.position.y), Quaternion.identity);
			break;
		case 1:	
			
			break;
			
		}
		
	}

	void EnemySpawner3()
	{
		// Same always-spawn pattern as EnemySpawner2.
		int myRandomEnemy = Random.Range(0,1);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7,10), cameraRB.transform.position.y), Quaternion.identity);
			break;
		case 1:	
			
			break;
			
		}
		
	}

	void EnemySpawner4()
	{
		// Always 0, so every call spawns the far bolt.
		int myRandomEnemy = Random.Range(0,1);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			// The far bolt is spawned tilted 10 degrees about z.
			Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7,10), cameraRB.transform.position.y), Quaternion.Euler(0,0,10));
			break;
		case 1:	
			
			break;
			
		}
		
	}

	void EnemySpawner5()
	{
		// Same always-spawn pattern as EnemySpawner4, with the same 10-degree tilt.
		int myRandomEnemy = Random.Range(0,1);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7,10), cameraRB.transform.position.y), Quaternion.Euler(0,0,10));
			break;
		case 1:	
			
			break;
			
		}
	}

	void FallingRocks()
	{
		// Three outcomes: case 0 drops one rock, case 1 three and case 2 two, so a call drops two
		// rocks on average.
		int myRandomEnemy = Random.Range(0,3);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			// Rocks appear 8 units above the camera, at an integer x offset from -5 to 11.
			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));
			break;
		case 1:	

			// Each rock draws its own offset, so the rocks in one volley can land at different x
			// positions or overlap.
			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));
			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));
			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));
			break;
		case 2:	

			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));
			Instantiate(fallingRocks, new Vector2(cameraRB.transform.position.x + Random.Range(-5,12), cameraRB.transform.position.y + 8), Quaternion.Euler(0,0,0));

			break;
		
		}
		
	}

	void BatsOne()
	{
		// Always 0, so every call spawns one bat.
		int myRandomEnemy = Random.Range(0,1);
		
		switch(myRandomEnemy)
		{
		case 0:	
			
			// The bat appears 12 units right of the camera, at an integer y offset from -5 to 4.
			Instantiate(purpleBat, new Vector2(cameraRB.transform.position.x + 12, cameraRB.transform.position.y + Random.Range(-5, 5)), Quaternion.identity);
			break;
		case 1:	
			
			break;
			
		}
	}

}
