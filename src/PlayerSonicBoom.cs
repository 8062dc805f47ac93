/*
 * Runs a pooled player projectile that flies right, hides itself after half a second and, on
 * striking any listed tag, shows a hit spark and hides itself. The PRESPAWNOBJECTS pool is found
 * once in Awake. Each enable resets the speed and the hide timer, and OnDisable cancels that timer
 * so a reused projectile is not hidden early by a leftover call.
 */
using UnityEngine;

public class PlayerSonicBoom : MonoBehaviour
{

    Rigidbody2D boomRB;
    public float moveSpeed;
    PRESPAWNOBJECTS preSPAWNOBJECTS;
    // Start is called before the first frame update

    void Awake() 
    {


    preSPAWNOBJECTS = GameObject.Find("PRESPAWNOBJECTS").GetComponent<PRESPAWNOBJECTS>();

    
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnEnable() 
    {

        // Set on every enable because pooled objects are reused. Speed is moveSpeed times the
        // fixed step, along +x only.
        boomRB = GetComponent<Rigidbody2D>();

        // For example, a moveSpeed of 500 with a 0.02 s step gives 10 units per second.
        boomRB.velocity = new Vector2 (moveSpeed * Time.fixedDeltaTime, 0);

        Invoke("HideSonicBoom",.5f);

    }

    void HideSonicBoom() 
    {

        gameObject.SetActive(false);

    }

    void OnDisable() 
    {

        CancelInvoke();

    }

    void OnTriggerEnter2D(Collider2D target) 
    {
        



        // Contacts with any tag outside this list are ignored and the projectile keeps flying.
        if (target.gameObject.tag == "Enemy" || target.gameObject.tag == "Mole" || target.gameObject.tag == "Sheild" || target.gameObject.tag == "BreakableEnvironment" || 
        target.gameObject.tag == "FallingFB" || target.gameObject.tag == "Boss5Ship" || target.gameObject.tag == "Boss3" || target.gameObject.tag == "Boss2"
        || target.gameObject.tag == "Boss1" || target.gameObject.tag == "PurpleObject" || target.gameObject.tag == "GreenBossObject" ||  target.gameObject.tag == "BlueBossObject"
        || target.gameObject.tag == "PurpleBoss" || target.gameObject.tag == "GreenBoss"||  target.gameObject.tag == "BlueBoss") 
        {





        // The projectile's own tag picks the spark pool: PowerSonicBoom and PowerBlast draw from
        // powerHitSparkList, RegSonicBoom from regHitSparkList.
        if (gameObject.tag == "PowerSonicBoom") 
        {

            for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) 
            {

                // Takes the first inactive spark; with entries 0 and 1 active, entry 2 is moved
                // here and enabled, and if all are active no spark appears but the projectile
                // still hides.
                if (!preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy)
                   {

                    preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2(transform.position.x, transform.position.y);

                    preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler(new Vector3 (0,0,0));

                    preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);



                    break;



                   }

            }

        }



        if (gameObject.tag == "RegSonicBoom") 
        {

            

            for (int i = 0; i < preSPAWNOBJECTS.regHitSparkList.Count; i++) 
            {



                if (!preSPAWNOBJECTS.regHitSparkList[i].activeInHierarchy)
                   {

                    preSPAWNOBJECTS.regHitSparkList[i].transform.position = new Vector2(transform.position.x, transform.position.y);

                    preSPAWNOBJECTS.regHitSparkList[i].transform.rotation = Quaternion.Euler(new Vector3 (0,0,0));

                    preSPAWNOBJECTS.regHitSparkList[i].SetActive(true);



                    break;



                   }

            }

        }

        if (gameObject.tag == "PowerBlast") 
        {

            for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) 
            {

                if (!preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy)
                   {

                    preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2(transform.position.x, transform.position.y);

                    preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler(new Vector3 (0,0,0));

                    preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);

                    gameObject.SetActive(false);



                    break;



                   }

            }

        }


        

        

        // Hiding instead of destroying leaves the projectile in its pool and triggers OnDisable,
        // which cancels the pending HideSonicBoom.
        gameObject.SetActive(false);
        }



    }
}
