/*
 * Drives a homing enemy that drifts toward the player each physics step, turns to face the player,
 * flashes white when struck and, at zero health, may drop a power pickup, adds score, leaves blood
 * and destroys itself. OnTriggerEnter2D lowers health by a per-projectile amount and raises the
 * hit flag, and FixedUpdate acts on that state on the next step. Start must run first, since it
 * caches the sprite renderer, the player transform and the GMLevelSix manager that FixedUpdate
 * uses.
 */
using UnityEngine;

public class SandSpawnersBoss : MonoBehaviour {
    private Color origColor;
    public Material material;
    public Material spriteMaterial;
    /// <summary>
    /// Physics steps left in the white hit flash; set back to 5 on every hit.
    /// </summary>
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

    // Use this for initialization
    void Start () {
        mySR = GetComponent<SpriteRenderer>();
		origColor = mySR.color;
        facingLeft = true;
        myRB = gameObject;
        player = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();
        gameManager = GameObject.Find("GameManager").GetComponent<GMLevelSix>();
        
    }
	
	void FixedUpdate () {
		if(health <= 0){
            // Unity's integer Random.Range excludes its maximum, so i is 0 here, the else branch
            // runs, and j falls in 0 to 99. Values 0-45 (46 in 100) drop powerThingBig, 46-90 drop
            // powerThingSmall, and 91-99 drop nothing.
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
            }
            AddScore();
            Instantiate(blood, transform.position, Quaternion.identity);
		    // Destroy takes effect at the end of the frame, so the rest of this step still runs;
		    // disabling the component stops any further FixedUpdate calls.
		    Destroy(gameObject);	
		    enabled = false;
		}

        // Once the object named SandBoss is at 1000 health or less, this enemy is forced to 1.5
        // scale, with x positive when facing left and negative otherwise.
        if(GameObject.Find("SandBoss").GetComponent<SandFinalBoss>().health <= 1000){
            gameObject.transform.localScale = new Vector2(facingLeft ? 1.5f : -1.5f,1.5f);
        }
        

        // Velocity is zeroed so physics does not add to the manual move. Lerp by 0.02 covers 2% of
        // the remaining gap per step, so a player 10 units away pulls it 0.2 units.
        myRB.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        myRB.GetComponent<Transform>().position = Vector2.Lerp(transform.position, player.position, 0.02f);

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
            // Counts 5 down to 0 over five steps while white, then restores the original color and
            // material.
            if (gotHit > 0)
            {
                gotHit--;
            }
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

    /// <summary>
    /// Forwards to the GMLevelSix manager cached in Start.
    /// </summary>
    public void AddScore()
    {
        gameManager.GmAddScore();
    }

    public void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }

    void OnTriggerEnter2D(Collider2D target)
    {
		// Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
		// TornadoBlast 25. With 30 health, ten Lazer hits or two TornadoBlasts bring it to zero.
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
