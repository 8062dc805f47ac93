/*
 * Spawns a stream of enemies while the player is between two markers found by name. Passing
 * "StartSpotOne" starts EnemySpawner after 2 s and then every 1.5 s, passing "EndSpotOne" cancels
 * it, and each marker is destroyed when passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSixDoingStuff : MonoBehaviour {

	void Start () {
        // Overwrites whatever player was set in the Inspector.
        player = GameObject.Find("BlueHeadPlayer");
        startSpotOne = GameObject.Find("StartSpotOne");
        endSpotOne = GameObject.Find("EndSpotOne");
    }
	
	void FixedUpdate () {

        if (startSpotOne)
        {
            if (player.transform.position.x >= startSpotOne.transform.position.x)
            {
                InvokeRepeating("EnemySpawner", 2f, 1.5f);
                Destroy(startSpotOne);
            }
        }

        if (endSpotOne)
        {
            if (player.transform.position.x >= endSpotOne.transform.position.x)
            {
                CancelInvoke();
                Destroy(endSpotOne);
            }
        }
    }

    public void EnemySpawner()
    {
        // Returns 0 or 1, so each kind spawns about half the time. Kind one appears 8 units below
        // the camera at an x offset of 0 to 12, kind two 8 units above at 0 to 8.
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(newEnemyOne, new Vector3(cameraRB.transform.position.x + Random.Range(0, 13),
                    cameraRB.transform.position.y - 8f, 0f), Quaternion.identity);
                break;
            case 1:
                Instantiate(newEnemyTwo, new Vector3(cameraRB.transform.position.x + Random.Range(0, 9),
                    cameraRB.transform.position.y + 8f, 0f), Quaternion.identity);
                break;
        }
    }

    public Transform newEnemyOne;
    public Transform newEnemyTwo;
    public Transform newEnemyThree;

    public Transform cameraRB;
    public GameObject player;

    GameObject startSpotOne;
    GameObject endSpotOne;
}
