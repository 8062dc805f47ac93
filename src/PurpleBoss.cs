/*
 * Runs a boss fight that alternates between chasing the player and parking beside a spawned purple
 * object. After the camera reaches LevelFourthObject and a 60-step delay, the boss chases the
 * player and fires every 50 steps for goBackTimer steps. It then spawns purpleObject and waits
 * beside it until the clone is destroyed after countDownTime steps. Damage from player weapons
 * lowers health, which drives the health bar, a hit flash and a slowed-down death sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurpleBoss : MonoBehaviour {
	public Material material;
	public Material spriteMaterial;

	public int countDownTime;
	public int countDown;

	public Slider healthBar;
    public int health;

    int gotHit = 3;
    //explosion
    int regTime = 60;

    SpriteRenderer mySR;
    bool hit;
    bool facingLeft;
    GameObject player;

	int battleStartTimer = 60;

	public int goBackTimer;
	public bool purpleObjectIsThere;
	public GameObject purpleObject;
	public Transform purpleObjectSpot;

	Transform cameraT;
	Transform levelBossStart;

	bool intro;

	int shoot;
	public GameObject bossBallRight;
	public GameObject bossBallLeft;
	public GameObject fireSpot;

	public GameObject explosionNew;
	public GameObject explosion;
    // Use this for initialization
    void Start () {
        mySR = gameObject.GetComponent<SpriteRenderer>();
        player = GameObject.Find("BlueHeadPlayer");
        facingLeft = true;

        healthBar.maxValue = health;

		cameraT = GameObject.Find ("Main Camera").GetComponent <Transform> ();

		levelBossStart = GameObject.Find ("LevelFourthObject").GetComponent <Transform> ();

		intro = true;
    }
	
	void FixedUpdate () {

		// While any clone exists, the boss stays in its waiting phase and goBackTimer is refilled
		// to 100, so the next chase lasts 100 steps.
		if (GameObject.Find ("PurpleObject(Clone)")) {
			purpleObjectIsThere = true;

			goBackTimer = 100;

			if (countDown > 0) {
				countDown--;
			}
			if (countDown <= 0) {
				Destroy (GameObject.Find ("PurpleObject(Clone)"));
				countDown = countDownTime;
			}
		}

		//after cut scene
		if (intro) {
			// The intro ends 60 steps after the camera comes within 1 unit of LevelFourthObject's
			// x. Until then, OnTriggerEnter2D ignores all damage.
			if (cameraT.position.x >= levelBossStart.position.x - 1) {
				//start timer
				if (battleStartTimer > 0) {
					battleStartTimer--;
				}
				if (battleStartTimer <= 0) {
					battleStartTimer = 0;
					intro = false;
				}
			}
		}

		healthBar.value = health;

		if (!intro) {
			if (health <= 0) {
				// Runs every step while health is zero or below: two explosions per step at random
				// offsets, a 3% alpha fade, and timeScale 0.3 for regTime (60) steps before
				// cleanup.
				Instantiate (explosion, new Vector2 (transform.position.x + Random.Range (-1f, 2f), transform.position.y + Random.Range (-1.0f, 1.5f)), Quaternion.identity);
				Instantiate (explosionNew, new Vector2 (transform.position.x + Random.Range (-1f, 2f), transform.position.y + Random.Range (-1.0f, 1.5f)), Quaternion.identity);
				mySR.color = Color.Lerp (mySR.color, new Color (mySR.color.r, mySR.color.g, mySR.color.b, 0), 0.03f);
				Time.timeScale = 0.3f;
				regTime--;
				if (regTime <= 0) {
					Time.timeScale = 1;
					Destroy (GameObject.Find ("BlueObject(Clone)"));
					Destroy (GameObject.Find ("GreenObject(Clone)"));
					Destroy (GameObject.Find ("PurpleObject(Clone)"));

					Destroy (gameObject);
				}
			}
			if (!purpleObjectIsThere) {

				if (goBackTimer > 0) {
					//follow player
					transform.position = Vector2.Lerp (transform.position, player.transform.position, 0.01f);
					if (shoot > 0) {
						shoot--;
					}
					// shoot starts at 0, so the first chase step fires at once. After that, one
					// ball is fired every 50 steps on the side the boss faces.
					if (shoot <= 0) {
						if (facingLeft) {
							Instantiate (bossBallLeft, fireSpot.transform.position, Quaternion.identity);
						}
						if (!facingLeft) {
							Instantiate (bossBallRight, fireSpot.transform.position, Quaternion.identity);
						}
					}

					if (shoot <= 0) {
						shoot = 50;
					}

					goBackTimer--;
				}

				if (goBackTimer <= 0) {
					Instantiate (purpleObject, new Vector2 (purpleObjectSpot.position.x - 0.7f, purpleObjectSpot.position.y), Quaternion.identity);
					purpleObjectIsThere = true;

					goBackTimer = 100;
				}
			}
				if (purpleObjectIsThere) {
				
				transform.position = Vector2.Lerp (transform.position, new Vector2 (purpleObjectSpot.position.x + 0.6f, purpleObjectSpot.position.y), 0.013f);
				// Holding shoot at 50 while parked delays the first shot of the next chase by 50
				// steps.
				shoot = 50;

				// Destroy is deferred, so a clone removed earlier in this step can still be found
				// here, and the flag then clears on a later step.
				if (!(GameObject.Find ("PurpleObject(Clone)"))) {
					purpleObjectIsThere = false;
				}
			}


			// The flash shows material for three steps, then restores spriteMaterial, and only
			// applies while the object is tagged PurpleBoss.
			if (hit && gameObject.tag == "PurpleBoss") {
				mySR.color = Color.white;
				mySR.material = material;
				if (gotHit > 0) {
					gotHit--;
				}
				if (gotHit <= 0) {
					mySR.color = Color.white;
					mySR.material = spriteMaterial;
					hit = false;
					gotHit = 3;
				}
			}

			//always face player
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
		}
    }

    void Flip() 
	{
		facingLeft = !facingLeft;

		Vector3 tempScale = transform.localScale;
		tempScale.x = tempScale.x * -1;

		transform.localScale = tempScale;
	}
	void OnTriggerEnter2D(Collider2D target)
    {
		// Damage by tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
		// TornadoBlast 25. For example, 100 health takes four TornadoBlasts.
		if (target.gameObject.tag == "Lazer" && !intro) {
			hit = true;
			health -= 3;
			healthBar.value = health;
		}

		if (target.gameObject.tag == "PowerLazer" && !intro) {
			hit = true;
			health -= 4;
			healthBar.value = health;
		}

		if (target.gameObject.tag == "RegSonicBoom" && !intro) {
			hit = true;
			health -= 5;
			healthBar.value = health;
		}

		if (target.gameObject.tag == "PowerSonicBoom" && !intro) {
			hit = true;
			health -= 6;
			healthBar.value = health;
		}

		if (target.gameObject.tag == "PowerBlast" && !intro) {
			hit = true;
			health -= 10;
			healthBar.value = health;
		}

		if (target.gameObject.tag == "TornadoBlast" && !intro) {
			hit = true;
			health -= 25;
			healthBar.value = health;
		}
    }
}
