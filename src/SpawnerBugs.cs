/*
 * Spawns spider bug prefabs at random points around the camera while a repeating invoke is active.
 * StartSpawning must be called for anything to appear, and StopSpawning ends it.
 */
using UnityEngine;

public class SpawnerBugs : MonoBehaviour {
    public GameObject cameraGO, spiderBugsDown, spiderBugsGoL, spiderBugsGoR;

    private void Start() {  
        
    }

    private void FixedUpdate() {
        
    }
    public void StartSpawning() {
        // The first spawn comes 3 seconds after the call and then one every half second; calling
        // it twice starts a second, overlapping schedule.
        InvokeRepeating("EnemySpawner2", 3, 0.5f);
    }

    public void StopSpawning() {
        // CancelInvoke with no arguments stops every Invoke on this component, not only the
        // spawner.
        CancelInvoke();
    }

    public void EnemySpawner2() {
        // The integer Random.Range excludes its upper bound: 0 to 2 here, x offsets of -10 to 9
        // for the falling bugs and y offsets of -4 to 5 for the side bugs.
        switch (Random.Range(0, 3)) {
            case 0:
                Instantiate(spiderBugsDown, new Vector2(cameraGO.transform.position.x + Random.Range(-10, 10), cameraGO.transform.position.y + 10), Quaternion.identity);
                break;
            case 1:
                Instantiate(spiderBugsGoL, new Vector2(cameraGO.transform.position.x + 10, cameraGO.transform.position.y + Random.Range(-4, 6)), Quaternion.identity);
                break;
            case 2:
                Instantiate(spiderBugsGoR, new Vector2(cameraGO.transform.position.x - 10, cameraGO.transform.position.y + Random.Range(-4, 6)), Quaternion.identity);
                break;
        }
    }
}
