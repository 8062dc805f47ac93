/*
 * Tracks a bat's health. Once it reaches zero, this matches the mini bat's horizontal speed to the
 * camera, removes PurpleBatMiniTop, and spawns blood and an explosion at its position.
 */
using UnityEngine;

public class PurplerBatHealth : MonoBehaviour {

	public int health;

	public Rigidbody2D miniBatRB;
	public Rigidbody2D cameraRB;

	public GameObject blood;
	public GameObject explosionBoom;

	bool explosion;

	void Start () {
	}
	
	void FixedUpdate () {

		if (health <= 0) {
			miniBatRB.velocity = new Vector2 (cameraRB.velocity.x, 0);
			explosion = true;

			Destroy (GameObject.Find ("PurpleBatMiniTop"), 0.01f);
		}

		// The flag is cleared after one pair of effects, but the health check above sets it again
		// on every step that health is still zero or below.
		if (explosion) {			

			Instantiate (blood, miniBatRB.transform.position, Quaternion.identity);
			Instantiate (explosionBoom, miniBatRB.transform.position, Quaternion.identity);

			GameObject.Find ("explosion").GetComponent <Transform> ().localScale = new Vector3 (2, 2, 2);

			explosion = false;
		
		}
	}

	public void OnTriggerEnter2D (Collider2D target){
		if (target.gameObject.tag == "BreakableEnvironment") {
			Destroy (target.gameObject);
		}

		if (target.gameObject.tag == "Lazer") {
			health -= 3;
		}
		if (target.gameObject.tag == "PowerLazer") {
			health -= 7;
		}
		if (target.gameObject.tag == "RegSonicBoom") {
			health -= 10;
		}
		if (target.gameObject.tag == "PowerSonicBoom") {
			health -= 13;
		}
	}
}
