/*
 * Controls a small bat enemy. It moves right, then alternates between rising and falling legs on a
 * step countdown, and flashes red when shot. On death it adds score through whichever level-nine
 * or level-ten game manager Start found, spawns blood and may drop a power item. The bat destroys
 * itself after 9 seconds regardless.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalMiniBatLeftS : MonoBehaviour
{
	private Color origColor;

	public int health;
	private Rigidbody2D myRB;
	private SpriteRenderer mySR;
	public int stageTwoTimer;
	private GMLevelNine gameManagerNine;
	private GMLevelTen gameManagerTen;
	public GameObject blood;
	public GameObject powerThingSmall;
	public GameObject powerThingBig;
	public GameObject powerForPlayer;
	private bool levelNine;
	private bool levelTen;
	private int gotHit = 2;
	private bool stageOne;
	private bool stageTwo;
	private bool stageThree;
	private bool stageFour;
	private bool hit;

	// Use this for initialization
	void Start ()
	{
		myRB = GetComponent<Rigidbody2D> ();
		mySR = GetComponent<SpriteRenderer> ();
		origColor = mySR.color;

		// The level is detected by whether a LevelNine or LevelTen object exists; if both exist,
		// both managers receive the score.
		if (GameObject.Find ("LevelNine")) {
			gameManagerNine = GameObject.Find ("GameManager").GetComponent<GMLevelNine> ();
			levelNine = true;
		}
		if (GameObject.Find ("LevelTen")) {
			gameManagerTen = GameObject.Find ("GameManager").GetComponent<GMLevelTen> ();
			levelTen = true;
		}
		stageOne = true;
		Destroy (this.gameObject, 9.0f);
	}

	void FixedUpdate ()
	{
		if (health <= 0) {
			AddScore ();
			Instantiate (blood, transform.position, Quaternion.identity);
			Destroy (this.gameObject);
			// Destroy takes effect only at the end of the frame, so disabling the script keeps
			// this branch from running again; the drops below still use the current position.
			enabled = false;

			// Integer Random.Range excludes its maximum, so rand is always 0 and rand2 runs from 0
			// to 99. Values 0–45 drop the big item, 46–90 the small one, 99 the player power, and
			// 91–98 drop nothing.
			int rand = Random.Range (0, 1);
			var rand2 = Random.Range (0, 100);

			if (rand == 0) {
				if (rand2 >= 0 && rand2 <= 45) {
					Instantiate (powerThingBig, transform.position, Quaternion.Euler (0, 0, 0));
				}
				if (rand2 >= 46 && rand2 <= 90) {
					Instantiate (powerThingSmall, transform.position, Quaternion.Euler (0, 0, 0));
				}
				if (rand2 >= 99 && rand2 <= 100) {
					Instantiate (powerForPlayer, transform.position, Quaternion.Euler (0, 0, 0));
				}
			}
		}
		if (stageOne) {
			// With a 0.02 s fixed step, this is 6 units per second to the right; the inspector
			// value of stageTwoTimer sets how many steps this lasts.
			myRB.velocity = new Vector2 (300 * Time.deltaTime, 0);
			if (stageTwoTimer > 0) {
				stageTwoTimer--;
			}

			if (stageTwoTimer <= 0) {
				// stageTwo is checked next in the same step, so its first move and decrement
				// happen immediately.
				stageOne = false;
				stageTwo = true;
				stageTwoTimer = 50;
			}
		}
		if (stageTwo) {
			myRB.velocity = new Vector2 (300 * Time.deltaTime, 100 * Time.deltaTime);
			if (stageTwoTimer > 0) {
				stageTwoTimer--;
			}

			if (stageTwoTimer <= 0) {
				stageTwo = false;
				stageThree = true;
				stageTwoTimer = 50;
			}
		}
		if (stageThree) {
			myRB.velocity = new Vector2 (200 * Time.deltaTime, -100 * Time.deltaTime);
			if (stageTwoTimer > 0) {
				stageTwoTimer--;
			}

			if (stageTwoTimer <= 0) {
				stageThree = false;
				// The return to stageTwo with 100 steps makes later rising legs twice as long as
				// the 50-step falling ones.
				stageTwo = true;
				stageTwoTimer = 100;
			}
		}
		if (hit) {
			myRB.GetComponent<SpriteRenderer> ().color = Color.red;
			// The red lasts one step: the first step after a hit counts 2 down to 1, and the
			// second restores origColor and rearms the counter.
			if (gotHit > 0) {
				gotHit--;
			}
			if (gotHit <= 0) {
				myRB.GetComponent<SpriteRenderer> ().color = origColor;
				hit = false;
				gotHit = 2;
			}
		}
	}

	private void AddScore(){
		if (levelNine) {
			gameManagerNine.GmAddScore ();
		}
		if (levelTen) {
			gameManagerTen.GmAddScore ();
		}
	}

	public void OnTriggerEnter2D(Collider2D target){
		if (target.gameObject.tag == "Lazer") {
			health-=3;
			hit = true;
		}
		if (target.gameObject.tag == "PowerLazer") {
			health-=4;
			hit = true;
		}
		if (target.gameObject.tag == "RegSonicBoom") {
			health-=5;
			hit = true;
		}
		if (target.gameObject.tag == "PowerSonicBoom") {
			health-=6;
			hit = true;
		}
		if (target.gameObject.tag == "PowerBlast") {
			health-=10;
			hit = true;
		}
		if (target.gameObject.tag == "TornadoBlast") {
			health-=50;
			hit = true;
		}
	}
}
