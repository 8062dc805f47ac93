/*
 * Runs a bat boss fight on each physics step. Before the fight the boss rises alongside the moving
 * camera. Once it first strays outside a vertical band set by two corner transforms, intro becomes
 * true and the boss bounces inside that band while attack stages alternate, a missing shield is
 * respawned and hits flash a material. Trigger contacts subtract health only while intro is true
 * and no shield exists. At zero health a slow-motion countdown runs, then the boss explodes, its
 * shield is removed and it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PurpleBatController : MonoBehaviour
{
    public Material material;

    public Material spriteMaterial;
    public GameObject purpleGem;
    public GameObject explosionNew;

    public GameObject explosion;
    public int cutSceneTimer;
    SpriteRenderer mySR;

     public Slider bossHealthBar;

     public int health;

    Rigidbody2D bossRB;

    public float moveSpeed;

    public bool move;
     public bool moveTwo;

     public GameObject shieldImage;
     int shieldImageHealth;
     public int changeStageCounterFirst = 200;
     public int changeStageCounterThird = 600;

     ShieldScript shieldScript;

     public bool shieldIsThere;

     
     bool alreadyShooting;
     bool alreadyShootingTwo;

     public GameObject sonicBoom;

     public GameObject cantDestroySonicBoom;

     public bool firstStage;
     public bool secondStage;
     public bool thirdStage;
     float shieldCounter = 450;
     float cantDestroySonicBoomCounter = 500;

     int changeState = 2;


     GameObject cameraPosition;

     GameObject endSpot;
    

    

     public Transform rightCorner;
     public Transform rightBCorner;
     public bool intro;

     public Transform battleStart;

     int gotHit = 3;

     bool hit;
     bool batDead;
    // Start is called before the first frame update
    void Start()
    {
        
        // The bar's maximum is the starting health and its value is copied from health each step,
        // so it shows the health left as a share of the start.
        bossHealthBar.maxValue = health;
        bossRB = GetComponent<Rigidbody2D>();
       
       mySR = GetComponent<SpriteRenderer>();
       cameraPosition = GameObject.Find("Main Camera");
       firstStage = true;


    }

    void FixedUpdate()
    {
    
        bossHealthBar.value = health;

        if (!intro) 
        {

            if (cameraPosition.transform.position.x >= battleStart.position.x) 
            {

            // Inside FixedUpdate deltaTime is the fixed step, so 150 times it gives 3 units per
            // second at a 0.02 s step, while x matches the camera's velocity so the boss keeps its
            // horizontal place on screen.
            bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, 150 * Time.deltaTime);

            }

        }



        if (health <= 0) 
        {

            if (cutSceneTimer > 0) 
            {

            cutSceneTimer--;
                // Set on every step of the countdown and restored to 1 only once the timer runs
                // out.
                Time.timeScale = .3f;

            purpleGem.transform.position = transform.position;

            if (bossRB.transform.position.y > rightCorner.transform.position.y + 1) {

                    bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, -150 * Time.deltaTime);

                }
                if (bossRB.transform.position.y < rightBCorner.transform.position.y - 1) {

                    bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, 150 * Time.deltaTime);

                }

                // batDead makes the gem appear once and also halts the bounce, attacks, shield and
                // flash logic in the block below.
                if (!batDead) {

                purpleGem.SetActive(true);

                batDead = true;

                }

           
            } 

            // Runs in the same step the countdown reaches zero and on each later step, so two
            // explosions within 1.5 units of the center spawn every step until the delayed Destroy
            // removes the boss.
            if (cutSceneTimer <= 0)
            {

                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f)), Quaternion.identity);
                bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, 0);

                GetComponent<CircleCollider2D>().enabled = false;
                Destroy(GameObject.Find("WPurpleBatShield(Clone)"));
                Time.timeScale = 1;

                Destroy(this.gameObject, 2f);

                purpleGem.transform.position = transform.position;


            } 
      

        }



        if (!batDead) {

        // Leaving the band above rightCorner's y plus 1 or below rightBCorner's y minus 1 turns
        // the boss back and also ends the intro, enabling attacks and damage.
        if (bossRB.transform.position.y > rightCorner.transform.position.y + 1) {

                intro = true;

                bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, -150 * Time.deltaTime);

            }
            if (bossRB.transform.position.y < rightBCorner.transform.position.y - 1) {

                intro = true;

                bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, 150 * Time.deltaTime);

            }

            // With the camera stopped, horizontal motion is zeroed while the vertical bounce
            // continues.
            if (cameraPosition.GetComponent<Rigidbody2D>().velocity.x == 0) {

                bossRB.velocity = new Vector2(cameraPosition.GetComponent<Rigidbody2D>().velocity.x, bossRB.velocity.y);

            }

       

        if (firstStage && intro) 
        {

            // Counting down from 500 by one per step, a boom fires at 330 and 315, then 230, 215,
            // 200, then 130, 115, 100, then 30, 15, 0, so shots in a burst are 15 steps apart.
            cantDestroySonicBoomCounter--;

            if (cantDestroySonicBoomCounter == 30) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }
            if (cantDestroySonicBoomCounter == 15) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }
            if (cantDestroySonicBoomCounter == 0) 
            {

                Instantiate(cantDestroySonicBoom, transform.position,Quaternion.identity);


            }

            if (cantDestroySonicBoomCounter == 130) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);



            }
            if (cantDestroySonicBoomCounter == 115) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }
            if (cantDestroySonicBoomCounter == 100) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }

            if (cantDestroySonicBoomCounter == 230) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);



            }
            if (cantDestroySonicBoomCounter == 215) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }
            if (cantDestroySonicBoomCounter == 200) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }

            if (cantDestroySonicBoomCounter == 330) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);



            }
            if (cantDestroySonicBoomCounter == 315) 
            {

                Instantiate(cantDestroySonicBoom, transform.position, Quaternion.identity);


            }


            // Two full countdowns, as changeState goes from 2 to 0, end the first stage: 1000
            // steps of firing, then 200 steps of the third stage, after which the cycle repeats.
            if (cantDestroySonicBoomCounter <= 0) 
            {

            changeState--;

             cantDestroySonicBoomCounter = 500;

                if (changeState <= 0) 
                {

                    firstStage = false;

                    thirdStage = true;

                    changeState = 2;
                    

                }

                
            }
            


            
            
        }




        
        if (thirdStage) 
        {


            changeStageCounterFirst--;

                if (changeStageCounterFirst <= 0) 
                {

                    firstStage = true;

                     thirdStage = false;

                     changeStageCounterFirst = 200;

                }


            

            



            
            
        }




        // The shield counts as present while any object named WPurpleBatShield(Clone) exists; that
        // name lookup runs every step.
        if (GameObject.Find("WPurpleBatShield(Clone)"))
        {

            shieldIsThere = true;

        }
        else  if (!GameObject.Find("WPurpleBatShield(Clone)"))
        {

            shieldIsThere = false;

        }

        

        if (!shieldIsThere) 
        {

            shieldCounter--;

            // With no shield the counter runs down from 450, so a lost shield is replaced 450
            // steps later, 9 seconds at a 0.02 s step; the counter keeps its value while a shield
            // exists.
            if (shieldCounter <= 0)
            {

                Instantiate(shieldImage, transform.position, Quaternion.identity );


                shieldCounter = 450;

            }


        }




        // A hit from a trigger swaps in the flash material for three steps, then restores
        // spriteMaterial and resets the counter for the next hit.
        if (hit) 
        {

            mySR.material = material;

            if (gotHit > 0) 
            {

                gotHit--;

            }

            if (gotHit <= 0) 
            {

                mySR.material = spriteMaterial;

                gotHit = 3;

                hit = false;
            }

        }
        }
       
       
    }

    void OnTriggerEnter2D(Collider2D target)
    {

        // Falling objects are removed on contact at any stage, even before the intro or behind a
        // shield.
        if (target.gameObject.tag == "FallingFB") 
        {

            Destroy(target.gameObject);


        }
        // Damage per tag is Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10
        // and TornadoBlast 25; a health of 30 survives one TornadoBlast with 5 left.
        if (target.gameObject.tag == "Lazer" && intro == true && !shieldIsThere) 
        {

            health -= 3;
            hit = true;

        }
         if (target.gameObject.tag == "PowerLazer" && intro == true && !shieldIsThere) 
        {

            health -= 4;
            hit = true;

        }
         if (target.gameObject.tag == "RegSonicBoom" && intro == true && !shieldIsThere) 
        {

            health -= 5;
            hit = true;

        }
         if (target.gameObject.tag == "PowerSonicBoom" && intro == true && !shieldIsThere) 
        {

            health -= 6;
            hit = true;

        }
        if (target.gameObject.tag == "PowerBlast" && intro == true && !shieldIsThere) 
        {

            health -= 10;
            hit = true;

        }
        if (target.gameObject.tag == "TornadoBlast" && intro == true && !shieldIsThere) 
        {

            health -= 25;
            hit = true;

        }

        

    }

    void OnTriggerStay2D(Collider2D target) 
    {


    }

    void OnTriggerExit2D(Collider2D target) 
    {


    } 

    
}
