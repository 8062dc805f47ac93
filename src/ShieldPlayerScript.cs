/*
 * Keeps a shield attached to the player object named BlueHeadPlayer by copying its position and
 * velocity every physics step. While an object named LevelFourFirstObject exists, the shield also
 * copies pointDirection's rotation and does not flip. Otherwise it flips to match horizontal
 * movement when the player's MyController allows turning. The shield bursts into two spark effects
 * and is destroyed when electaCounter reaches 2 or when it touches one of the listed hostile tags.
 */
using UnityEngine;

public class ShieldPlayerScript : MonoBehaviour {
    public float health;
    public bool intro = true;

    Rigidbody2D bossRB;
    Rigidbody2D greenBatRB;

    Rigidbody2D shieldRB;
    Transform shieldT;
    SpriteRenderer shieldSR;
    MyController playerScript;
    public Transform pointDirection;
    public GameObject levelFourObject;

    public bool facingLeft;

    public GameObject shockWave;
    public Transform shockWaveSpot;

    public GameObject shieldSparksTwo;
    public GameObject shieldSparksOne;

    public int electaCounter;

    // Use this for initialization
    void Start () {
        electaCounter = 0;

        shieldRB = GetComponent<Rigidbody2D>();
        shieldT = GetComponent<Transform>();
        shieldSR = GetComponent<SpriteRenderer>();

        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
    }
	
	void FixedUpdate () {
        // electaCounter is public and is not raised in this class; at 2 or more the shield bursts.
        // Destroy is deferred, so the rest of this step still runs.
        if(electaCounter>=2)
        {
            Instantiate(shieldSparksOne, shieldT.position, Quaternion.identity);
            Instantiate(shieldSparksTwo, shieldT.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (GameObject.Find("BlueHeadPlayer"))
        {
            if (GameObject.Find("LevelFourFirstObject"))
            {
                shieldT.position = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>().position;
                shieldRB.velocity = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().velocity;
                shieldT.rotation = pointDirection.rotation;
            }
            else if(!GameObject.Find("LevelFourFirstObject"))
            {
                shieldT.position = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>().position;
                shieldRB.velocity = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().velocity;  
            }
        }

        // A 0.2 dead zone on either side keeps small velocity jitter from flipping the sprite. An
        // x velocity of -0.1 leaves it as it is, while -0.3 turns it left.
        if (!GameObject.Find("LevelFourFirstObject") && playerScript.canTurn == true)
        {
            if (shieldRB.velocity.x < -0.2f && !facingLeft)
            {
                Flip();
            }
            else if (shieldRB.velocity.x > 0.2f && facingLeft)
            {
                Flip();
            }
        }

    }

    /// <summary>
    /// Toggles facingLeft and negates the x scale, so the flag and the scale sign stay in step.
    /// </summary>
    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void OnTriggerEnter2D(Collider2D target)
    {
           if(target.gameObject.tag == "Enemy" || target.gameObject.tag == "BossSonicBoom" || target.gameObject.tag == "FallingFB" || target.gameObject.tag == "PurpleMini" || target.gameObject.tag == "FireNotMoving" || target.gameObject.tag == "BlueBoss" || target.gameObject.tag == "PurpleBoss" || target.gameObject.tag == "GreenBoss")
       {
            // health is never lowered in this class, so any listed contact breaks the shield as
            // long as health is at least 1.
            if (health >= 1)
            {
                Instantiate(shieldSparksOne, shieldT.position, Quaternion.identity);
                Instantiate(shieldSparksTwo, shieldT.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }
}
