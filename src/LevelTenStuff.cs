/*
 * Runs a stage's storm sequence. Once the camera reaches the goingUpSpot marker, it starts, a
 * single time, repeating lightning spawners and shocks around the camera and sets introBoss on the
 * FinalBatMovement of the object named "FinalBoss". Independently, every physics step drives
 * flashTimer through a 1000-step cycle that briefly sets the flashScreen camera's background to a
 * flash colour and back. The spawners run through InvokeRepeating, and nothing in this class
 * cancels them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTenStuff : MonoBehaviour {
    private Color flashScreenOrigColor;

    private void Awake()
    {
        // Places the object 7 units left of the object named "CenterScreen" before any Start runs.
        transform.position = new Vector2(GameObject.Find("CenterScreen").transform.position.x - 7f,
                GameObject.Find("CenterScreen").transform.position.y);
    }

    void Start()
    {
        // Saved so each flash can restore the camera's normal background.
        flashScreenOrigColor = flashScreen.GetComponent<Camera>().backgroundColor;
    }
	
	void FixedUpdate () {

        if (spawnMultiBlastSpot)
        {
            if (playerObject.transform.position.x >= spawnMultiBlastSpot.transform.position.x)
            {
                // Only removes the marker; passing it starts no spawner.
                Destroy(spawnMultiBlastSpot);
            }
        }

        // This marker is not destroyed here; stormStarted sets both flags only on the first step
        // the camera is at or past it.
        if (goingUpSpot)
        {
            if (cameraObject.transform.position.x >= goingUpSpot.transform.position.x && !stormStarted)
            {
                startMultiShock = true;
                shocks = true;
                stormStarted = true;
            }
        }

        if (shocks)
        {
            // Reached once, since shocks is cleared below and stormStarted stops it being set
            // again. Each InvokeRepeating begins after 1 s with its own period.
            InvokeRepeating("LightingShock", 1f, 0.2f);

            InvokeRepeating("EnemySpawner", 1f, 2f);
            InvokeRepeating("EnemySpawner2", 1f, 1f);
            InvokeRepeating("EnemySpawner3", 1f, 1.6f);
            InvokeRepeating("EnemySpawner4", 1f, 1.9f);
            InvokeRepeating("EnemySpawner5", 1f, 1.4f);
            // Requires an active object named "FinalBoss" that carries FinalBatMovement.
            GameObject.Find("FinalBoss").GetComponent<FinalBatMovement>().introBoss = true;
            shocks = false;
        }
        
        if (startMultiShock)
        {
            // Counts down onTime steps and then clears startMultiShock; an onTime of 0 clears it
            // on the first step.
            if (onTime > 0) { onTime--; }
            if (onTime <= 0) {
                startMultiShock = false;
                onTime = 0;
            }
        }

        // Set true every step, so the flash cycle always runs.
        startFlashing = true;
        if (startFlashing)
        {
            // The decrement comes before the checks, so starting from 1000 the first value
            // compared is 999.
            if (flashTimer > 0) { flashTimer--; }

            // Each flash lasts one step: the colour is set at 800 and restored on the next step,
            // when the timer reads 799. The same pairs fire at 500, 30 and 20, so a 1000-step
            // cycle (20 s at a 0.02 s step) has one flash, another 300 steps later and a quick
            // double flash near its end.
            if (flashTimer == 800)
            {
                flashScreen.backgroundColor = new Color(255f, 255f, 255f, 1f);
            }
            if (flashTimer == 799)
            {
                flashScreen.backgroundColor = flashScreenOrigColor;
            }

            if (flashTimer == 500)
            {
                flashScreen.backgroundColor = new Color(255f, 255f, 255f, 1f);
            }
            if (flashTimer == 499)
            {
                flashScreen.backgroundColor = flashScreenOrigColor;
            }

            if (flashTimer == 30)
            {
                flashScreen.backgroundColor = new Color(255f, 255f, 255f, 1f);
            }
            if (flashTimer == 29)
            {
                flashScreen.backgroundColor = flashScreenOrigColor;
            }

            if (flashTimer == 20)
            {
                flashScreen.backgroundColor = new Color(255f, 255f, 255f, 1f);
            }
            if (flashTimer == 19)
            {
                flashScreen.backgroundColor = flashScreenOrigColor;
            }

            if (flashTimer <= 0)
            {
                // Restarts the cycle; an Inspector value other than 1000 changes only the first
                // cycle's length.
                flashTimer = 1000;
            }
        }
    }

    public void EnemySpawner()
    {
        // Returns 0 or 1, so about half of the calls spawn a bolt, at an x from 7 units left to 9
        // units right of the camera.
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(lightingBlue, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10),
                    cameraRB.transform.position.y), Quaternion.Euler(0, 0, 0f));
                break;

            case 1:
                break;
        }
    }

    void EnemySpawner2()
    {
        // Always 0, because the int overload excludes its upper bound, so this spawner fires on
        // every call.
        switch (Random.Range(0, 1))
        {
            case 0:
                Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10),
                    cameraRB.transform.position.y), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }

    void EnemySpawner3()
    {
        switch (Random.Range(0, 1))
        {
            case 0:
                Instantiate(lightingBVeryFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10),
                    cameraRB.transform.position.y), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }

    void EnemySpawner4()
    {
        switch (Random.Range(0, 1))
        {
            case 0:
                // The far bolts from spawners four and five are tilted 10 degrees.
                Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10),
                    cameraRB.transform.position.y), Quaternion.Euler(0, 0, 10f));
                break;

            case 1:
                break;
        }
    }

    void EnemySpawner5()
    {
        switch (Random.Range(0, 1))
        {
            case 0:
                Instantiate(lightingBlueFar, new Vector2(cameraRB.transform.position.x + Random.Range(-7, 10),
                    cameraRB.transform.position.y), Quaternion.Euler(0, 0, 10f));
                break;

            case 1:
                break;
        }
    }

    void LightingShock()
    {
        // Only 0 or 1 is returned, so either shock prefab is picked with equal odds.
        switch (Random.Range(0, 2))
        {
            case 0:
                // Offsets are whole numbers from -9 to 13 in x and any float from 0 to 6 in y,
                // with a whole-degree tilt from 0 to 3.
                Instantiate(lightingShock, new Vector2(lightingSpot.transform.position.x + Random.Range(-9, 14),
                    lightingSpot.transform.position.y + Random.Range(0f, 6f)), Quaternion.Euler(0f, 0f, Random.Range(0, 4)));
                break;

            case 1:
                Instantiate(lightingShockA, new Vector2(lightingSpot.transform.position.x + Random.Range(-9, 14),
                    lightingSpot.transform.position.y + Random.Range(0f, 6f)), Quaternion.Euler(0f, 0f, Random.Range(0, 4)));
                break;

            case 2:
                break;

            case 3:
                break;
        }
    }

    void BlastSpawner()
    {
        switch (Random.Range(0, 1))
        {
            case 0:
                Instantiate(bossBlast, new Vector2(cameraObject.transform.position.x + 15f,
                    cameraObject.transform.position.y + Random.Range(-6, 7)), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }

    public Rigidbody2D cameraRB;
    public GameObject lightingBlue;
    public GameObject lightingBlueFar;
    public GameObject lightingBVeryFar;
    public GameObject cameraObject;
    public GameObject playerObject;
    public GameObject spawnMultiBlastSpot;
    public GameObject bossBlast;
    public GameObject goingUpSpot;
    public GameObject stageSetUp;
    public GameObject lightingShock;
    public GameObject lightingShockA;
    public GameObject lightingSpot;
    /// <summary>
    /// Length in physics steps of the startMultiShock phase.
    /// </summary>
    public int onTime;
    bool startMultiShock;
    bool shocks;
    bool stormStarted;

    public Camera flashScreen;
    bool startFlashing = true;
    /// <summary>
    /// Counts physics steps within the flash cycle driven in FixedUpdate.
    /// </summary>
    public int flashTimer = 1000;
}
