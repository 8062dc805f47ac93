/*
 * A star enemy whose behaviour depends on its object name. "EyeStar" waits for a child trigger to
 * spot the player, "StarRight(Clone)" moves rightward, and "EyeMiniStar(Clone)" sets off at once.
 * Within range of the camera each aims toward the camera's height, then bounces between bands 5.5
 * units above and below it while firing on a countdown. It takes damage only once moving; on death
 * it scores, fills the blood meter and may drop a power-up.
 */
using UnityEngine;

public class LevelFourEnemy : MonoBehaviour {
	public Material material;
	public Material spriteMaterial;
	public GameObject warning;
	public int health;
	Rigidbody2D myRB;
	public GameObject blood, miniStars;
	Animator myAnim;
	Rigidbody2D cameraRB;
	public bool coming = true;
	/// <summary>
	/// Counts down one per physics step while moving; 200 steps is 4 seconds at Unity's default
	/// 0.02 s step.
	/// </summary>
	float attackTimer = 200f;
	GameManagerLevelFour gameManagerFour;
	bool hit;
	int gotHit;
	SpriteRenderer mySR;
	/// <summary>
	/// Set by LevelFourEnemyChild when the player enters its trigger, and set here for the spawned
	/// variants. It is cleared once a seek velocity has been chosen.
	/// </summary>
	public bool playerFound;
	bool moving;
	public GameObject powerThingBig, powerThingSmall, powerForPlayer;
	public int shootTimer, howMuchTime;
	public GameObject bullet, bulletRight;
	
	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
		mySR = GetComponent<SpriteRenderer> ();
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> ();
		gameManagerFour = GameObject.Find ("GameManager").GetComponent<GameManagerLevelFour> ();
	}
	
	void FixedUpdate () {
		if (gameObject.name == "StarRight(Clone)") {
			moving = true;
		}
		//HIT OR DEAD
		if (health <= 0) {
			// An EyeStar spawns the mini-star prefab when killed.
			if (gameObject.name == "EyeStar") {
				Instantiate (miniStars, myRB.transform.position, Quaternion.identity);
				Destroy (gameObject);
			}
			AddBloodToMeter ();
			AddScoreOne ();
			Destroy (gameObject);
			enabled = false;

			// Integer Random.Range(0, 1) returns only 0. randomPick 0–45 drops the big item, 46–90
			// the small one, 95–99 the player power, and 91–94 nothing.
			int randomInt = Random.Range (0, 1);
			int randomPick = Random.Range (0, 100);
			if (randomInt == 0) {
				if (randomPick >= 0 && randomPick <= 45) {
					Instantiate (powerThingBig, transform.position, Quaternion.Euler (0, 0, 0));			
				}
				if (randomPick >= 46 && randomPick <= 90) {
					Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0, 0, 0));			
				}
				if (randomPick >= 95 && randomPick <= 100) {
					Instantiate (powerForPlayer, transform.position, Quaternion.Euler (0, 0, 0));
				}
			}
		} 
		if (gameObject.name != "StarRight(Clone)") {
			// Unity appends "(Clone)" to instantiated copies, so that name matches only spawned
			// right-moving stars. Those are culled 13 units past the camera's right side instead.
			if (myRB.transform.position.x <= cameraRB.transform.position.x - 13) {
				Destroy (gameObject);
			}
		}
		if (gameObject.name == "StarRight(Clone)") {
			if (myRB.transform.position.x >= cameraRB.transform.position.x + 13) {
				Destroy (gameObject);
			}
		}

		//SETUP FOR MOVING
		if (gameObject.name == "EyeMiniStar(Clone)") {
			playerFound = true;
		}
		if (gameObject.name == "EyeStar" && coming) {
			// Once the camera comes within 14 units, a single warning is shown; clearing coming
			// stops it from repeating.
			if (myRB.transform.position.x <= cameraRB.transform.position.x + 14f) {
				Instantiate (warning, new Vector2 (transform.position.x - 5, transform.position.y), Quaternion.identity);
				coming = false;
			}
		}
		if (gameObject.name == "StarRight(Clone)" && coming) {
			playerFound = true;
			if (myRB.transform.position.x >= cameraRB.transform.position.x - 14f) {
				Instantiate (warning, new Vector2 (transform.position.x + 3.5f, transform.position.y), Quaternion.identity);
				coming = false;
			}
		}
		//SEEK THE PLAYER
		if (playerFound) {
			if (myRB.transform.position.x <= cameraRB.transform.position.x + 9) {
				if (gameObject.name == "EyeStar") {
					moving = true;

					// If the star is exactly level with the camera, neither branch runs.
					// playerFound then stays set and the seek retries next step.
					if (myRB.transform.position.y < cameraRB.transform.position.y) {
						myRB.velocity = new Vector2 (cameraRB.velocity.x, +5f);
						playerFound = false;
					}

					if (myRB.transform.position.y > cameraRB.transform.position.y) {
						myRB.velocity = new Vector2 (cameraRB.velocity.x, -5f);
						playerFound = false;
					}	
				}
				if (gameObject.name == "StarRight(Clone)") {
					moving = true;

					if (myRB.transform.position.y < cameraRB.transform.position.y) {
						// Inside FixedUpdate, Time.deltaTime is the fixed step, so 250 * 0.02
						// gives 5 units per second rightward. The -150 below gives 3 leftward.
						myRB.velocity = new Vector2 (250*Time.deltaTime, +5f);
						playerFound = false;
					}

					if (myRB.transform.position.y >= cameraRB.transform.position.y) {
						myRB.velocity = new Vector2 (250*Time.deltaTime, -5f);
						playerFound = false;
					}	
				}
				if (gameObject.name == "EyeMiniStar(Clone)") {
					moving = true;
					myRB.velocity = new Vector2 (-150*Time.deltaTime, 0f);
					playerFound = false;
				}
			}
		}
		//AFTER SEARCHING, THEY ALL MOVE AROUND THE SCREEN
		if (moving) {
			myAnim.SetBool ("Spin", true);
			// The order is decrement, fire at exactly 20, then reload. With howMuchTime 60, a shot
			// comes 40 steps after each reload; a howMuchTime of 20 or less never lands on 20
			// again after a reload.
			if (shootTimer > 0) {
				shootTimer--;
			}
			if (shootTimer == 20) {
				if (gameObject.name == "StarRight(Clone)") {
					Instantiate (bulletRight, transform.position, Quaternion.identity);
				}
				if (gameObject.name != "StarRight(Clone)") {
					Instantiate (bullet, transform.position, Quaternion.identity);
				}
			}
			if (shootTimer <= 0) {
				shootTimer = howMuchTime;
			}

			//BOUNCE
			if (myRB.transform.position.y < cameraRB.transform.position.y - 5.5f) {
				if (gameObject.name == "StarRight(Clone)") {
					myRB.velocity = new Vector2 (250*Time.deltaTime, 5f);
				}
				if (gameObject.name != "StarRight(Clone)") {
					myRB.velocity = new Vector2 (cameraRB.velocity.x, +5f);
				}
			}

			if (myRB.transform.position.y > cameraRB.transform.position.y + 5.5f)  {
				if (gameObject.name == "StarRight(Clone)") {
					myRB.velocity = new Vector2 (250*Time.deltaTime, -5f);
				}
				if (gameObject.name != "StarRight(Clone)") {
					myRB.velocity = new Vector2 (cameraRB.velocity.x, -5f);
				}
			}
				

			if (attackTimer > 0) {
				attackTimer--;
			}
			// Once the timer runs out, an EyeStar's band bounces override the camera-following
			// speed with zero horizontal speed, and mini-stars are pushed left every step.
			if (attackTimer <= 0) {
				if (gameObject.name == "EyeStar") {	
					if (myRB.transform.position.y < cameraRB.transform.position.y - 5.5f) {
						myRB.velocity = new Vector2 (0f, +5f);
					}

					if (myRB.transform.position.y > cameraRB.transform.position.y + 5.5f) {
						myRB.velocity = new Vector2 (0f, -5f);
					}

				}
				if (gameObject.name == "EyeMiniStar(Clone)") {
					myRB.velocity = new Vector2 (-150*Time.deltaTime, 0f);
					
				}
			}
		}
		//WHEN HIT
		if (hit) {
			// A hit swaps in the flash material for five physics steps, then restores the sprite
			// material.
			mySR.material = material;

			if (gotHit > 0) {
				gotHit--;
			}

			if (gotHit <= 0) {
				mySR.material = spriteMaterial;
				hit = false;
			}
		}     
	}
		
	void AddScoreOne ()
	{
		gameManagerFour.GmAddScore ();
	}
	void AddBloodToMeter ()
	{
		gameManagerFour.AddBloodPoints ();
	}

	void OnTriggerEnter2D(Collider2D target) {
		//WHEN HIT
		if (target.gameObject.tag == "Lazer" && moving) {
			health = health - 3;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerLazer" && moving) {
			health = health - 4;
			hit = true;
			gotHit = 5;
		}

		if (target.gameObject.tag == "RegSonicBoom" && moving) {
			health = health - 5;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerSonicBoom" && moving) {
			health = health - 6;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerBlast" && moving) {
			health = health - 10;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "TornadoBlast" && moving) {
			health = health - 25;
			hit = true;
			gotHit = 5;
		}
	}
}
