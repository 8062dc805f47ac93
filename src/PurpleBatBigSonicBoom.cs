/*
 * Drives a boss sonic boom that travels horizontally for up to four seconds. Start picks its
 * direction once. It first uses the GreenBat's position against the screen corners when that
 * object exists, then the player's position, which wins whenever it differs from the boom's own x.
 * The same choice sets flipX on the first four sprite renderers, and FixedUpdate sets the velocity
 * from goLeft on every step.
 */
using UnityEngine;

public class PurpleBatBigSonicBoom : MonoBehaviour
{

    Rigidbody2D boomRB;
    SpriteRenderer boomSR;


    public float moveSpeedRight;
    public float moveSpeedLeft;


    GreenBatTele bossScript;
    MyController playerScript;
    Transform bossT;

        int health = 2;

    int timeToBreak;
    int timeUp;

    Transform leftCorner;
    Transform rightCorner;

    public bool goLeft;
      




    SpriteRenderer[] sonicBoomSR;
    // Start is called before the first frame update
    void Start()
    {
        boomRB = GetComponent<Rigidbody2D>();
        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
        if (GameObject.Find("GreenBat"))
        {
            bossScript = GameObject.Find("GreenBat").GetComponent<GreenBatTele>();
            bossT = GameObject.Find("GreenBat").GetComponent<Transform>();
        }
        leftCorner = GameObject.Find("LeftCorner").GetComponent<Transform>();
        rightCorner = GameObject.Find("RightCorner").GetComponent<Transform>();

        // GetComponentsInChildren includes this object's own renderer first, and the code below
        // indexes 0 to 3, so the boom needs at least four renderers across itself and its
        // children.
        sonicBoomSR = GetComponentsInChildren<SpriteRenderer>();
        boomSR = GetComponent<SpriteRenderer>();
        if (GameObject.Find("GreenBat")) 
        {

        // At or past the left corner the boom is set to travel toward +x; the right branch needs
        // an exact match of the corner's x, so any other position leaves goLeft as it was.
        if (bossT.position.x <= leftCorner.position.x) {

                                                    sonicBoomSR[0].flipX = true;
                                                    sonicBoomSR[1].flipX = true;
                                                    sonicBoomSR[2].flipX = true;
                                                    sonicBoomSR[3].flipX = true;
                                                    goLeft = true;}        
        else if (bossT.position.x == rightCorner.position.x) 
        {



                                                    sonicBoomSR[0].flipX = false;
                                                    sonicBoomSR[1].flipX = false;
                                                    sonicBoomSR[2].flipX = false;
                                                    sonicBoomSR[3].flipX = false;

                                                    goLeft = false;
        }
        }

        // Overrides the bat-based choice: a player to the right sets goLeft and +x travel, a
        // player to the left clears it, and an equal x leaves the earlier result.
        if (GameObject.Find("BlueHeadPlayer").transform.position.x > this.transform.position.x) {

                                                    sonicBoomSR[0].flipX = true;
                                                    sonicBoomSR[1].flipX = true;
                                                    sonicBoomSR[2].flipX = true;
                                                    sonicBoomSR[3].flipX = true;
                                                    goLeft = true;}        
        else if (GameObject.Find("BlueHeadPlayer").transform.position.x < this.transform.position.x) 
        {



                                                    sonicBoomSR[0].flipX = false;
                                                    sonicBoomSR[1].flipX = false;
                                                    sonicBoomSR[2].flipX = false;
                                                    sonicBoomSR[3].flipX = false;

                                                    goLeft = false;
        }
       
        
         

        // Integer Random.Range excludes 4, so one of four values, 103, 107, 110 or 113, is stored
        // in timeUp.
        timeToBreak = Random.Range(0,4);
        switch (timeToBreak) 
        {

            case 0 : timeUp = 113;
            break;
            case 1 : timeUp = 103;
            break;
            case 2 : timeUp = 107;
            break;
            case 3 : timeUp = 110;
            break;

        }
        

    }            

    void FixedUpdate() {


            if (goLeft == true) 
            {

        // Inside FixedUpdate deltaTime equals the fixed step, so a moveSpeedRight of 300 at 0.02 s
        // gives 6 units per second; goLeft true moves toward +x and false toward -x.
        boomRB.velocity = new Vector2(moveSpeedRight * Time.deltaTime, 0);

        }
        else if (goLeft == false) 
        {

        boomRB.velocity = new Vector2(-moveSpeedRight * Time.deltaTime, 0);

        }

            
        

        Destroy(this.gameObject, 4f);
        
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "PowerSonicBoom") 
        {

        }

        if (target.gameObject.tag == "Lazer") 
        {

        }

        if (target.gameObject.tag == "PowerLazer") 
        {

        }
         
    }

    
}
