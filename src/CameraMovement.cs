/*
 * Scripts the camera's path through each level by setting its Rigidbody2D velocity on every
 * physics step. Each GameObject field acts as a marker: while it exists its block runs, and
 * destroying it ends that leg of the path. Blocks run in source order, so a later block can
 * overwrite a velocity set by an earlier one in the same step. Reaching certain markers also sets
 * flags on the level manager, the wizard boss, its damage spots and the bug spawner. A trigger hit
 * by the player ends the run.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    public float moveSpeed;
    public GameObject gameOverScreen;
    public Transform backTopBegining;
    public Transform startSpot;
    public GameObject whenToDoStuff;
    /// <summary>
    /// Cached in Start and used by every movement block.
    /// </summary>
    Rigidbody2D cameraRB;
    public Transform firstSpot;
    public Transform secondSpot;
    public Transform thirdSpot;
    public Transform fourthSpot;
    public Transform bossScene;
    public Transform bossBattle;

    public Transform bossEndSpot;

    public GameObject alertBox;


    public Transform levelTwoFirstSpot;
    public Transform levelTwoSecondSpot;

    public GameObject levelTwoFirstStop;


    public GameObject firstObject;
    public GameObject secondObject;
    public GameObject thirdObject;
    public GameObject fourthObject;
    public GameObject bossObject;
    public GameObject battleObject;
    public GameObject EndObject;
    public GameObject bossFive;
    public GameObject levelTwoFirstObject;
    public GameObject levelTwoSecondObject;
    public GameObject levelTwoBossStopSpot;


    public GameObject levelThreeFirstObject;
    public GameObject levelThreeBattleStop;


    public GameObject levelFourFirstObject;
    public GameObject levelFourScreenStop;

    public GameObject levelFiveFirtsOject;
    public GameObject levelFiveSecondObject;
    public GameObject levelFiveThirdObject;
    public GameObject levelFiveFourthObject;
    public GameObject levelFiveFifthObject;
    public GameObject levelFiveSixthObject;

    public GameObject levelSixBossFight;
    public GameObject levelSixFirstObject;

    public GameObject levelSevenFirstObject;
    public GameObject levelSevenEndObject;

    public GameObject levelEightFirstSpot;
    public GameObject levelEightOneSpot;
    public GameObject levelEightMainBoss;
    public GameObject levelEightFirstBoss;
    public GameObject goOne;
    public GameObject levelEightBossBattle;

    public GameObject levelNineFirstSpot;

    public GameObject levelTenFirstSpot;

    public GameObject levelTenGoingUp;
    public GameObject levelTenStageSetSpot;
    public GameObject levelTenLightingSpot;
    public GameObject levelTenCloudScreen;


    public GameObject levelElevenFirstObject;
    public GameObject levelElevenBossBattleStop;
    public GameObject levelTwelveFirstObject;
    public GameObject levelTwelveBossBattleStop;
    public GameObject levelThirteenFirstObject;
    public GameObject levelThirteenBossBattleStop;
    public GameObject thrustRB;

    public GameObject starsThree;

    GameObject BaldWizGlow;

    public GameManagerLevelOne spawnRightSiders;
    public GameObject spawner;

    public SpawnerBugs spawnerBugs;
    public GameObject lightingSpot;
    public GameObject cloudScreen;

    /// <summary>
    /// Latches once the camera passes levelTwoFirstSpot, so the spawner is activated only once.
    /// </summary>
    public bool stop;


    /// <summary>
    /// Counted in physics steps, not seconds. At the default 0.02 s fixed step, 1475 steps is 29.5
    /// s.
    /// </summary>
    int startMovingTimer = 1475;
    void Awake()
    {
    }

    void Start()
    {

        cameraRB = GetComponent<Rigidbody2D>();
        // Replaces any Inspector value, so the scene needs an object named GameManager that has a
        // GameManagerLevelOne.
        spawnRightSiders = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();

    }

    /// <summary>
    /// Velocities are moveSpeed * Time.deltaTime. Inside FixedUpdate that is the fixed step, so
    /// moveSpeed 100 at 0.02 s gives 2 units per second.
    /// </summary>
    void FixedUpdate()
    {

        if (firstObject)
        {
            // Level one opens by moving right, and this runs every step until the marker is gone.
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            // At firstSpot the camera turns upward and the level manager is told the level has
            // started.
            if (transform.position.x >= firstSpot.position.x)
            {
                cameraRB.velocity = new Vector2(0f, moveSpeed * Time.deltaTime);
                Destroy(firstObject);
                spawnRightSiders.levelStarted = true;
            }
        }

        // Once the camera rises to secondSpot's height it reverses to move down.
        if (secondObject)
        {
            if (transform.position.y >= secondSpot.position.y)
            {
                cameraRB.velocity = new Vector2(0f, -moveSpeed * Time.deltaTime);
                Destroy(secondObject);

            }
        }

        // Waits for firstObject to be gone, so the upward leg cannot be cut short.
        if (!firstObject && thirdObject)
        {
            if (transform.position.y <= thirdSpot.position.y)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
                // Needs an object named BaldWizGlow with a BossWizard in the scene at this moment.
                GameObject.Find("BaldWizGlow").GetComponent<BossWizard>().spawnFirstRight = true;

                Destroy(thirdObject);

            }
        }

        if (fourthObject)
        {
            if (transform.position.x >= fourthSpot.position.x)
            {
                // Equal x and y components give a 45° diagonal down and to the right.
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, -moveSpeed * Time.deltaTime);
                Destroy(fourthObject);
            }
        }

        if (!fourthObject && bossObject)
        {
            if (transform.position.y <= bossScene.position.y)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
                // The one-second delay keeps this block running, and resetting velocity, for that
                // second. The battle block below stays blocked until the delay ends.
                Destroy(bossObject, 1f);
            }
        }

        if (!bossObject && battleObject)
        {
            if (transform.position.x >= bossBattle.position.x)
            {
                // Starts the fight: the wizard's first stage begins and its damage spots leave
                // intro mode.
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

                Destroy(battleObject);

                BossWizard wizardFirst = GameObject.Find("BaldWizGlow").GetComponent<BossWizard>();
                HurtBoss wizardHurtboss = GameObject.Find("DamageSpots").GetComponent<HurtBoss>();
                wizardFirst.firstStage = true;
                wizardFirst.move = true;

                wizardHurtboss.intro = false;

            }
        }

        if (!battleObject && EndObject)
        {
            // Full stop at bossEndSpot ends level one's path.
            if (transform.position.x >= bossEndSpot.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);

                Destroy(EndObject);

                HurtBoss wizardHurtboss = GameObject.Find("DamageSpots").GetComponent<HurtBoss>();
                wizardHurtboss.intro = false;

            }
        }

        // Level two moves right every step, and the stop-marker checks below can override that.
        if (levelTwoFirstObject)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            if (levelTwoFirstStop)
            {
                // Shows the alert only in the 2 units just before the stop. For a stop at x = 50,
                // that is x between 48 and 50.
                if (transform.position.x > levelTwoFirstStop.transform.position.x - 2f)
                {
                    if (transform.position.x < levelTwoFirstStop.transform.position.x)
                    {
                        alertBox.SetActive(true);

                    }
                }

                // Once past the stop the camera is held still every step until the marker is
                // destroyed. Movement then resumes because the block above sets it again.
                if (transform.position.x > levelTwoFirstStop.transform.position.x)
                {
                    cameraRB.velocity = new Vector2(0f, 0f);

                    if (startMovingTimer > 0)
                    {
                        startMovingTimer--;
                    }

                    // Spawning starts 75 steps after the camera first stops, when the counter has
                    // fallen from 1475 to 1400.
                    if (startMovingTimer == 1400)
                    {
                        spawnerBugs.StartSpawning();
                    }

                    // When the counter runs out, spawning ends and the marker is removed, which
                    // releases the camera.
                    if (startMovingTimer <= 0)
                    {
                        spawnerBugs.StopSpawning();
                        Destroy(levelTwoFirstStop);

                    }

                }
            }


            if (!stop)
            {
                if (transform.position.x >= levelTwoFirstSpot.position.x)
                {
                    spawner.SetActive(true);
                    stop = true;
                }
            }
        }

        if (levelTwoSecondObject)
        {
            if (transform.position.x >= levelTwoSecondSpot.position.x)
            {
            }
        }

        if (levelTwoBossStopSpot)
        {
            // The boss stop marker is never destroyed, so the camera stays held here for good.
            if (transform.position.x >= levelTwoBossStopSpot.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
            }

        }

        // Level three moves only while an object named DeathBat exists. The name is searched every
        // step.
        if (levelThreeFirstObject)
        {
            if (GameObject.Find("DeathBat"))
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
            }

            if (!GameObject.Find("DeathBat"))
            {
                cameraRB.velocity = new Vector2(0f, 0f);
            }
        }

        // Comes after the DeathBat check, so past the battle stop the camera stays still even
        // while the bat lives.
        if (levelThreeBattleStop)
        {
            if (cameraRB.transform.position.x > levelThreeBattleStop.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);

            }
        }


        if (levelFourFirstObject)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            // Stops for good as soon as no FinalBossFour is found. If it is absent from the start,
            // the camera never moves.
            if (!GameObject.Find("FinalBossFour"))
            {
                cameraRB.velocity = new Vector2(0f, 0f);
                Destroy(levelFourFirstObject);

            }

        }

        if (levelFourScreenStop)
        {
            if (transform.position.x >= levelFourScreenStop.transform.position.x)
            {

                cameraRB.velocity = new Vector2(0f, 0f);
                Destroy(levelFourScreenStop);
            }
        }

        // Sets rightward motion each step. The level-five blocks below change only the vertical
        // part, except the fourth marker, which stops it fully.
        if (levelFiveFirtsOject)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
        }

        if (levelFiveSixthObject)
        {
            if (cameraRB.transform.position.x >= levelFiveSixthObject.transform.position.x)
            {

            }
        }

        if (levelFiveSecondObject)
        {
            if (cameraRB.transform.position.x >= levelFiveSecondObject.transform.position.x)
            {
                // Keeps the current horizontal speed and adds a climb of 100 * deltaTime, which is
                // 2 units per second at 0.02 s.
                cameraRB.velocity = new Vector2(cameraRB.velocity.x, 100f * Time.deltaTime);

            }
        }

        if (levelFiveThirdObject)
        {
            if (cameraRB.transform.position.y >= levelFiveThirdObject.transform.position.y)
            {
                // At the peak the climb turns into a descent. Destroying the second marker stops
                // its block from setting the climb again.
                cameraRB.velocity = new Vector2(cameraRB.velocity.x, -100f * Time.deltaTime);

                Destroy(levelFiveSecondObject);

            }
        }
        if (levelFiveFifthObject)
        {
            if (cameraRB.transform.position.y < levelFiveFifthObject.transform.position.y)
            {

                // Below the fifth marker the vertical motion ends. Destroying the third marker
                // keeps its block from restarting the descent.
                cameraRB.velocity = new Vector2(cameraRB.velocity.x, 0f);

                Destroy(levelFiveThirdObject);
            }
        }
        if (levelFiveFourthObject)
        {
            if (cameraRB.transform.position.x >= levelFiveFourthObject.transform.position.x)
            {

                // Zeroes both axes, which overrides the motion set earlier in the same step.
                cameraRB.velocity = Vector2.zero;

            }
        }

        if (levelSixFirstObject)
        {
            if (cameraRB.transform.position.x >= levelSixFirstObject.transform.position.x)
            {

                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            }
        }


        if (levelSixBossFight)
        {
            if (cameraRB.transform.position.x >= levelSixBossFight.transform.position.x)
            {

                cameraRB.velocity = Vector2.zero;

            }
        }

        if (levelSevenFirstObject)
        {
            if (transform.position.x >= levelSevenFirstObject.transform.position.x)
            {

                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
                // Removes the object named FirstSpot one second later. The marker field itself is
                // not destroyed, so this block repeats every step.
                Destroy(GameObject.Find("FirstSpot"), 1f);
            }
        }

        if (levelSevenEndObject)
        {
            if (transform.position.x >= levelSevenEndObject.transform.position.x)
            {
                cameraRB.velocity = Vector2.zero;
                Destroy(GameObject.Find("EndSpot"), 1f);
            }
        }


        if (levelEightFirstSpot)
        {
            if (cameraRB.transform.position.x >= levelEightFirstSpot.transform.position.x)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

                Destroy(levelEightFirstSpot);

            }
        }

        if (levelEightOneSpot)
        {
            if (cameraRB.transform.position.x >= levelEightOneSpot.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
                Destroy(levelEightOneSpot, 1f);
            }
        }

        if (goOne)
        {
            // The camera resumes only after it passes goOne and levelEightFirstBoss is destroyed.
            // Until then, the earlier stop holds.
            if (cameraRB.transform.position.x >= goOne.transform.position.x)
            {
                if (!levelEightFirstBoss)
                {
                    cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
                    Destroy(goOne);

                }
            }
        }


        if (levelEightBossBattle)
        {
            if (cameraRB.transform.position.x >= levelEightBossBattle.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
                Destroy(levelEightBossBattle);


            }
        }


        if (levelNineFirstSpot)
        {
            if (cameraRB.transform.position.x >= levelNineFirstSpot.transform.position.x)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

                Destroy(levelNineFirstSpot);

            }
        }


        // Starts level ten's motion once, on the first step, then removes its own marker.
        if (levelTenFirstSpot)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            Destroy(levelTenFirstSpot);
        }


        // Before the going-up marker, the camera moves right only.
        if (levelTenGoingUp)
        {
            if (cameraRB.transform.position.x < levelTenGoingUp.transform.position.x)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
            }
        }

        if (levelTenGoingUp)
        {
            if (cameraRB.transform.position.x >= levelTenGoingUp.transform.position.x)
            {
                // Adds a climb of 200 * deltaTime. Destroy takes effect only after the current
                // step, so the cloud block below still sees the marker in this step.
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 200f * Time.deltaTime);

                Destroy(levelTenGoingUp);

            }
        }

        if (levelTenStageSetSpot)
        {
             if (cameraRB.transform.position.x >= levelTenStageSetSpot.transform.position.x)
            {
                cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
                Destroy(levelTenStageSetSpot);
            }
        }

        // Runs only in the step where the camera reaches the going-up marker. It pushes
        // cloudScreen down and schedules its removal 3 s later.
        if (levelTenCloudScreen && levelTenGoingUp)
        {
            if (cameraRB.transform.position.x >= levelTenGoingUp.transform.position.x)
            {
                cloudScreen.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -300f * Time.deltaTime);
                Destroy(cloudScreen, 3f);
            }
        }


        if (levelElevenFirstObject)
        {
            // Levels eleven to thirteen share one pattern: move right each step, then get
            // overridden to a stop at the boss marker. These markers are never destroyed.
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            if (transform.position.x >= levelElevenBossBattleStop.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
            }
        }

        if (levelTwelveFirstObject)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            if (transform.position.x >= levelTwelveBossBattleStop.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
            }
        }
        if (levelThirteenFirstObject)
        {
            cameraRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

            if (transform.position.x >= levelThirteenBossBattleStop.transform.position.x)
            {
                cameraRB.velocity = new Vector2(0f, 0f);
            }
        }


    }

    /// <summary>
    /// Runs when the player touches the camera's trigger.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            // Records which attack flag was set. If both are true, the second check runs last, so
            // 1 is stored.
            if (target.gameObject.GetComponent<MyController>().firstAttack == true)
            {
                PlayerPrefs.SetInt("Normal", 2);
            }
            if (target.gameObject.GetComponent<MyController>().secondAttack == true)
            {
                PlayerPrefs.SetInt("Normal", 1);
            }
            gameOverScreen.SetActive(true);
            // Slows the game to 30% speed while the game-over screen shows, and the player object
            // is removed 3.5 s later.
            Time.timeScale = 0.3f;
            Destroy(target.gameObject, 3.5f);
        }
    }
}
