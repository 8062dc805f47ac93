/*
 * Spawns waves of spiders ahead of a camera on a timer while this component is enabled. OnEnable
 * schedules EnemySpawner2 by name and OnDisable cancels it. Each call picks one of three layouts
 * at random, with a warning eight units right of the camera and spiders at fifteen, eighteen and
 * twenty-one units, in an upper lane, a lower lane or both.
 */
using UnityEngine;

public class GameManagerLevelTwoMain : MonoBehaviour
{


  public GameObject spidersGoLeft;
  public GameObject warning;

  public GameObject cameraGO;


    void Awake()
    {
    }

    void Start()
    {
    }
    
    void FixedUpdate ()
    {
    }



  void OnEnable() 
  {
    // The name string must match the method exactly, or nothing spawns and no compile error
    // appears. The first wave comes one second after enabling, then one every five seconds.
    InvokeRepeating("EnemySpawner2", 1, 5);
  }

  void OnDisable()
  {
    // This cancels every pending Invoke on this component, so turning it off and on leaves a
    // single repeating schedule rather than stacking a new one each time.
    CancelInvoke();
  }

  public void EnemySpawner2()
  {
    // The integer overload excludes the upper bound, so rnd is 0, 1 or 2, and a fourth case would
    // need the bound raised to 4.
    int rnd = Random.Range(0,3);
        switch(rnd)
        {

        // Upper lane, five units above the camera.
        case 0:
               Instantiate (warning, new Vector2 (cameraGO.transform.position.x + 8f, cameraGO.transform.position.y + 5f), Quaternion.identity);  
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +15f, cameraGO.transform.position.y + 5f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +18f, cameraGO.transform.position.y + 5f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +21f, cameraGO.transform.position.y + 5f), Quaternion.identity);
                    break;

        // Lower lane, four units below the camera.
        case 1:
               Instantiate (warning, new Vector2 (cameraGO.transform.position.x + 8f, cameraGO.transform.position.y -4f), Quaternion.identity);  
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +15f, cameraGO.transform.position.y -4f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +18f, cameraGO.transform.position.y -4f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +21f, cameraGO.transform.position.y -4f), Quaternion.identity);
                    break;
           

        // Both lanes at once: two warnings and six spiders, all placed from the camera position
        // read when this call runs.
        case 2:
               Instantiate (warning, new Vector2 (cameraGO.transform.position.x + 8f, cameraGO.transform.position.y -4f), Quaternion.identity);  
               Instantiate (warning, new Vector2 (cameraGO.transform.position.x + 8f, cameraGO.transform.position.y + 5f), Quaternion.identity);  
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +15f, cameraGO.transform.position.y -4f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +18f, cameraGO.transform.position.y -4f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +21f, cameraGO.transform.position.y -4f), Quaternion.identity);

               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +15f, cameraGO.transform.position.y + 5f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +18f, cameraGO.transform.position.y + 5f), Quaternion.identity);
               Instantiate (spidersGoLeft, new Vector2 (cameraGO.transform.position.x +21f, cameraGO.transform.position.y + 5f), Quaternion.identity);
                    break;
        }
  } 

}
