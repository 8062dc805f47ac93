/*
 * Runs two kinds of bat, chosen by the object's name: an instantiated SkullyFireBat(Clone) that
 * flashes when hit and dies with a random drop, and a SkullyFireBatRED that pulses in size when
 * hit and bursts into a blue spark at zero health. Start launches either kind horizontally at
 * moveSpeed. OnTriggerEnter2D lowers health by projectile tag and sets hit or hitShield, and
 * FixedUpdate acts on those flags on later steps. An object with any other name takes no damage
 * and runs none of the health logic.
 */
using UnityEngine;

public class SkullyFireBats : MonoBehaviour {
    public int health;

    public GameObject hitSparkBlue;
    public GameObject blood;
    public GameObject fireBat;
    public GameObject powerForPlayer;
    public GameObject powerThingBig;
	public GameObject powerThingSmall;

    SpriteRenderer mySR;

    public Material spriteMaterial;
    public Material material;
    Rigidbody2D myRB;
    public int moveSpeed;

    public GameObject explosion;
    public int explosionTimer;
    public int explosionTime;
    public bool hitShield;

    public int growTimer;
    public int pusleTime;
    bool hit;
    int gotHit = 3;
	// Use this for initialization
	void Start () {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myRB.velocity = new Vector2(moveSpeed, 0);
	}
	
	void FixedUpdate () {
        // explosionTimer counts down to zero and stops there; nothing else in this class reads it.
        if(explosionTimer >0)
        {
            explosionTimer--;
        }

        if (gameObject.name == "SkullyFireBat(Clone)")
        {
            if (health <= 0)
            {
                // i is 0 because the integer maximum is exclusive, and j is 0 to 99. Values 0-45
                // drop powerThingBig, 46-90 drop powerThingSmall, and only 99 drops
                // powerForPlayer.
                int i = Random.Range(0, 1);
                int j = Random.Range(0, 100);

                if (i != 0)
                {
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
                AddBloodToMeter();
                Instantiate(blood, transform.position, Quaternion.identity);
                Destroy(gameObject);
                enabled = false;
            }

            if (hit)
            {
                mySR.color = Color.white;
                mySR.material = material;
                if (gotHit > 0)
                {
                    gotHit--;
                }
                if (gotHit <= 0)
                {
                    // The flash ends on red rather than the sprite's starting color. gotHit goes
                    // back to 3, so the next hit gets a full 3-step flash.
                    mySR.color = Color.red;
                    mySR.material = spriteMaterial;
                    hit = false;
                    gotHit = 3;
                }
            }

        }
        if(gameObject.name == "SkullyFireBatRED")
        {
           if (health <= 0)
            {
                Instantiate(hitSparkBlue, transform.position, Quaternion.identity);
                Destroy(gameObject);
                enabled = false;
            }
            if (hitShield)
            {
                // A pulse lasts pusleTime steps. While growTimer is above 10 the scale moves
                // toward 1.5, and for the last steps it moves toward 1. With pusleTime 20 it grows
                // for 9 steps and shrinks for 11, counting the step that reaches 0. MoveTowards
                // caps each step at 0.5 along the vector, so going from 1 to 1.5 on both axes,
                // about 0.71 apart, takes two steps.
                if (growTimer > 0)
                {
                    growTimer--;
                }

                if (growTimer > 10)
                {
                    transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(1.5f, 1.5f), 0.5f);
                }

                if (growTimer <= 10)
                {
                    transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(1f, 1f), 0.5f);
                }

                if (growTimer <= 0)
                {
                    hitShield = false;
                    // Resets the count so that the next hit starts a full pulse.
                    growTimer = pusleTime;
                }
            }
        }
	}

    void AddBloodToMeter()
    {
        // Despite the method's name, this calls GmAddScore on the GMTHIRTEEN manager found by
        // name.
        GameObject.Find("GameManager").GetComponent<GMTHIRTEEN>().GmAddScore();
    }

    void OnTriggerEnter2D(Collider2D target)
    {
		// Damage per tag is 3, 4, 5, 6, 10 and 25 in the order below. The RED bat pulses, and a
		// hit in mid-pulse restarts the count from pusleTime, while the clone flashes.
		if(target.gameObject.tag == "Lazer"){
            if(gameObject.name == "SkullyFireBatRED")
            {
                health = health - 3;

                hitShield = true;
                growTimer = pusleTime;
            }
            // A Unity object reference converts to false when unassigned or destroyed, so clones
            // take damage only while the fireBat field is empty.
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 3;
                hit = true;
                growTimer = pusleTime;
            }

		}
		if(target.gameObject.tag == "PowerLazer"){
            if (gameObject.name == "SkullyFireBatRED")
            {
                health = health - 4;
                hitShield = true;
                growTimer = pusleTime;
            }
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 4;
                hit = true;
                growTimer = pusleTime;
            }
		}
		if(target.gameObject.tag == "RegSonicBoom"){
            if (gameObject.name == "SkullyFireBatRED")
            {
                health = health - 5;
                hitShield = true;
                growTimer = pusleTime;
            }
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 5;
                hit = true;
                growTimer = pusleTime;
            }

        }
		if(target.gameObject.tag == "PowerSonicBoom"){
            if (gameObject.name == "SkullyFireBatRED")
            {
                health = health - 6;
                hitShield = true;
                growTimer = pusleTime;
            }
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 6;
                hit = true;
                growTimer = pusleTime;
            }
		}
		if(target.gameObject.tag == "PowerBlast"){
            if (gameObject.name == "SkullyFireBatRED")
            {
                health = health - 10;
                hitShield = true;
                growTimer = pusleTime;
            }
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 10;
                hit = true;
                growTimer = pusleTime;
            }
		}
		if(target.gameObject.tag == "TornadoBlast"){
            if (gameObject.name == "SkullyFireBatRED")
            {
                health = health - 25;
                hitShield = true;
                growTimer = pusleTime;
            }
            if (!fireBat && gameObject.name == "SkullyFireBat(Clone)")
            {
                health = health - 25;
                hit = true;
                growTimer = pusleTime;
            }
		}
    }
}
