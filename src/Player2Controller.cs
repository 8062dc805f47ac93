/*
 * Controls a second player ship that first glides right on its own, then flies on the Horizontal2
 * and Vertical2 axes and fires lasers the way it faces. Update and FixedUpdate share two flags so
 * that a Fire11 press after the intro fires once, however many physics steps its frame runs. Enemy
 * contact costs one health and sets invincible until a repeating five-second call clears it; the
 * ship is destroyed at zero health.
 */
using UnityEngine;

public class Player2Controller : MonoBehaviour
{

    public float moveSpeed;
    Rigidbody2D myRB;

    public Transform laserSpot;//used to set spawn position of both lasers
    public GameObject redLaser;
    public GameObject redLaserLeft;

    public GameObject redHeadSpot;


    bool facingLeft;

    bool canShoot;
    bool orangeSource;

    bool greenSource;
    GameManagerLevelOne gameManager;
    public Transform endIntro;
    bool intro;
    SpriteRenderer newSprite;
    bool canTurn;//prevents turning while firing

    


    public bool invincible;// used to prevent multiple damage instances

    public int health;

    SpriteRenderer playerSprite;
    public GameObject hitSpark;

    // Fire11 went down in a frame with no physics step; the next step fires it.
    bool shoot;
    // A step has fired this frame's press, so further steps and Update in that frame leave it.
    bool shotThisFrame;



    

    void Start()
    {
        intro = true;
        
        myRB = GetComponent<Rigidbody2D>();
        canTurn = true;

        health = 5;

        gameManager = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();

        playerSprite = GetComponent<SpriteRenderer>();

        // Runs on a fixed schedule unrelated to when a hit lands, so the grace after a hit ranges
        // from almost nothing to 5 seconds; a hit at 9 s is cleared at 10 s.
        InvokeRepeating("Invulnerability", 5f,5f);
    }

    // Button-down holds for a whole rendered frame, which may run no physics step or several.
    void Update()
    {
        // If no physics step has consumed this frame's press yet, it is latched for the next step;
        // clearing shotThisFrame afterwards readies the pair for the next frame.
        shoot |= !shotThisFrame && Input.GetButtonDown("Fire11");
        shotThisFrame = false;
    }

    void FixedUpdate()
    {
        

    
        if (intro == true)
        {
            myRB.velocity = new Vector2(5,0);

            // The intro ends on the first step the ship reaches endIntro's x; until then input,
            // firing and turning are ignored.
            if (transform.position.x >= endIntro.position.x) 
            {

                intro = false;

            }

        }
        canShoot = true;
        orangeSource = true;

        if (intro == false)
        {
            //intro over

       
       
       
        
        float moveHorizontal2 = Input.GetAxis("Horizontal2");
        float moveVertical2 = Input.GetAxis("Vertical2");

       

       
    
        // The first step in a frame fires from the latch or a fresh press; later steps in that
        // frame see shotThisFrame set and skip it, as shoot is cleared at the end of each step.
        bool fireBullet2 = shoot || !shotThisFrame && Input.GetButtonDown("Fire11");
        shotThisFrame |= fireBullet2;
        

        myRB.velocity = new Vector2(moveHorizontal2 * moveSpeed, myRB.velocity.y);

        myRB.velocity = new Vector2(myRB.velocity.x, moveVertical2 * moveSpeed);
        


        if (gameManager.mySCore >= 20) 
        {

             // From a score of 20, holding Fire1 replaces the press result and spawns a laser on
             // every physics step while held.
             fireBullet2 = Input.GetButton("Fire1");
            

        }

       


    
       

        if (fireBullet2 == true  && facingLeft == true) 
        {

             
            Instantiate(redLaserLeft, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 0)));

            if (redLaserLeft) 
            {

                
            canTurn = false;

            }

        }
        else if (fireBullet2 == true  && facingLeft == false) 
        {


            Instantiate(redLaser, laserSpot.position, Quaternion.Euler(new Vector3(0, 0, 180)));

               if (redLaser) 
            {
                

               canTurn = false;

            }

        }

        else 
        {

            
            canTurn = true;

        }



        // canTurn was set earlier in this same step, so the ship cannot flip on any step where it
        // fires.
        if (moveHorizontal2 > 0 && (facingLeft == true) && canTurn)
        {

            


            Flip();

        }

        else if (moveHorizontal2 < 0 && (facingLeft == false) && canTurn)
        {

            


            Flip();
        }




        }

        // Cleared even during the intro, so a press made then is dropped rather than fired later.
        shoot = false;
         
    }

    void Flip() 
    {

        facingLeft = !facingLeft;

        Vector3 scaler = transform.localScale;

        scaler.x *= -1;

        transform.localScale = scaler;


    }

    
    void OnTriggerEnter2D(Collider2D target) 
    {

        if (target.gameObject.tag == "Enemy") 
        {

        if (intro == false)
        {

            if (invincible == false) 
            {

            health -= 1;

            Instantiate(hitSpark, transform.position, Quaternion.identity);

            invincible = true;

            // Only entering contact fades the sprite to alpha 0.2 and spawns a spark; Stay and
            // Exit take health silently.
            playerSprite.color = new Color(playerSprite.color.r, playerSprite.color.g, playerSprite.color.b, .2f);

            }

            if (health <= 0) 
            {

            Destroy(gameObject);

            }

        }

        
        
        }
    }


    void OnTriggerStay2D(Collider2D target) 
    {

        if (target.gameObject.tag == "Enemy") 
        {

        if (intro == false)
        {

            if (invincible == false) 
            {

            health -= 1;

            invincible = true;

            

            }

            if (health <= 0) 
            {

            Destroy(gameObject);

            }

        }

        
        
        }

    }
    void OnTriggerExit2D(Collider2D target) 
    {

        if (target.gameObject.tag == "Enemy") 
        {
        if (intro == false)
        {
            if (invincible == false) 
            {

            health -= 1;

            invincible = true;

            

            }

            if (health <= 0) 
            {

            Destroy(gameObject);

            }

        }

        }
    }

    void Invulnerability() 
    {

        if (invincible == true) 
        {

            // Keeps red but resets green, blue and alpha to 1, undoing the fade.
            playerSprite.color = new Color(playerSprite.color.r, 1, 1, 1);
             invincible = false;

        }

        

       

    }

}
