/*
 * Spawns bee enemies ahead of the camera between two markers. Once the camera's x passes
 * startSpot, EnemySpawner repeats every 1.5 s after a 1 s delay, and passing endSpot cancels all
 * invokes on this component. Each marker is destroyed when used, so its check fires once.
 */
using UnityEngine;

public class BeeSpawner : MonoBehaviour
{
    public GameObject newEnemyOne;
    public Transform cameraRB;

    public GameObject startSpot;
    public GameObject endSpot;

    // Use this for initialization
    void Start()
    {
    }
    private void FixedUpdate()
    {
        if (startSpot)
        {
            if (cameraRB.position.x >= startSpot.transform.position.x)
            {
                InvokeRepeating("EnemySpawner", 1f, 1.5f);
                Destroy(startSpot);
            }
        }
        if (endSpot)
        {
            if (cameraRB.position.x >= endSpot.transform.position.x)
            {
                CancelInvoke();
                Destroy(endSpot);
            }
        }
    }

    public void EnemySpawner()
    {
        int randNum = Random.Range(0, 1);
        switch (randNum)
        {
            case 0:
                // The bee spawns 13 units right of the camera, at a height from 6 below to 5 above
                // it.
                float randNumYOne = Random.Range(-6f, 5f);
                Instantiate(newEnemyOne, new Vector3(cameraRB.position.x + 13f, cameraRB.position.y
                    + randNumYOne, 0f), Quaternion.identity);
                break;

            case 1:
                break;
        }
    }
}
