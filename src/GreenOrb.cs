/*
 * Gives an object 40 health that tagged player attacks reduce. Each hit flashes its sprite red for
 * five physics steps before it turns black, and the object is destroyed 0.2 seconds after health
 * reaches zero.
 */
using UnityEngine;

public class GreenOrb : MonoBehaviour {
	private SpriteRenderer mySR;
	private bool hit;
	private int gotHit;
	private int health;
	// Use this for initialization
	void Start () {
		mySR = gameObject.GetComponent<SpriteRenderer> ();
		health = 40;
	}

	// Update is called once per frame
	void FixedUpdate () {

		if (health <= 0) {
			Destroy (gameObject, 0.2f);
		}

		if (hit == true) {
			mySR.color = Color.red;
			if (gotHit > 0) {
				gotHit -= 1;
			}
			if (gotHit <= 0) {
				mySR.color = Color.black;
				hit = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		// Each hit restarts the flash at five steps. For example, a TornadoBlast (25) and a
		// PowerBlast (10) leave 5 of the 40 health.
		if (target.gameObject.tag == "Lazer") {
			hit = true;
			gotHit = 5;
			health -= 3;
		}

		if (target.gameObject.tag == "PowerLazer") {
			hit = true;
			gotHit = 5;
			health -= 4;
		}

		if (target.gameObject.tag == "RegSonicBoom") {
			hit = true;
			gotHit = 5;
			health -= 5;
		}

		if (target.gameObject.tag == "PowerSonicBoom") {
			hit = true;
			gotHit = 5;
			health -= 6;
		}

		if (target.gameObject.tag == "PowerBlast") {
			hit = true;
			gotHit = 5;
			health -= 10;
		}

		if (target.gameObject.tag == "TornadoBlast") {
			hit = true;
			gotHit = 5;
			health -= 25;
		}
	}
}
