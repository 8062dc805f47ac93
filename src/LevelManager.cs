/*
 * Runs the menu and hub screens, with PlayerPrefs as the state they share. Awake and Start set the
 * frame rate and fill in missing saved defaults. FixedUpdate then reads stored values such as
 * MaxHealth, the crest keys, Kills and Normal, and switches inspector-assigned objects on or off
 * to match. The public methods are targets for UI buttons: they switch panels, buy health tiers
 * with Diamonds, pause and resume, load scenes and wipe progress. A method writes a key and
 * FixedUpdate shows the new state on the next physics step, so the methods rarely refresh the
 * screen themselves. Update polls input and calls the same pause methods the buttons use.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private void Awake()
    {
        // Turns off vSync so that Application.targetFrameRate takes effect and caps rendering at
        // 60 frames per second.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;



        // GameObject.Find returns only active objects, so mainArea is true only when an active
        // object with this name exists in the loaded scene; it gates most of FixedUpdate and the
        // meter range in Start.
        if (GameObject.Find("MainArea"))
        {
            mainArea = true;
        }

        // GetInt returns 0 for a key that was never saved, so a fresh install takes this branch,
        // as does a save after ResetStats. Either way the menu HUD is hidden until
        // ThanksForPlaying stores 1.
        if (PlayerPrefs.GetInt("Thanks") == 0)
        {
            mainMenuHUDa.SetActive(false);
            mainMenuHUDb.SetActive(false);
            mainMenuHUDc.SetActive(false);
            mainMenuHUDd.SetActive(false);
            thankYouButton.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (mainArea)
        {
            // In the lair, FixedUpdate sets this to 1000, so 5000 holds only until inLair becomes
            // true.
            bloodMeter.maxValue = 5000;
        }
        
        // Any stored WorldWind value other than 2 is collapsed to 0 each time the scene starts.
        // For example, 1 becomes 0 and 2 stays 2.
        if (PlayerPrefs.GetInt("WorldWind") != 2)
        {
            PlayerPrefs.SetInt("WorldWind", 0);
        }
        // Normal defaults to 2 when missing. Only the values 1 and 2 pick a mode elsewhere: the
        // OneOK/TwoOK toggles, ChangePlayerPrefs and the pause methods.
        if (PlayerPrefs.GetInt("Normal") == 0)
        {
            PlayerPrefs.SetInt("Normal", 2);
        }
        

        // A missing or zero Health starts at 5.
        if (PlayerPrefs.GetInt("Health") == 0)
        {
            PlayerPrefs.SetInt("Health", 5);
        }

        // The implicit bool of a Unity object is true only when it is assigned and not destroyed.
        // Scenes that wire hpOne therefore always start with Health at 5, whatever was saved.
        if (hpOne)
        {
            PlayerPrefs.SetInt("Health", 5);
        }
            


        // Restores normal time and the shared flag in case the previous scene was left while
        // paused.
        Time.timeScale = 1;
        paused = false;

        // Writes back the value just read, so a missing MaxHealth key becomes an explicitly stored
        // 0.
        PlayerPrefs.SetInt("MaxHealth", PlayerPrefs.GetInt("MaxHealth"));

        
        // myCoin is cached once here, and the health upgrades subtract from this copy rather than
        // from a fresh read. If anything changes Diamonds between Start and a purchase, the two
        // values differ.
        myCoin = PlayerPrefs.GetInt("Diamonds");
        if (GameObject.Find("MainMenu"))
        {
            myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
        }

    }

    // The keys are read in Update, which still runs while a pause holds time at 0 and stops
    // FixedUpdate, so play, start and menu work on the pause screen.
    void Update()
    {



        // GetButton is true on every frame the button is held, unlike the GetButtonDown check
        // below. Holding Pause calls PCPauseGame again on each frame.
        pressPause = Input.GetButton("Pause");
        pressUnPause = Input.GetButton("Play");
        pressMainMenu = Input.GetButton("Menu");

        // Start toggles once per press: while paused (by either pause) it resumes, otherwise it
        // pauses.
        if (Input.GetButtonDown("StartButton"))
        {

            if (paused)
            {
                UnPauseGame();
            }
            else
            {
                PCPauseGame();
            }
        }


        // While Menu is held, a scene load is requested on every frame until the new scene
        // replaces this one.
        if (pressMainMenu)
        {
            LoadScene("main_menu");
        }


        // Play and Pause are checked in this order, so if both are held in one frame the game ends
        // up paused.
        if (pressUnPause)
        {
            UnPauseGame();
        }

        if (pressPause)
        {
            PCPauseGame();
        }
    }

    /// <summary>
    /// Runs only while Time.timeScale is above 0, so all the redrawing below freezes on the pause
    /// screen and resumes with UnPauseGame.
    /// </summary>
    void FixedUpdate()
    {
        if (mainArea)
        {
            // These keys are reset on every physics step while in the main area, so any value
            // another script writes there does not last here.
            PlayerPrefs.SetInt("Points", 0);
            PlayerPrefs.SetInt("CheckRetrys", 4);

            // The two StageSelect checks cover only the values 0 and 1. Any other stored value
            // leaves mainMenuHUDd in whatever state it was left, unless the info panel is open.
            if (PlayerPrefs.GetInt("StageSelect") == 0 || infoScene == true)
            {
                mainMenuHUDd.SetActive(false);
            }
            if (PlayerPrefs.GetInt("StageSelect") == 1 && infoScene == false)
            {
                mainMenuHUDd.SetActive(true);

            }

            // Retrys is held at exactly 1 in this scene.
            if (PlayerPrefs.GetInt("Retrys") != 1)
            {
                PlayerPrefs.SetInt("Retrys", 1);
            }

            if (inLair)
            {
                // In the lair the meter shows Kills out of 1000. For example, 750 kills fills
                // three quarters of the slider, and any count of 1000 or more shows a full meter.
                bloodMeter.maxValue = 1000;
                bloodMeter.value = PlayerPrefs.GetInt("Kills");

                if (PlayerPrefs.GetInt("Kills") >= 500 && inLair == true)
                {
                   
                    
                    // blinkingDarkTimer counts fixed steps of blinking and is refilled from
                    // blinkingTime only by the not-in-lair branch in the mainMenu block. Once it
                    // reaches 0, the blink stays off until the player leaves and re-enters the
                    // lair.
                    if (blinkingDarkTimer > 0)
                    {

                        // These two checks run in sequence within one step. Starting from 2: step
                        // 1 shows the image and drops the timer to 1. Step 2 shows it, drops the
                        // timer to 0, then the second check hides it and resets the timer to 2.
                        // Each step therefore ends with the image alternately shown and hidden.
                        if (imageDarkBlinkTimer > 0)
                        {
                            darkBlink.SetActive(true);
                                imageDarkBlinkTimer--;
                        }
                        if (imageDarkBlinkTimer <= 0)
                        {
                            darkBlink.SetActive(false);
                                imageDarkBlinkTimer = 2;
                        }
                                blinkingDarkTimer--;
                    }

                    // Clamping at 0 stops the countdown from going negative and keeps the image
                    // hidden on every later step.
                    if (blinkingDarkTimer <= 0)
                    {
                            darkBlink.SetActive(false);
                            blinkingDarkTimer = 0;
                    }
                }

                    // The same two-counter blink as above, using megaBlink and its own timers at
                    // 1000 kills. At 1000 or more, both the dark and mega blinks run on the same
                    // steps.
                    if (PlayerPrefs.GetInt("Kills") >= 1000 && inLair == true)
                    {
                        if (blinkingMegaTimer > 0)
                        {

                            if (imageBlinkTimer > 0)
                            {
                                megaBlink.SetActive(true);
                                imageBlinkTimer--;
                            }
                            if (imageBlinkTimer <= 0)
                            {
                                megaBlink.SetActive(false);
                                imageBlinkTimer = 2;
                            }
                            blinkingMegaTimer--;
                        }

                        if (blinkingMegaTimer <= 0)
                        {
                            megaBlink.SetActive(false);
                            blinkingMegaTimer = 0;
                        }
                    }
            }



        }


        // mainMenu is a GameObject, so this is Unity's existence check: the block runs only in
        // scenes where that object is assigned and not destroyed.
        if (mainMenu)
        {




            // Both coin labels are refreshed from the saved Diamonds on each step, so purchases
            // and resets show up within one physics step.
            myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();

            myCoinGUITwo.text = PlayerPrefs.GetInt("Diamonds").ToString();


            

            // MaxHealth is treated as a tier ladder of 5, 8, 10 and 15. Each tier shows the one
            // upgrade offer that comes next, and 15 shows the maximum markers instead. A value
            // outside these four, such as the 0 a missing key gives, leaves the objects untouched.
            if (PlayerPrefs.GetInt("MaxHealth") == 5)
            {
                hpOne.SetActive(true);
                hpTwo.SetActive(false);
                hpThree.SetActive(false);
                hpUPGRADE.SetActive(true);
                maxHealthNumber.SetActive(false);
                maximumHEALTH.SetActive(false);

            }

            if (PlayerPrefs.GetInt("MaxHealth") == 8)
            {
                hpOne.SetActive(false);
                hpTwo.SetActive(true);
                hpThree.SetActive(false);
                hpUPGRADE.SetActive(true);
                maxHealthNumber.SetActive(false);
                maximumHEALTH.SetActive(false);
            }

            if (PlayerPrefs.GetInt("MaxHealth") == 10)
            {
                hpOne.SetActive(false);
                hpTwo.SetActive(false);
                hpThree.SetActive(true);
                hpUPGRADE.SetActive(true);
                maxHealthNumber.SetActive(false);
                maximumHEALTH.SetActive(false);
            }

            if (PlayerPrefs.GetInt("MaxHealth") == 15)
            {
                hpOne.SetActive(false);
                hpTwo.SetActive(false);
                hpThree.SetActive(false);
                hpUPGRADE.SetActive(false);
                maxHealthNumber.SetActive(true);
                maximumHEALTH.SetActive(true);
            }

            // inLair is set only by LairSection and MainSection, so this branch follows the last
            // panel button pressed, not the scene.
            if (inLair)
            {
                _BIGSKULL.SetActive(false);



                multiWWOne.SetActive(false);
                multiWWTwo.SetActive(false);
                multiWWThree.SetActive(false);
                multiWWFour.SetActive(false);
                multiWWFive.SetActive(false);
                multiWWSix.SetActive(false);





                // Each crest key shows its outline at 0 and the filled crest at 1. Any other value
                // changes neither object.
                if (PlayerPrefs.GetInt("RedDiamond") == 0)
                {
                    redCrest.SetActive(false);
                    redCrestOutline.SetActive(true);
                }

                if (PlayerPrefs.GetInt("PurpleDiamond") == 0)
                {
                    purpleCrest.SetActive(false);
                    purpleCrestOutline.SetActive(true);
                    
                }
                if (PlayerPrefs.GetInt("GreenDiamond") == 0)
                {
                    greenCrest.SetActive(false);
                    greenCrestOutline.SetActive(true);
                    
                }
                if (PlayerPrefs.GetInt("BlueDiamond") == 0)
                {
                    blueCrest.SetActive(false);
                    blueCrestOutline.SetActive(true);
                    
                }

                if (PlayerPrefs.GetInt("RedDiamond") == 1)
                {
                    redCrestOutline.SetActive(false);
                    redCrest.SetActive(true);
                }

                if (PlayerPrefs.GetInt("PurpleDiamond") == 1)
                {
                    purpleCrestOutline.SetActive(false);
                    purpleCrest.SetActive(true);
                }
                if (PlayerPrefs.GetInt("GreenDiamond") == 1)
                {
                    greenCrestOutline.SetActive(false);
                    greenCrest.SetActive(true);
                }
                if (PlayerPrefs.GetInt("BlueDiamond") == 1)
                {
                    blueCrestOutline.SetActive(false);
                    blueCrest.SetActive(true);
                }

                // The boss key objects are always shown in the lair and always hidden outside it.
                bossKey.SetActive(true);
                upBossKey.SetActive(true);
                downBossKey.SetActive(true);
                

                // The heartbeat icon follows the same four MaxHealth tiers as the upgrade offers:
                // 5 red, 8 black, 10 white, 15 purple.
                if (PlayerPrefs.GetInt("MaxHealth") == 5)
                {
                    heartBeatRed.SetActive(true);
                    heartBeatBlack.SetActive(false);
                    heartBeatWhite.SetActive(false);
                    heartBeatPurple.SetActive(false);
                }

                if (PlayerPrefs.GetInt("MaxHealth") == 8)
                {
                    heartBeatRed.SetActive(false);
                    heartBeatBlack.SetActive(true);
                    heartBeatWhite.SetActive(false);
                    heartBeatPurple.SetActive(false);
                }

                if (PlayerPrefs.GetInt("MaxHealth") == 10)
                {
                    heartBeatRed.SetActive(false);
                    heartBeatBlack.SetActive(false);
                    heartBeatWhite.SetActive(true);
                    heartBeatPurple.SetActive(false);
                }
                if (PlayerPrefs.GetInt("MaxHealth") == 15)
                {
                    heartBeatRed.SetActive(false);
                    heartBeatBlack.SetActive(false);
                    heartBeatWhite.SetActive(false);
                    heartBeatPurple.SetActive(true);
                }

                // Shows which of the two modes stored in Normal is selected. Values other than 1
                // and 2 leave both markers as they were.
                if (PlayerPrefs.GetInt("Normal") == 1)
                {
                    OneOK.SetActive(true);
                    TwoOK.SetActive(false);
                }
                if (PlayerPrefs.GetInt("Normal") == 2)
                {
                    OneOK.SetActive(false);
                    TwoOK.SetActive(true);
                }

               


            }
            if (!inLair)
            {
                darkBlink.SetActive(false);
                megaBlink.SetActive(false);
                // Refilling both countdowns here is what lets the blink play again on the next
                // entry into the lair.
                blinkingMegaTimer = blinkingTime;
                blinkingDarkTimer = blinkingTime;


                OneOK.SetActive(false);
                TwoOK.SetActive(false);
                bossKey.SetActive(false);





                redCrest.SetActive(false);
                purpleCrest.SetActive(false);
                greenCrest.SetActive(false);
                blueCrest.SetActive(false);
                upBossKey.SetActive(false);
                downBossKey.SetActive(false);

                redCrestOutline.SetActive(false);
                greenCrestOutline.SetActive(false);
                blueCrestOutline.SetActive(false);
                purpleCrestOutline.SetActive(false);

                heartBeatRed.SetActive(false);
                heartBeatBlack.SetActive(false);
                heartBeatWhite.SetActive(false);
                heartBeatPurple.SetActive(false);

                _BIGSKULL.SetActive(true);

                multiWWOne.SetActive(true);
                multiWWTwo.SetActive(true);
                multiWWThree.SetActive(true);
                multiWWFour.SetActive(true);
                multiWWFive.SetActive(true);
                multiWWSix.SetActive(true);
            }

        }
    }

    public void Info()
    {
        // Setting infoScene also makes FixedUpdate keep mainMenuHUDd hidden while the info panel
        // is open, when the main area is active.
        infoScene = true;
        info.SetActive(true);
        infoExit.SetActive(true);
        mainMenuHUDe.SetActive(false);
        mainMenuHUDa.SetActive(false);
        mainMenuHUDb.SetActive(false);
        mainMenuHUDc.SetActive(false);
    }

    public void InfoExit()
    {
        // Once infoScene is false, FixedUpdate again shows or hides mainMenuHUDd from StageSelect,
        // when the main area is active.
        infoScene = false;
        info.SetActive(false);
        infoExit.SetActive(false);
        mainMenuHUDe.SetActive(true);
        mainMenuHUDa.SetActive(true);
        mainMenuHUDb.SetActive(true);
        mainMenuHUDc.SetActive(true);
    }

    public void BloodMeter()
    {
        int kills = PlayerPrefs.GetInt("Kills");

        

    }

    /// <summary>
    /// Loads by scene name. The scene must be included in the build for the name to resolve.
    /// </summary>
    public void LoadScene(string name)
    {
        Application.LoadLevel(name);
    }   

    public void ChangePlayerPrefs(int number)
    {
        // The selection is stored only once Kills exceeds 200. At 200 or fewer the call does
        // nothing and the saved mode is kept.
        if (PlayerPrefs.GetInt ("Kills") > 200)
        {
            PlayerPrefs.SetInt("Normal", number);
        }


    }

    /// <summary>
    /// The balance check reads the saved Diamonds, but the new balance is computed from myCoin. For
    /// example, with both at 3500 the purchase stores MaxHealth 8 and Diamonds 500. The method does
    /// not read MaxHealth; which upgrade is offered comes from the hp objects FixedUpdate shows.
    /// </summary>
    public void UpgradeHealthOne()
    {
        if (PlayerPrefs.GetInt("Diamonds") >= 3000)
        {
            PlayerPrefs.SetInt("MaxHealth", 8);

            myCoin -= 3000;
            PlayerPrefs.SetInt("Diamonds", myCoin);
            hpOne.SetActive(false);
            hpTwo.SetActive(true);
        }
    }

    /// <summary>
    /// Second tier: costs 4000 and raises MaxHealth from the 8 tier to 10. For example, 4200
    /// Diamonds leaves 200.
    /// </summary>
    public void UpgradeHealthTwo()
    {

        if (PlayerPrefs.GetInt("Diamonds") >= 4000)
        {
            PlayerPrefs.SetInt("MaxHealth", 10);

            myCoin -= 4000;
                PlayerPrefs.SetInt("Diamonds", myCoin);
                hpTwo.SetActive(false);
                hpThree.SetActive(true);
        }
    }

        /// <summary>
        /// Final tier: costs 5000 and sets MaxHealth to 15. That value makes FixedUpdate hide every
        /// upgrade offer and show the maximum markers.
        /// </summary>
        public void UpgradeHealthThree()
    {
        if (PlayerPrefs.GetInt("Diamonds") >= 5000)
        {
            PlayerPrefs.SetInt("MaxHealth", 15);

            

            myCoin -= 5000;
            PlayerPrefs.SetInt("Diamonds", myCoin);

            hpThree.SetActive(false);
            maxHealthNumber.SetActive(true);
            hpUPGRADE.SetActive(false);
            maximumHEALTH.SetActive(true);
        }
}

    



    /// <summary>
    /// Opens the pause menu and sets the shared paused flag that the Start button in Update reads.
    /// It expects an active object named BlueHeadPlayer with a MyController component.
    /// GameObject.Find returns null otherwise, and the GetComponent call then throws.
    /// </summary>
    public void PCPauseGame()
    {
        unPausePC.SetActive(true);
        gameMainMenuPC.SetActive(true);
        paused = true;
        // The player's current attack flag is saved to Normal. If both flags are true, the second
        // check runs last and Normal ends at 1.
        if (GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().firstAttack == true)
        {
            PlayerPrefs.SetInt("Normal", 2);
        }

        if (GameObject.Find("BlueHeadPlayer").GetComponent <MyController >().secondAttack == true)
        {
            PlayerPrefs.SetInt("Normal", 1);
        }

        // Time stops and the music pauses only when a pause object is assigned. Without one, the
        // menu opens and paused is set, but the game keeps running.
        if (pause)
        {
            pause.SetActive(false);
            Time.timeScale = 0;
            GetComponent<AudioSource>().Pause();


            
        }

    }
    /// <summary>
    /// Same steps as PCPauseGame, but with the unPause and gameMainMenu objects, which are the ones
    /// UnPauseGame hides again.
    /// </summary>
    public void PauseGame()
    {
        unPause.SetActive(true);
        gameMainMenu.SetActive(true);
        paused = true;
        if (GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().firstAttack == true)
        {
            PlayerPrefs.SetInt("Normal", 2);
        }

        if (GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().secondAttack == true)
        {
            PlayerPrefs.SetInt("Normal", 1);
        }

        if (pause)
        {
            pause.SetActive(false);
            Time.timeScale = 0;
            GetComponent<AudioSource>().Pause();



        }

    }

    /// <summary>
    /// Clears paused in every case, but time and music resume only when unPause is assigned.
    /// </summary>
    public void UnPauseGame()
    {
        if (pause)
        {
            pause.SetActive(true);
        }
        gameMainMenu.SetActive(false);
        paused = false;
        if (unPause)
        {
            unPause.SetActive(false);
            Time.timeScale = 1;
            GetComponent<AudioSource>().UnPause();

          
        }
    }

    public void HealthOne(int number)
    {
    }

    /// <summary>
    /// Switches to the lair panel. Setting inLair makes FixedUpdate start the lair meter, crest,
    /// heartbeat and blink updates on its next step.
    /// </summary>
    public void LairSection()
    {
        lair.SetActive(true);
        inLair = true;
        main.SetActive(false);
        devMode.SetActive(false);
        imageOne.SetActive(false);
        imageTwo.SetActive(false);
        imageThree.SetActive(false);
        imageFour.SetActive(false);
        imageFive.SetActive(false);
        imageSix.SetActive(false);
        imageSeven.SetActive(false);
        imageEight.SetActive(false);
        imageNine.SetActive(false);
    }

    /// <summary>
    /// Clearing inLair makes FixedUpdate hide the lair objects, show the big skull and multiWW
    /// objects, and refill the blink countdowns.
    /// </summary>
    public void MainSection()
    {
        inLair = false;
        main.SetActive(true);
        lair.SetActive(false);
        devMode.SetActive(false);
        imageOne.SetActive(true);
        imageTwo.SetActive(true);
        imageThree.SetActive(true);
        imageFour.SetActive(true);
        imageFive.SetActive(true);
        imageSix.SetActive(true);
        imageSeven.SetActive(true);
        imageEight.SetActive(true);
        imageNine.SetActive(true);
    }

    /// <summary>
    /// Clears stage unlocks, crests, Diamonds, Kills and the health tier back to their defaults. It
    /// also stores Thanks as 0, so Awake hides the menu HUD again on later loads until
    /// ThanksForPlaying is called.
    /// </summary>
    public void ResetStats ()
    {
        PlayerPrefs.SetInt("StageSelect", 0);

        PlayerPrefs.SetInt("StageOne", 0);
        PlayerPrefs.SetInt("StageTwo", 0);
        PlayerPrefs.SetInt("StageThree", 0);
        PlayerPrefs.SetInt("StageFour", 0);
        PlayerPrefs.SetInt("StageFive", 0);
        PlayerPrefs.SetInt("StageSix", 0);
        PlayerPrefs.SetInt("StageSeven", 0);
        PlayerPrefs.SetInt("StageEight", 0);
        PlayerPrefs.SetInt("StageNine", 0);
        PlayerPrefs.SetInt("StageTen", 0);
        PlayerPrefs.SetInt("StageEleven", 0);
        PlayerPrefs.SetInt("StageTwelve", 0);

        PlayerPrefs.SetInt("Thanks", 0);
        thankYouButton.SetActive(true);
        mainMenuHUDa.SetActive(false);
        mainMenuHUDb.SetActive(false);
        mainMenuHUDc.SetActive(false);
        mainMenuHUDd.SetActive(false);

        PlayerPrefs.SetInt("Retrys", 1);
        PlayerPrefs.SetInt("Normal", 2);
        PlayerPrefs.SetInt("MaxHealth", 5);
        PlayerPrefs.SetInt("RedDiamond", 0);
        PlayerPrefs.SetInt("GreenDiamond", 0);
        PlayerPrefs.SetInt("BlueDiamond", 0);
        PlayerPrefs.SetInt("PurpleDiamond", 0);
        PlayerPrefs.SetInt("WorldWind", 0);
        PlayerPrefs.SetInt("Diamonds", 0);
        PlayerPrefs.SetInt("Kills", 0);


        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
        // The second assignment replaces the first, so the label shows the Kills value. The next
        // FixedUpdate on a mainMenu scene rewrites it from Diamonds.
        myCoinGUI.text = PlayerPrefs.GetInt("Kills").ToString();
    }

    /// <summary>
    /// Writes the same reset values as ResetStats, except that Thanks is stored as 1. That marks
    /// the thank-you screen as seen, so Awake leaves the menu HUD visible on later loads.
    /// </summary>
    public void ThanksForPlaying()
    {
        PlayerPrefs.SetInt("StageSelect", 0);

        PlayerPrefs.SetInt("StageOne", 0);
        PlayerPrefs.SetInt("StageTwo", 0);
        PlayerPrefs.SetInt("StageThree", 0);
        PlayerPrefs.SetInt("StageFour", 0);
        PlayerPrefs.SetInt("StageFive", 0);
        PlayerPrefs.SetInt("StageSix", 0);
        PlayerPrefs.SetInt("StageSeven", 0);
        PlayerPrefs.SetInt("StageEight", 0);
        PlayerPrefs.SetInt("StageNine", 0);
        PlayerPrefs.SetInt("StageTen", 0);
        PlayerPrefs.SetInt("StageEleven", 0);
        PlayerPrefs.SetInt("StageTwelve", 0);

        PlayerPrefs.SetInt("Thanks", 1);
        thankYouButton.SetActive(false);
        mainMenuHUDa.SetActive(true);
        mainMenuHUDb.SetActive(true);
        mainMenuHUDc.SetActive(true);
        mainMenuHUDd.SetActive(false);

        PlayerPrefs.SetInt("Retrys", 1);
        PlayerPrefs.SetInt("Normal", 2);
        PlayerPrefs.SetInt("MaxHealth", 5);
        PlayerPrefs.SetInt("RedDiamond", 0);
        PlayerPrefs.SetInt("GreenDiamond", 0);
        PlayerPrefs.SetInt("BlueDiamond", 0);
        PlayerPrefs.SetInt("PurpleDiamond", 0);
        PlayerPrefs.SetInt("WorldWind", 0);
        PlayerPrefs.SetInt("Diamonds", 0);
        PlayerPrefs.SetInt("Kills", 0);


        myCoinGUI.text = PlayerPrefs.GetInt("Diamonds").ToString();
        myCoinGUI.text = PlayerPrefs.GetInt("Kills").ToString();
    }

    /// <summary>
    /// Opens the level list and enables each Level button only when its Stage key is nonzero.
    /// devMode is activated first because GameObject.Find returns only active objects, and the
    /// buttons must be found.
    /// </summary>
    public void Developer()
    {
        devMode.SetActive(true);

        // The same check repeats for stages one through twelve, each paired with the button named
        // Level followed by its number. Each button must exist under an active parent, or
        // GetComponent on the null result throws.
        if (PlayerPrefs.GetInt("StageOne") == 0)
        {
            GameObject.Find("Level1").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level1").GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.GetInt("StageTwo") == 0)
        {
            GameObject.Find("Level2").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level2").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageThree") == 0)
        {
            GameObject.Find("Level3").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level3").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageFour") == 0)
        {
            GameObject.Find("Level4").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level4").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageFive") == 0)
        {
            GameObject.Find("Level5").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level5").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageSix") == 0)
        {
            GameObject.Find("Level6").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level6").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageSeven") == 0)
        {
            GameObject.Find("Level7").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level7").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageEight") == 0)
        {
            GameObject.Find("Level8").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level8").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageNine") == 0)
        {
            GameObject.Find("Level9").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level9").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageTen") == 0)
        {
            GameObject.Find("Level10").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level10").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageEleven") == 0)
        {
            GameObject.Find("Level11").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level11").GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("StageTwelve") == 0)
        {
            GameObject.Find("Level12").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Level12").GetComponent<Button>().interactable = true;
        }

        // Hides the other panels without touching inLair, so FixedUpdate keeps treating the view
        // as lair or main according to the last LairSection or MainSection call.
        main.SetActive(false);
        lair.SetActive(false);
        imageOne.SetActive(false);
        imageTwo.SetActive(false);
        imageThree.SetActive(false);
        imageFour.SetActive(false);
        imageFive.SetActive(false);
        imageSix.SetActive(false);
        imageSeven.SetActive(false);
        imageEight.SetActive(false);
        imageNine.SetActive(false);
    }


    public GameObject mainMenu;
    public AudioClip gameMusic;
    private bool player;
    private bool player2;
    private bool inLair;
    /// <summary>
    /// Balance copy used by the upgrade methods. It is loaded from Diamonds in Start and written
    /// back to Diamonds after each purchase.
    /// </summary>
    public int myCoin;
    public Text myCoinGUI;
    public Text myCoinGUITwo;
    public GameObject lair;
    public GameObject main;
    /// <summary>
    /// Static, so one flag is shared by every LevelManager and keeps its value across scene loads,
    /// which is why Start clears it.
    /// </summary>
    public static bool paused = false;
    public GameObject devMode;
    public GameObject hpOne;
    public GameObject hpTwo;
    public GameObject hpThree;
    public GameObject fullHPIMAGE;
    public GameObject maxHealthNumber;
    public GameObject hpUPGRADE;
    public GameObject maximumHEALTH;
    public GameObject imageOne;
    public GameObject imageTwo;
    public GameObject imageThree;
    public GameObject imageFour;
    public GameObject imageFive;
    public GameObject imageSix;
    public GameObject imageSeven;
    public GameObject imageEight;
    public GameObject imageNine;
    public GameObject BGSKULLS;
    public GameObject pausePC;
    public GameObject unPausePC;
    public GameObject gameMainMenuPC;
    public GameObject pause;
    public GameObject unPause;
    public GameObject gameController;
    public GameObject gameMainMenu;
    public GameObject OneOK;
    public GameObject TwoOK;
    public Slider bloodMeter;
    public GameObject darkBatMeterImage;
    public GameObject megaBatMeterImage;
    public GameObject circleImageOne;
    public GameObject circleImageTwo;
    public GameObject circleImageThree;
    public GameObject circleImageFour;
    public GameObject circleImageFive;
    public GameObject circleImageSix;
    public GameObject upBossKey;
    public GameObject downBossKey;
    public GameObject bossKey;
    public GameObject redCrest;
    public GameObject purpleCrest;
    public GameObject blueCrest;
    public GameObject greenCrest;
    public GameObject redCrestOutline;
    public GameObject greenCrestOutline;
    public GameObject blueCrestOutline;
    public GameObject purpleCrestOutline;
    public GameObject heartBeatRed;
    public GameObject heartBeatBlack;
    public GameObject heartBeatWhite;
    public GameObject heartBeatPurple;
    public GameObject heartBeatElectric;
    public GameObject _BIGSKULL;
    public GameObject multiWWOne;
    public GameObject multiWWTwo;
    public GameObject multiWWThree;
    public GameObject multiWWFour;
    public GameObject multiWWFive;
    public GameObject multiWWSix;
    public GameObject megaBlink;
    public GameObject darkBlink;
    /// <summary>
    /// Fixed steps left in the dark blink. Set from blinkingTime whenever the lair is not shown and
    /// counted down while Kills is at least 500.
    /// </summary>
    public int blinkingDarkTimer;
    /// <summary>
    /// Fixed steps left in the mega blink. Set from blinkingTime the same way and counted down
    /// while Kills is at least 1000.
    /// </summary>
    public int blinkingMegaTimer;
    /// <summary>
    /// Length of each blink in fixed steps. At the default 50 steps per second, for example, a
    /// value of 100 gives two seconds.
    /// </summary>
    public int blinkingTime;
    /// <summary>
    /// Phase counters for the on/off flicker. FixedUpdate resets each to 2 whenever it reaches 0,
    /// so any other inspector value affects only the first cycle.
    /// </summary>
    public int imageDarkBlinkTimer = 2;
    public int imageBlinkTimer = 2;
    public GameObject thankYouButton;
    public GameObject mainMenuHUDa;
    public GameObject mainMenuHUDb;
    public GameObject mainMenuHUDc;
    public GameObject mainMenuHUDd;
    public GameObject mainMenuHUDe;
    public GameObject infoExit;
    /// <summary>
    /// Set once in Awake from the MainArea lookup and never changed afterward.
    /// </summary>
    private bool mainArea;
    private bool pressPause;
    private bool pressUnPause;
    private bool pressMainMenu;
    public GameObject info;
    /// <summary>
    /// True while the info panel is open; FixedUpdate reads it to hold mainMenuHUDd hidden.
    /// </summary>
    public bool infoScene;
}
