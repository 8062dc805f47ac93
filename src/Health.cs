/*
 * Tracks an enemy's health against tagged player attacks and handles its death. OnTriggerEnter2D
 * subtracts damage and starts a red flash. FixedUpdate counts the flash down and, once health is
 * zero or less, credits blood points to the level's game manager, destroys the object, spawns an
 * explosion and drops one power pickup. The manager that gets the points depends on which level
 * marker transform is assigned.
 */
using UnityEngine;

public class Health : MonoBehaviour{
	public GameObject explosion;
	GameObject turrent;
	public int health;
	private bool hit;
	private int gotHit;
	private GameManagerLevelThree gameManagerThree;
	private GameManagerLevelFive gameManagerFive;
	private GMLevelSix gameManagerSix;
	private GMLevelSeven gameManagerSeven;
	public Transform levelThreeObject;
	public Transform levelFiveObject;
	public Transform levelSixObject;
	public Transform levelSevenObject;
	private SpriteRenderer mySR;
	public GameObject powerForPlayer;
	public GameObject powerThingBig;
	public GameObject powerThingSmall;

	// Use this for initialization
	void Start () {
		mySR = GetComponent<SpriteRenderer> ();
		// Each manager is looked up only when its marker is set, and AddBloodToMeter checks the
		// same markers, so a manager is called only if it was looked up.
		if (levelThreeObject != null) {
			gameManagerThree = GameObject.Find ("GameManager").GetComponent<GameManagerLevelThree> ();
		}

		if (levelFiveObject != null) {
			gameManagerFive = GameObject.Find ("GameManager").GetComponent<GameManagerLevelFive> ();
		}
		if (levelSixObject != null) {
			gameManagerSix = GameObject.Find ("GameManager").GetComponent<GMLevelSix> ();
		}
		if (levelSevenObject != null) {
			gameManagerSeven = GameObject.Find ("GameManager").GetComponent<GMLevelSeven> ();
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (health <= 0) {
			AddBloodToMeter ();
			Destroy (gameObject);
			// Destroy takes effect at the end of the frame, so disabling the script stops later
			// physics steps in that same frame from repeating the points and drops; transform is
			// still valid for the spawns below.
			enabled = false;
			Instantiate (explosion, transform.position, Quaternion.identity);

			// Integer range 0 to 9: case 0 gives the big pickup (1 in 10) and cases 1 to 9 give
			// the small one (9 in 10).
			switch (Random.Range (0, 10)) {
			case 0:
				Instantiate (powerThingBig, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 1:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 2:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 3:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 4:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 5:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 6:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 7:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 8:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			case 9:
				Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0f, 0f, 0f));
				break;
			}
		}

		// The flash lasts five physics steps after the latest hit, then the sprite goes back to
		// white.
		if (hit == true) {
			mySR.color = Color.red;
			if (gotHit > 0) {
				gotHit -= 1;
			}
			if (gotHit <= 0) {
				mySR.color = Color.white;
				hit = false;
			}
		}
	}

	void AddBloodToMeter()
	{
		if (levelThreeObject != null) {
			gameManagerThree.AddBloodPoints ();
		}

		if (levelFiveObject != null) {
			gameManagerFive.AddBloodPoints ();
		}

		if (levelSixObject != null) {
			gameManagerSix.AddBloodPoints ();
		}
		if (levelSevenObject != null) {
			gameManagerSeven.AddBloodPoints ();
		}
	}


	public void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Lazer") {
			health -= 3;
			hit = true;
			gotHit = 5;
		}

		if (target.gameObject.tag == "PowerLazer") {
			health -= 4;
			hit = true;
			gotHit = 5;
		}

		if (target.gameObject.tag == "RegSonicBoom") {
			health -= 5;
			hit = true;
			gotHit = 5;
		}
		if (target.gameObject.tag == "PowerSonicBoom") {
			health -= 6;
			hit = true;
			gotHit = 5;	
		}
		if (target.gameObject.tag == "PowerBlast") {
			health -= 10;
			hit = true;
			gotHit = 5;
		}

		if (target.gameObject.tag == "TornadoBlast") {
			health -= 25;
			hit = true;
			gotHit = 5;
		}
	}
}
