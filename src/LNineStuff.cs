/*
 * Drives one stage's scripted events from marker objects. Each step it compares the player's x
 * with four spawner markers and the camera's x with a boss marker, and destroys each marker once
 * it is passed, so later steps skip that check. Passing markers one and three starts repeating bat
 * waves off the camera's edges, and markers two and four cancel every pending invoke on this
 * component. Reaching the boss marker shows both bosses and halts the camera, and the game
 * manager's endStage flag later moves the camera again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LNineStuff : MonoBehaviour {

	void Start () {
    }
	
	void FixedUpdate () {

        // The whole spawner block runs only while marker four exists, so once it is passed the
        // other markers are no longer checked.
        if (spawnerSpotFour)
        {
            if (spawnerSpotOne)
            {
                if (player.transform.position.x >= spawnerSpotOne.transform.position.x)
                {
                    // Starts BatsOne 2 s from now and repeats it every second.
                    InvokeRepeating("BatsOne", 2f, 1f);
                    Destroy(spawnerSpotOne);
                }
            }

            if (spawnerSpotTwo)
            {
                if (player.transform.position.x >= spawnerSpotTwo.transform.position.x)
                {
                    // CancelInvoke with no name stops every repeating call on this component, here
                    // the BatsOne wave.
                    CancelInvoke();
                    Destroy(spawnerSpotTwo);
                }
            }

            if (spawnerSpotThree)
            {
                if (player.transform.position.x >= spawnerSpotThree.transform.position.x)
                {
                    InvokeRepeating("BatsTwo", 1f, 2f);
                    Destroy(spawnerSpotThree);
                }
            }

            if (spawnerSpotFour)
            {
                if (player.transform.position.x >= spawnerSpotFour.transform.position.x)
                {
                    CancelInvoke();
                    Destroy(spawnerSpotFour);
                }
            }
        }

        if (bossFight)
        {
            if (cameraT.transform.position.x >= bossFight.transform.position.x)
            {
                leftBoss.SetActive(true);
                rightBoss.SetActive(true);
                // Zeroing the rigidbody's velocity pins the camera in place for the fight.
                cameraRB.velocity = Vector2.zero;
                Destroy(bossFight);
            }
        }

        if (gmlNine.endStage)
        {
            // Reapplied each step. Inside FixedUpdate, Time.deltaTime is the fixed step, so with a
            // 0.02 s step this is 1.9 units per second.
            cameraRB.velocity = new Vector2(95f * Time.deltaTime, 0f);
        }
    }

    void BatsOne()
    {
        // The int overload of Random.Range excludes its upper bound, so this always returns 0 and
        // both bats spawn on each call.
        switch (Random.Range(0, 1))
        {
            case 0:
                // Spawns 14 units right of the camera, with a whole-number height offset from -4
                // to 3.
                Instantiate(purpleBat, new Vector2(cameraRB.transform.position.x + 14f,
                    cameraRB.transform.position.y + Random.Range(-4, 4)), Quaternion.identity);
                Instantiate(purpleBat, new Vector2(cameraRB.transform.position.x + 14f,
                    cameraRB.transform.position.y + Random.Range(-4, 4)), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }

    void BatsTwo()
    {
        switch (Random.Range(0, 1))
        {
            case 0:
                // Spawns 14 units left of the camera, offset -5 to 2 in height.
                Instantiate(grayBat, new Vector2(cameraRB.transform.position.x - 14f,
                    cameraRB.transform.position.y + Random.Range(-5, 3)), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }

    public Rigidbody2D cameraRB;
    public GameObject cameraT;

    public GameObject purpleBat;
    public GameObject grayBat;

    public GameObject player;
    public GameObject spawnerSpotOne;
    public GameObject spawnerSpotTwo;
    public GameObject spawnerSpotThree;
    public GameObject spawnerSpotFour;

    public GameObject bossFight;
    public GameObject leftBoss;
    public GameObject rightBoss;

    public GMLevelNine gmlNine;
}
