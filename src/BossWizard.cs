/*
 * Runs a scripted boss fight on fixed physics steps. Countdown fields start and stop waves of bat
 * spawns through InvokeRepeating. The camera passing two scene markers moves the boss from a
 * damage-immune intro into a first stage that drifts forward and bounces between two reference
 * objects, then into a second stage that rocks back and forth. Projectile triggers subtract health
 * by tag, which drives the health bar, a short white flash and, at zero, a slowed cutscene
 * followed by explosions and removal of the boss and four walls. A boss projectile and a shield
 * respawn on counters, but only while no copy is found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossWizard : MonoBehaviour
{
    private Color myColor;
    private Color myOriginalC;
    public GameManagerLevelOne gameManager;
    public Material spriteMaterial;
    public Material material;

    public bool spawnFirstRight;

    public int startRBatsTimer;

    public bool spawnFirstLeft;

    public int startLBatsTimer;

    public bool spawnBothSides;

    public int startBothTimer;

    public bool startToCANCEL;
    /// <summary>
    /// Shared countdown, in physics steps, before CancelInvoke stops the repeating spawners. Both
    /// the both-sides block and the startToCANCEL block decrement it and reset it to 250.
    /// </summary>
    public int startToCANCELTIMER = 150;

    public int moveFowardTimer = 120;

    public GameObject explosionNew;
    public GameObject explosion;
    public GameObject enemyRight;
    public GameObject enemyLeft;
    public GameObject rowSpikes;

    public GameObject cameraRB;
    private SpriteRenderer mySR;
    private Rigidbody2D bossRB;
    public Slider bossHealthBar;
    public float moveSpeed;
    public GameObject bossBattle;

    public bool firstStage;
    public bool move;

    public GameObject shieldImage;
    private int shieldImageHealth;
    public int health;
    public bool shieldIsThere;
    private bool alreadyShooting;
    public GameObject sonicBoom;
    public bool secondStage;

    private GameObject endSpot;

    public GameObject topRedBat;
    public GameObject bottomRedBat;

    public bool intro;
    public bool endBoard;

    /// <summary>
    /// Physics steps before a new shield is spawned, counted down only while no shield is found.
    /// </summary>
    private float shieldCounter = 450;
    /// <summary>
    /// Physics steps between boss projectiles, counted down only while none is in the scene.
    /// </summary>
    private float sonicBoomCounter = 200;

    /// <summary>
    /// Steps left in the white hit flash, reset to 2 once the original look is restored.
    /// </summary>
    private int gotHit = 2;

    /// <summary>
    /// Number of slowed physics steps after death before the explosions begin.
    /// </summary>
    public int cutSceneTimer;

    private bool hit;

    public bool dead;

    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
        myColor = GetComponent<SpriteRenderer>().color;
        // Keeps the starting tint so the hit flash can restore it after forcing white.
        myOriginalC = myColor;
        // Health at start becomes the bar's maximum, so the bar starts full.
        bossHealthBar.maxValue = health;
        bossRB = GetComponent<Rigidbody2D>();
        // When the camera's x reaches this marker, the first stage ends.
        endSpot = GameObject.Find("bossEndSpot");
    }

    void FixedUpdate()
    {

        bossHealthBar.value = health;

        // Each spawn block counts its timer down once per physics step. At zero it starts a
        // repeating spawner that first fires after 1 s and then every 0.5 s, and it clears its own
        // flag so it starts only once.
        if (spawnFirstLeft == true)
        {
            if (startLBatsTimer > 0)
            {
                startLBatsTimer--;
            }
            if (startLBatsTimer <= 0)
            {
                InvokeRepeating("EnemyOnTheLeft", 1f, .5f);
                startLBatsTimer = 0;
                spawnFirstLeft = false;
                // Arms the cancel countdown so the left wave stops after startToCANCELTIMER more
                // steps.
                startToCANCEL = true;
            }
        }

        if (spawnFirstRight == true)
        {
            if (startRBatsTimer > 0)
            {
                startRBatsTimer--;
            }
            if (startRBatsTimer <= 0)
            {
                InvokeRepeating("EnemyOnTheRight", 1f, .5f);
                startRBatsTimer = 0;
                spawnFirstRight = false;
                // Chains into the both-sides block, which also carries the cancel countdown for
                // the right wave.
                spawnBothSides = true;
            }
        }

        if (spawnBothSides == true)
        {
            if (startToCANCELTIMER > 0)
            {
                startToCANCELTIMER--;
            }
            if (startToCANCELTIMER <= 0)
            {
                // CancelInvoke with no argument stops every repeating call on this component, not
                // just the most recent wave.
                CancelInvoke();
                startToCANCELTIMER = 250;
                startToCANCEL = false;
            }

            if (startBothTimer > 0)
            {
                startBothTimer--;
            }
            if (startBothTimer <= 0)
            {
                // After this flag clears, this wave keeps running until a later CancelInvoke, such
                // as the one when the intro ends.
                InvokeRepeating("EnemyOnBothSides", 1f, .5f);
                startBothTimer = 500;
                spawnBothSides = false;
            }
        }
        // When this block and the one above are both active, the shared counter drops by two per
        // step.
        if (startToCANCEL == true)
        {
            if (startToCANCELTIMER > 0)
            {
                startToCANCELTIMER--;
            }
            if (startToCANCELTIMER <= 0)
            {
                CancelInvoke();
                startToCANCELTIMER = 250;
                startToCANCEL = false;
            }
        }
        // Health stays at or below zero, so this branch runs on every step until the object is
        // gone.
        if (health <= 0)
        {
            dead = true;
            if (cutSceneTimer > 0)
            {
                cutSceneTimer--;
                // Slows the whole game to 30% speed during the countdown, so fixed steps come less
                // often in real time.
                Time.timeScale = 0.3f;
            }
            if (cutSceneTimer <= 0)
            {
                // Spawns two explosions per step at random offsets of up to 1.5 units each way,
                // repeated until the delayed Destroy removes the boss.
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
                myColor = Color.Lerp(myColor, new Color(myColor.a, myColor.b, myColor.g, 0), 0.03f);
                Destroy(GameObject.Find("WizardShield(Clone)"));
                Time.timeScale = 1f;

                // The boss lingers 2 s and the walls 3 s, so explosions keep spawning for about 2
                // s before the arena walls go.
                Destroy(gameObject, 2f);
                Destroy(GameObject.Find("WallOne"), 3f);
                Destroy(GameObject.Find("WallTwo"), 3f);
                Destroy(GameObject.Find("WallThree"), 3f);
                Destroy(GameObject.Find("WallFour"), 3f);

            }

        }
        //for stage 2

        if (health < 1500 && secondStage == true)
        {
            // Rocks the boss back and forth. From the initial 120, it moves left for 65 steps (120
            // down to 56) and right for 55 steps (55 down to 1). The counter then resets to 110,
            // giving 55 steps each way from then on.
            if (moveFowardTimer > 55)
            {
                moveFowardTimer--;
                // Inside FixedUpdate, Time.deltaTime is the fixed step length, so with a 0.02 s
                // step this is 5 units per second.
                bossRB.velocity = new Vector2(-250 * Time.deltaTime, bossRB.velocity.y);
            }

            if (moveFowardTimer <= 55)
            {
                moveFowardTimer--;
                bossRB.velocity = new Vector2(250 * Time.deltaTime, bossRB.velocity.y);
            }

            if (moveFowardTimer <= 0)
            {
                moveFowardTimer = 110;
            }
        }
        // Unity treats a destroyed object reference as false, so this block stops once bossBattle
        // is destroyed below. Until then intro stays true and the boss takes no damage.
        if (bossBattle)
        {
            intro = true;

            if (cameraRB.transform.position.x >= bossBattle.transform.position.x)
            {
                // Stops the bat waves when the fight proper starts.
                CancelInvoke();
                intro = false;
                move = true;
                firstStage = true;
                Destroy(bossBattle);
            }

        }
        // Only one boss projectile may exist at a time; the countdown below pauses while an object
        // with this name is found.
        if(GameObject.Find("BossSonicBoom"))
        {
            alreadyShooting = true;
        }
        else
        {
            alreadyShooting = false;
        }

        if (dead == false && alreadyShooting == false && (firstStage == true || secondStage == true))
        {
            sonicBoomCounter--;

            if (sonicBoomCounter <= 0)
            {
                Instantiate(sonicBoom, transform.position, Quaternion.identity);
                sonicBoomCounter = 200;
            }
        }
        // Shield presence is detected by the clone's name. It also makes the boss immune to
        // TornadoBlast in OnTriggerEnter2D.
        if (GameObject.Find("WizardShield(Clone)"))
        {
            shieldIsThere = true;
        }
        else if(!GameObject.Find("WizardShield(Clone)"))
        {
            shieldIsThere = false;
        }
        if(shieldIsThere == false)
        {
            shieldCounter--;
            if(shieldCounter <=0)
            {
                Instantiate(shieldImage, transform.position, Quaternion.identity);
                shieldCounter = 450;
            }
        }
        
        // One-shot move that picks up or down at random (Range(0, 2) yields 0 or 1) and clears the
        // flag. The first-stage bounds checks then reverse the vertical direction at each limit.
        if (move == true)
        {
            move = false;
            switch (Random.Range(0, 2))
            {
                case 0:
                    bossRB.velocity = new Vector2(moveSpeed * Time.deltaTime, (100) * Time.deltaTime);
                    break;
                case 1:
                    bossRB.velocity = new Vector2(moveSpeed * Time.deltaTime, (-100) * Time.deltaTime);
                    break;
            }
        }
        if (firstStage == true)
        {
            // Outside the band between the two marker objects, velocity is pointed back toward the
            // band with a fixed forward speed of 150 scaled by the step. After the first bounce
            // this replaces moveSpeed.
            if (transform.position.y > topRedBat.transform.position.y)
            {
                bossRB.velocity = new Vector2(150 * Time.deltaTime, (-100) * Time.deltaTime);
            }
            if (transform.position.y < bottomRedBat.transform.position.y)
            {
                bossRB.velocity = new Vector2(150 * Time.deltaTime, (100) * Time.deltaTime);
            }
            // Runs once, because destroying endSpot ends the first stage. Horizontal velocity is
            // cleared, so the boss holds its x until health drops below 1500 and the stage-two
            // rocking starts.
            if (cameraRB.transform.position.x >= endSpot.transform.position.x)
            {
                firstStage = false;
                secondStage = true;
                bossRB.velocity = new Vector2(0, bossRB.velocity.y);
                Destroy(endSpot);
            }
        }
        if (secondStage == true)
        {
            // At a bound the x velocity is also zeroed, overriding the rocking set above for that
            // step.
            if (transform.position.y >= topRedBat.transform.position.y)
            {
                bossRB.velocity = new Vector2(0, (-100) * Time.deltaTime);
            }
            if (transform.position.y <= bottomRedBat.transform.position.y)
            {
                bossRB.velocity = new Vector2(0, (100) * Time.deltaTime);
            }
        }
        // With gotHit at 2, the first step sets the flash and counts down to 1. The second step
        // reaches 0 and restores the material and color in the same step, so white shows for about
        // one step.
        if (hit == true)
        {
            mySR.material = material;
            mySR.color = Color.white;
            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                mySR.material = spriteMaterial;
                mySR.color = myOriginalC;
                gotHit = 2;
                hit = false;
            }
        }
    }
    /// <summary>
    /// Spawns a bat 14 units left of the camera. Case 0 adds an offset from the range spanned by -5
    /// and 6, and case 1 subtracts it, so the spread is about -6 to 6 around the camera's y.
    /// </summary>
    void EnemyOnTheLeft()
    {
        int randNum = Random.Range(0, 2);
        float lowOffset = -5f;
        float highOffset = 6f;
        switch (randNum)
        {
            case 0:
                Instantiate(enemyLeft, new Vector2(cameraRB.transform.position.x - 14f, cameraRB.transform.position.y + Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;
            case 1:
                Instantiate(enemyLeft, new Vector2(cameraRB.transform.position.x - 14, cameraRB.transform.position.y - Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;

        }

    }

    /// <summary>
    /// Mirror of EnemyOnTheLeft, 14 units to the right of the camera.
    /// </summary>
    void EnemyOnTheRight()
    {
        int randNum = Random.Range(0, 2);
        float lowOffset = -5f;
        float highOffset = 6f;
        switch (randNum)
        {
            case 0:
                Instantiate(enemyRight, new Vector2(cameraRB.transform.position.x + 14, cameraRB.transform.position.y + Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;
            case 1:
                Instantiate(enemyRight, new Vector2(cameraRB.transform.position.x + 14, cameraRB.transform.position.y - Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;
        }
    }
    /// <summary>
    /// Each call spawns on one randomly chosen side, using a narrower vertical range spanned by -4
    /// and 3.
    /// </summary>
    void EnemyOnBothSides()
    {
        int randNum = Random.Range(0, 2);
        float highOffset = 3f;
        float lowOffset = -4f;
        switch (randNum)
        {
            case 0:
                Instantiate(enemyRight, new Vector2(cameraRB.transform.position.x + 14, cameraRB.transform.position.y + Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;
            case 1:
                Instantiate(enemyLeft, new Vector2(cameraRB.transform.position.x - 14, cameraRB.transform.position.y + Random.Range(highOffset, lowOffset)), Quaternion.identity);
                break;
        }
    }
    /// <summary>
    /// Damage per tag is Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10 and
    /// TornadoBlast 25. None applies during the intro, and TornadoBlast also needs no shield.
    /// Health can go below zero; for example, health 8 hit by a PowerBlast becomes -2, and
    /// FixedUpdate starts the death branch.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer" && intro != true)
        {
            // Starts the flash that FixedUpdate handles.
            hit = true;
            health -= 3;
            bossHealthBar.value = health;
        }
        if (target.gameObject.tag == "PowerLazer" && intro != true)
        {
             hit = true;
            health -= 4;
            bossHealthBar.value = health;
        }
        if (target.gameObject.tag == "RegSonicBoom" && intro != true)
        {
            hit = true;
            health -= 5;
            bossHealthBar.value = health;
        }
        if (target.gameObject.tag == "PowerSonicBoom" && intro != true)
        {
            hit = true;
            health -= 6;
            bossHealthBar.value = health;
        }
        if (target.gameObject.tag == "PowerBlast" && intro != true)
        {
            hit = true;
            health -= 10;
            bossHealthBar.value = health;
        }
        if(target.gameObject.tag == "TornadoBlast" && shieldIsThere == false && intro != true)
        {
            hit = true;
            health -= 25;
            bossHealthBar.value = health;
        }
    }
    private void OnTriggerStay2D(Collider2D target)
    {
    }
    private void OnTriggerExit2D(Collider2D target)
    {
    }
}
