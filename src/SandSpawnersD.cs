/*
 * Drives an enemy that falls straight down and then homes in on the player once it reaches the
 * player's height. Start sets a downward velocity of 3 and places a WARNING object disFromMe below
 * the spawn point. FixedUpdate handles the death drop, the latched follow mode, facing and the
 * white hit flash, while OnTriggerEnter2D subtracts damage per projectile tag and restarts the
 * flash. Start must run before FixedUpdate because it caches the renderer, the player and the
 * GMLevelSix manager.
 */
using UnityEngine;

public class SandSpawnersD : MonoBehaviour {
    private Color origColor;
    public float disFromMe;
    public GameObject WARNING;
    public Material material;
    public Material spriteMaterial;
    int gotHit = 5;
    bool hit;
    SpriteRenderer mySR;
    public int health;

    GMLevelSix gameManager;
    public GameObject blood;

    GameObject myRB;
    private Transform player;
    private bool facingLeft;
    private bool followPlayer;

    public GameObject powerThingBig;
	  public GameObject powerThingSmall;
    public GameObject powerForPlayer;

    // Use this for initialization
    void Start () {
        mySR = GetComponent<SpriteRenderer>();
		origColor = mySR.color;
        facingLeft = true;
        myRB = gameObject;
        player = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
        gameManager = GameObject.Find("GameManager").GetComponent<GMLevelSix>();
        myRB.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3f);
        // The warning marks the spot below the spawn point; a larger disFromMe puts it further
        // down.
        Instantiate(WARNING, new Vector2(transform.position.x, transform.position.y - disFromMe),Quaternion.identity);
    }
	
	void FixedUpdate () {
		if(health <= 0){
            // i is 0, since the integer maximum is exclusive, and j is 0 to 99. Values 0-45 drop
            // powerThingBig and 46-90 drop powerThingSmall, while the 99-100 test matches only 99,
            // a 1-in-100 powerForPlayer drop.
            int i = Random.Range(0, 1);
                   int j = Random.Range(0, 100);
      
            if (i != 0){
            }
            else
            {
                if (j >= 0 && j <= 45)
                {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (j >= 46 && j <= 90)
                {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (j >= 99 && j <= 100)
                {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                }
            }
            AddScore();
            Instantiate(blood, transform.position, Quaternion.identity);
		        // Destroy is deferred to the end of the frame, so this step finishes first;
		        // disabling stops later steps.
		        Destroy(gameObject);	
		        enabled = false;
		}

        // followPlayer latches true once this enemy is level with or below the player and is never
        // cleared, so it keeps homing even if the player later moves below it.
        if (transform.position.y <= player.position.y)
        {
            followPlayer = true;
        }
        if (followPlayer)
        {
            // Homing replaces the falling velocity, and each step moves 2% of the remaining
            // distance toward the player.
            myRB.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            myRB.GetComponent<Transform>().position = Vector2.Lerp(transform.position, player.position, 0.02f);
        }




        // Flips only when the player is on the side the sprite is not facing, so the scale sign
        // changes once per crossing.
        if (player.transform.position.x > transform.position.x && facingLeft == true)
         {
            Flip();
         }
        if (player.transform.position.x < transform.position.x && facingLeft == false)
        {
            Flip();
        }

        if (hit)
        {
            mySR.color = Color.white;
            mySR.material = material;
            if (gotHit > 0)
            {
                gotHit--;
            }
            // After five flash steps, the original color and material come back.
            if (gotHit <= 0)
            {
                mySR.color = origColor;
                mySR.material = spriteMaterial;
                hit = false;

            }
        }
    }
  
    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    public void AddScore()
    {
        gameManager.GmAddScore();
    }

    void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }

    void OnTriggerEnter2D(Collider2D target)
    {
		// Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
		// TornadoBlast 25. Each hit also restarts the 5-step flash.
		if(target.gameObject.tag == "Lazer"){
			health = health - 3;
			hit = true;
            gotHit = 5;
		}
		if(target.gameObject.tag == "PowerLazer"){
			health = health - 4;
			hit = true;
            gotHit = 5;
		}
		if(target.gameObject.tag == "RegSonicBoom"){
			health = health - 5;
			hit = true;
            gotHit = 5;
		}
		if(target.gameObject.tag == "PowerSonicBoom"){
			health = health - 6;
			hit = true;
            gotHit = 5;
		}
		if(target.gameObject.tag == "PowerBlast"){
			health = health - 10;
			hit = true;
            gotHit = 5;
		}
		if(target.gameObject.tag == "TornadoBlast"){
			health = health - 25;
			hit = true;
            gotHit = 5;
		}
	}
}
