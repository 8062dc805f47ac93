/*
 * An enemy flies left until it is 4 units behind the camera's x, then drifts toward the player and
 * turns to face them. Weapon triggers lower its health and swap its material briefly. When health
 * drops below zero it adds score to whichever level manager is present, leaves blood and may drop
 * a power-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFiveEnemy : MonoBehaviour {
	public Material material;
	public Material spriteMaterial;
	bool hit;
	public GameObject warning;
	SpriteRenderer mySR;
	bool follow;
	int gotHit = 5;
	public int health;
	Rigidbody2D enemyRB;
	float enemyPosition;
	bool facingLeft = true;
	bool isScoreAdded;
	GameManagerLevelFive gameManagerFive;
	GMLevelNine gameManagerNine;
	public GameObject blood;

	GameObject levelFive, levelNine, player;
	public GameObject powerForPlayer, powerThingBig, powerThingSmall;

	// Use this for initialization
	void Start () {
		// The warning appears 14 units ahead on the enemy's path, since the enemy moves left at 4
		// units per second.
		Instantiate (warning, new Vector2 (transform.position.x -14f, transform.position.y), Quaternion.identity);
		mySR = GetComponent<SpriteRenderer> ();
		enemyRB = GetComponent<Rigidbody2D>();
		enemyRB.velocity = new Vector2 (-4, 0f);
		isScoreAdded = false;
		// Both manager types are looked up on the same object. Only the one whose level marker
		// object ("FIVE" or "NINE") exists is used by AddScoreOne.
		gameManagerNine = GameObject.Find ("GameManager").GetComponent<GMLevelNine> ();
		gameManagerFive = GameObject.Find ("GameManager").GetComponent<GameManagerLevelFive> ();
		GetComponent<Animator> ().SetBool ("Five", true);
		levelFive = GameObject.Find ("FIVE");
		levelNine = GameObject.Find ("NINE");
		player = GameObject.Find ("BlueHeadPlayer");
	}

	void FixedUpdate () {
		//HIT OR DEAD
		if (health < 0) {

			//BLOOD
			if (isScoreAdded == false) {
				// Because the check is strictly below zero, health of exactly 0 still lives.
				// isScoreAdded limits the score and blood to a single time.
				AddScoreOne ();
				isScoreAdded = true;
				Instantiate (blood, transform.position, Quaternion.identity);
			}
			// Destroy takes effect at the end of the frame, so the drop code below still runs.
			// Disabling the script stops later physics steps from repeating it.
			Destroy (gameObject);
			enabled = false;
			// Integer Random.Range(0, 1) returns only 0, so the roll always happens. randomPick is
			// 0–99: 0–45 drops the big item, 46–90 the small one, 95–99 the player power, and
			// 91–94 nothing.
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
		if (transform.position.x <= GameObject.Find ("Main Camera").transform.position.x - 4) {
			follow = true;
		}

		if (follow) {
			enemyRB.velocity = Vector2.zero;
			// Each step covers 1% of the remaining distance, so 10 units away moves 0.1. The
			// approach slows as it closes in.
			transform.position = Vector2.Lerp (transform.position, player.transform.position, 0.01f);
			
			//FACE PLAYER
			if (player.transform.position.x > transform.position.x && facingLeft) {
				Flip ();
			}
			if (player.transform.position.x < transform.position.x && !facingLeft) {
				Flip ();
			}
		}
		// This runs every step; the first scheduled destruction comes due 9 seconds after the
		// first call.
		Destroy (gameObject, 9f);

		//WHEN HIT
		if (hit) {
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

	/// <summary>
	/// Mirrors the sprite by negating the x scale. facingLeft tracks the side so each turn flips
	/// only once.
	/// </summary>
	void Flip ()
	{
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;

	}


	void AddScoreOne ()
	{
		if (levelFive) {
			gameManagerFive.GmAddScore ();
		}
		if (levelNine) {
			gameManagerNine.GmAddScore ();
		}
	}

	void AddBloodToMeter ()
	{
		if (levelFive) {
			gameManagerFive.AddBloodPoints ();
		}
		if (levelNine) {
			gameManagerNine.AddBloodPoints ();
		}
			
	}
		
	/// <summary>
	/// Each weapon tag subtracts its own damage, from 3 for Lazer up to 25 for TornadoBlast, and
	/// restarts the five-step material flash. Other tags are ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D target) {
		//WHEN HIT
		if (target.gameObject.tag == "Lazer") {
			health = health - 3;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerLazer") {
			health = health - 4;
			hit = true;
			gotHit = 5;
		}

		if (target.gameObject.tag == "RegSonicBoom") {
			health = health - 5;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerSonicBoom") {
			health = health - 6;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerBlast") {
			health = health - 10;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "TornadoBlast") {
			health = health - 25;
			hit = true;
			gotHit = 5;
		}
	}
}
