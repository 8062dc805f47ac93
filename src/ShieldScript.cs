/*
 * Runs a breakable shield that follows whichever host is present, one of the objects named
 * BaldWizGlow, GreenBat or DeathBat, and takes projectile damage only after intro has been
 * cleared. Start caches the rigidbodies of the hosts that exist, and FixedUpdate then copies the
 * host's motion, following DeathBat's stage flags. OnTriggerEnter2D lowers health and sets hit,
 * which FixedUpdate turns into a two-step white flash. At zero health the shield spawns lightSpark
 * and is destroyed.
 */
using UnityEngine;

public class ShieldScript : MonoBehaviour {
    private Color origColor;
    public Material material;
    public Material spriteMaterial;
    public float health;
    public bool intro = true;

    Rigidbody2D bossRB;
    Rigidbody2D greenBatRB;
    Rigidbody2D purpleBat;

    Rigidbody2D shieldRB;
    Transform shieldT;
    SpriteRenderer shieldSR;
    MyController playerScript;
  
    int gotHit = 2;
    bool hit;

    public GameObject lightSpark;

    // Use this for initialization
    void Start () {
        shieldRB = GetComponent<Rigidbody2D>();
        shieldT = GetComponent<Transform>();
        shieldSR = GetComponent<SpriteRenderer>();
        origColor = shieldSR.color;

        if (GameObject.Find("BaldWizGlow"))
        {
            // Only hosts found at Start are cached; a host that appears later leaves its field
            // null.
            bossRB = GameObject.Find("BaldWizGlow").GetComponent<Rigidbody2D>();
        }

        if (GameObject.Find("GreenBat"))
        {
            greenBatRB = GameObject.Find("GreenBat").GetComponent<Rigidbody2D>();
        }

        if (GameObject.Find("BaldWizGlow"))
        {
            playerScript = GameObject.Find("BaldWizGlow").GetComponent<MyController>();
        }

        if (GameObject.Find("DeathBat"))
        {
            purpleBat = GameObject.Find("DeathBat").GetComponent<Rigidbody2D>();
        }

    }
	
	void FixedUpdate () {
        if (GameObject.Find("BaldWizGlow"))
        {
            // Seeing a host clears intro, and that is what lets OnTriggerEnter2D begin applying
            // damage.
            intro = false;
            shieldRB.velocity = bossRB.velocity;
        }

        if (GameObject.Find("GreenBat"))
        {
            intro = false;
            // For GreenBat, the shield snaps to the bat's position and copies its velocity and
            // sprite flip every step.
            shieldRB.velocity = new Vector2(GameObject.Find("GreenBat").GetComponent<Rigidbody2D>().velocity.x, GameObject.Find("GreenBat").GetComponent<Rigidbody2D>().velocity.y);
            shieldT.position = GameObject.Find("GreenBat").GetComponent<Transform>().position;
            shieldSR.flipX = GameObject.Find("GreenBat").GetComponent<SpriteRenderer>().flipX;
        }

        if (GameObject.Find("DeathBat"))
        {
            PurpleBatController stage = GameObject.Find("DeathBat").GetComponent<PurpleBatController>();
            if (stage.thirdStage == true && GameObject.Find("BlueHeadPlayer"))
            {
                // In DeathBat's third stage, the shield drifts 5% of the remaining way toward the
                // player each step.
                transform.position = Vector2.Lerp(transform.position, GameObject.Find("BlueHeadPlayer").transform.position, 0.05f);
            }

            // Only firstStage clears intro for DeathBat and ties the shield to the bat's position,
            // velocity and flip.
            if (stage.firstStage == true)
            {
                intro = false;
                shieldRB.velocity = new Vector2(GameObject.Find("DeathBat").GetComponent<Rigidbody2D>().velocity.x, GameObject.Find("DeathBat").GetComponent<Rigidbody2D>().velocity.y);
                shieldT.position = GameObject.Find("DeathBat").GetComponent<Transform>().position;
                shieldSR.flipX = GameObject.Find("DeathBat").GetComponent<SpriteRenderer>().flipX;
            }
        }

       



        if (health <= 0)
        {
            // The shield turns white in the step it dies, and Destroy is deferred, so the flash
            // code below still runs this step.
            shieldSR.color = Color.white;
            shieldSR.material = material;
            Instantiate(lightSpark, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (hit)
        {
            shieldSR.color = Color.white;
            shieldSR.material = material;
            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                shieldSR.color = origColor;
                shieldSR.material = spriteMaterial;
                // gotHit is reset here rather than on a hit, so a hit during an active flash does
                // not extend it; each flash lasts two steps.
                gotHit = 2;
                hit = false;

            }
        }
       
	}

    void OnTriggerEnter2D(Collider2D target)
    {
        // Damage per tag is 3, 4, 5, 6, 10 and 25 in the order below, and it is ignored while
        // intro is true.
        if(target.gameObject.tag == "Lazer"){

            if(!intro){
                health = health - 3;
                hit = true;
            }
			
		}
		if(target.gameObject.tag == "PowerLazer"){
            if (!intro)
            {
               health = health - 4;
               hit = true;
			}
			
		}
		if(target.gameObject.tag == "RegSonicBoom"){
            if (!intro)
            {
                health = health - 5;
                hit = true;
			}
			
		}
		if(target.gameObject.tag == "PowerSonicBoom"){
            if (!intro)
            {
                health = health - 6;
                hit = true;
			}
			
		}
		if(target.gameObject.tag == "PowerBlast"){
            if (!intro)
            {
                health = health - 10;
                hit = true;
			}
			
		}
		if(target.gameObject.tag == "TornadoBlast"){
            if (!intro)
            {
               health = health - 25;
               hit = true;
			}
			
		}
    }
}
