/*
 * Drives a spawned enemy that rises from below behind a WARNING marker, then tracks the player
 * once it reaches their height. It turns to face the player and flashes a damage material when
 * struck. On death it may drop a power item, reports score through the GMLevelSix manager, leaves
 * blood and removes itself.
 */
using UnityEngine;

public class SandSpawners : MonoBehaviour {
    private Color origColor;

    public float disFromMe;
    public GameObject WARNING;

    public Material material;
    public Material spriteMaterial;

	bool facingLeft;

	bool hit;
    SpriteRenderer mySR;
    public int health;

    GMLevelSix gameManager;
    public GameObject blood;

    GameObject myRB;

	Transform player;

	bool followPlayer;

	public GameObject powerThingBig;
	public GameObject powerThingSmall;
	public GameObject powerForPlayer;

	int gotHit = 5;

	// Use this for initialization
	void Start () {
        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
		facingLeft = true;

		// myRB holds this GameObject itself, and its Rigidbody2D is fetched through it each time.
		myRB = this.gameObject;
		player = GameObject.Find ("BlueHeadPlayer").GetComponent <Transform> ();

        gameManager = GameObject.Find("GameManager").GetComponent<GMLevelSix>();

        myRB.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 3);

        Instantiate(WARNING, new Vector2(this.transform.position.x, this.transform.position.y + disFromMe), Quaternion.identity);

	}

	void FixedUpdate()
	{
		if (health <= 0) {
			
			int randomNumChance = Random.Range (0, 1);
			// randomNum runs from 0 to 99. A roll of 0–45 drops powerThingBig, 46–90 drops
			// powerThingSmall, 99 drops powerForPlayer, and 91–98 drops nothing. For example, 60
			// gives the small item.
			int randomNum = Random.Range (0, 100);
			if (randomNumChance == 0) {
				if (randomNum >= 0 && randomNum <= 45) {
					Instantiate (powerThingBig, transform.position, Quaternion.Euler (0, 0, 0));
				} 

				if (randomNum >= 46 && randomNum <= 90) {
					Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0, 0, 0));
				}

				if (randomNum >= 99 && randomNum <= 100) {
					Instantiate (powerForPlayer, transform.position, Quaternion.Euler (0, 0, 0));
				}
			}

			AddScore ();
			Instantiate(blood, transform.position, Quaternion.identity);
			Destroy(gameObject);
			// Disabling stops later FixedUpdate calls before the deferred Destroy completes, so
			// score and drops happen once. The rest of this step still runs.
			enabled = false;
			
		}
		//stop rising/ start following player
		if (myRB.transform.position.y >= player.position.y) {
			// followPlayer is never cleared. After the enemy first reaches the player's height, it
			// keeps following even if the player moves above it.
			followPlayer = true;
		} 

		//when rb reaches players height start following their height
		if (followPlayer) {
			myRB.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			// Each step closes 2% of the remaining distance, so 10 units away becomes 9.8.
			myRB.GetComponent<Transform> ().position = Vector2.Lerp (transform.position, player.position, 0.02f);
 		}

		//follow player and flip based on whichever position
		if (player.transform.position.x > transform.position.x) {
			if (facingLeft) {
				Flip ();
			}
		}

		if (player.transform.position.x < transform.position.x) {
			if (!facingLeft) {
				Flip ();
			}
		}
		if (hit)
		{
			//damage shader
			mySR.color = Color.white;
			mySR.material = material;
			if (gotHit > 0)
			{
				gotHit--;
			}
			if (gotHit <= 0)
			{
				// Restoring origColor captured in Start undoes the white tint. Each hit resets
				// gotHit to 5, so the flash lasts five steps.
				mySR.color = origColor;
				mySR.material = spriteMaterial;
				hit = false;
			}
		}
    }

    private void Flip()
	{
		facingLeft = !facingLeft;
		Vector3 tempScale = transform.localScale;
		tempScale.x = tempScale.x * -1;

		transform.localScale = tempScale;
	}

    public void AddScore()
    {
        gameManager.GmAddScore();
    }

    /// <summary>
    /// Forwards to the game manager's AddBloodPoints.
    /// </summary>
    public void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
            hit = true;
            gotHit = 5;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;
            gotHit = 5;
        }
    }
}
