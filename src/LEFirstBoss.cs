/*
 * Moves a boss up and down between two marker transforms. Weapon triggers lower its health and
 * start a short red flash. It destroys itself once health reaches zero or below.
 */
using UnityEngine;

public class LEFirstBoss : MonoBehaviour {
	bool hit;
	SpriteRenderer mySR;
	public int health;
	Rigidbody2D myRB;
	public Transform topStop;
	public Transform bottomStop;
	int gotHit = 5;
	
	// Use this for initialization
	void Start () {
		hit = false;
		mySR = GetComponent<SpriteRenderer> ();

		myRB = GetComponent<Rigidbody2D>();

		// The boss starts moving up at 1 unit per second, and FixedUpdate reverses its vertical
		// speed at each stop marker.
		myRB.velocity = new Vector2(0f, 1f);
	}
	
	void FixedUpdate () {
		//CHECK
		if (health <= 0) {
			Destroy (gameObject);
		}

		if (transform.position.y >= topStop.position.y) {
			myRB.velocity = new Vector2(myRB.velocity.x, -1f);
		}

		if (transform.position.y <= bottomStop.position.y) {
			myRB.velocity = new Vector2(myRB.velocity.x, 1f);
		}

		//WHEN HIT
		if (hit) {
			mySR.color = Color.red;

			// A hit sets gotHit to 5, and each physics step counts it down by one. On the fifth
			// step it reaches 0, and the color is restored to white in that same step.
			if (gotHit > 0) {
				gotHit--;
			}
		
			if (gotHit <= 0) {
				mySR.color = Color.white;
				hit = false;
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D target) {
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
	}
}
