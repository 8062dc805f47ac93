/*
 * Runs a boss that stays hidden until the camera nears it and starts fighting once no object named
 * SandBossBigGuy exists. It then patrols vertically between top and bottom, firing greenBlast
 * every 50 steps and spawning cloneGuys every 215. At 1000 health or less it grows and speeds up.
 * At zero it plays a slowed cutscene, reveals redGem, then explodes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandFinalBoss : MonoBehaviour {

    public Material material;
    public Material spriteMaterial;
	public GameObject redGem;

	public GameObject explosionNew;
    public GameObject explosion;

    public int cutSceneTimer;
    public Slider healthBar;

	Rigidbody2D myRB;
	Animator myAnim;

	public GameObject greenBlast;
	public GameObject cloneGuys;

	public Transform cameraT;

	int startGoing;

	public Transform top;
	public Transform bottom;
	bool startMoving;

	int moveSpeed = 4;

	int shootTimer = 50;
	int shootTimerTwo = 215;

	int maxHealth;
	public int health;
    bool hit;

    int gotHit = 2;

    SpriteRenderer mySR;

    bool batDead;

    // Use this for initialization
    void Start () {
        healthBar.maxValue = health;
        myRB = GetComponent<Rigidbody2D> ();
        mySR = GetComponent<SpriteRenderer> ();
		myAnim = GetComponent<Animator> ();
		maxHealth = health;
	}
	
	void FixedUpdate () {
		// Reveals the sprite and animation once the camera is within 13 units to the left. For
		// example, a boss at x = 50 appears when the camera reaches 37.
		if (cameraT.position.x >= transform.position.x - 13) {
			myAnim.enabled = true;
			mySR.enabled = true;
		}
		if (!GameObject.Find ("SandBossBigGuy")) {
			// startGoing is never decremented, so setting it to 5 makes this upward kick fire only
			// once.
			if (startGoing <= 0) {
				startMoving = true;

				startGoing = 5;
			}

			if (shootTimer > 0) {
				shootTimer--;
			}
			if (shootTimer <= 0) {
				Instantiate (greenBlast, new Vector2 (transform.position.x - 0.5f, transform.position.y), Quaternion.identity);
				shootTimer = 50;
			}
			if (shootTimerTwo > 0) {
				shootTimerTwo--;
			}
			if (shootTimerTwo <= 0) {
				Instantiate (cloneGuys, transform.position, Quaternion.identity);
				shootTimerTwo = 215;
			}
		}
		if (startMoving) {
			myRB.velocity = new Vector2 (0, moveSpeed);

			startMoving = false;
		}


		// Reversing at the bounds with the current moveSpeed means the speed-up to 6 takes effect
		// at the next turn.
		if (transform.position.y >= top.position.y) {
			myRB.velocity = new Vector2 (0, -moveSpeed);
		}

		if (transform.position.y <= bottom.position.y) {
			myRB.velocity = new Vector2 (0, moveSpeed);
		}

		if (health <= 1000) {
			// Each step, the scale moves 5% of the remaining gap toward 3.
			myRB.transform.localScale = Vector2.Lerp (myRB.transform.localScale, new Vector2 (3, 3), 0.05f);

			moveSpeed = 6;
		}

        healthBar.value = health;

        if (health <= 0) {
            // For cutSceneTimer steps the game runs at 0.3 time scale and redGem follows the boss.
            // batDead makes SetActive happen only once.
            if (cutSceneTimer > 0) {
                cutSceneTimer--;
                Time.timeScale = 0.3f;
				redGem.transform.position = this.transform.position;

				if (!batDead) {
					redGem.SetActive (true);
					batDead = true;
				}
			}
			// After the cutscene these run every step until removal: explosions at random offsets,
			// the collider switched off so no more hits land, and Destroy scheduled 2 seconds
			// ahead.
			if (cutSceneTimer <= 0) {
				Instantiate (explosion, new Vector2 (transform.position.x + Random.Range (-1f, 1.5f), transform.position.y + Random.Range (-1.0f, 1f)), Quaternion.identity);
				Instantiate (explosionNew, new Vector2 (transform.position.x + Random.Range (-1f, 1.5f), transform.position.y + Random.Range (-1.0f, 1f)), Quaternion.identity);
				GetComponent<CircleCollider2D> ().enabled = false;
				Time.timeScale = 1;
                Destroy(gameObject, 2);
				redGem.transform.position = this.transform.position;
			}
        }

        // Each hit sets gotHit to 5, so the flash material shows for five steps. The reset value
        // of 2 is overwritten by the next hit.
        if (health > 0)
        {
            //damage shader
            if (hit) {
                mySR.material = material;
                if(gotHit > 0)
                {
                    gotHit--;
                }
                if(gotHit <= 0)
                {
                    mySR.material = spriteMaterial;
                        hit = false;
                    gotHit = 2;
                }
            }
        }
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
