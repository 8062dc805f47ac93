/*
 * Drives a ram blast projectile: its launch direction and lifetime are chosen from its
 * instantiated name. When struck by a tagged projectile, it loses health and flashes a white hit
 * material for two physics steps.
 */
using UnityEngine;

public class RamGlow : MonoBehaviour {
    private Color myColor;
    private Color myOriginalC;
    private Rigidbody2D myRB;
    private SpriteRenderer mySR;
    public int health;
    public int moveSpeed;
    public bool hit;
    public Material material;
    public Material spriteMaterial;
    private int gotHit = 2;

    // Use this for initialization
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        // The sprite's starting color is stored so it can be put back after the white flash.
        myColor = GetComponent<SpriteRenderer>().color;
        myOriginalC = myColor;
       
        // Instantiate appends "(Clone)" to an object's name, so these checks only match spawned
        // copies. Any other name keeps whatever velocity the body already has and is not
        // auto-destroyed.
        if (gameObject.name == "RamMiddleBlast(Clone)")
        {
            // The middle blast travels level and lasts 4 seconds. The up and down variants below
            // add a vertical speed of 5 upward or downward and last 2 seconds.
            myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);
            Destroy(gameObject, 4);
        }
        if(gameObject.name == "RamUpBlast(Clone)")
        {
            myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 5);
            Destroy(gameObject, 2);
        }
        if(gameObject.name == "RamDownBlast(Clone)")
        {
            myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, -5);
            Destroy(gameObject, 2);
        }
    }
	
	void FixedUpdate ()
    {
		// While hit is true, the hit material and white color are applied. After 2 steps the
		// original material and color come back and the counter is re-armed.
		if(hit == true)
        {
            mySR.material = material;
            mySR.color = Color.white;

            if (gotHit > 0)
            {
                gotHit -= 1;
            }

            if (gotHit <= 0)
            {
                mySR.material = spriteMaterial;
                mySR.color = myOriginalC;
                gotHit = 2;
                hit = false;
            }
        }
    }

    /// <summary>
    /// The damage per tag matches RAMBoss: 3, 4, 5, 6, 10 and 25.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
       if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
            hit = true;
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
            hit = true;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
            hit = true;
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
            hit = true;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
            hit = true;
        }
        if(target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;
        }
    }
}
