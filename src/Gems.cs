/*
 * Makes each of four gem objects, chosen by name, trail the player at its own offset, moving
 * toward that point by at most followSpeed per physics step and holding 0.2 scale. Red and purple
 * sit half a unit out on the side the player faces, red above and purple below. Green and blue sit
 * 1.1 units below and above the player whatever its facing.
 */
using UnityEngine;

public class Gems : MonoBehaviour {

	private Rigidbody2D myRB;
	public GameObject player;
	public float followSpeed;
		// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		if(gameObject.name == "GEMRED"){
			// The facing comes from MyController.facingLeft, read fresh each step, so when the
			// player turns, the target jumps to the other side at once.
			if (!player.GetComponent<MyController> ().facingLeft) {
				// For example, a player at (2, 1) facing right gives a target of (2.5, 1.65); with
				// followSpeed 0.1, a gem one unit away needs ten steps.
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x + 0.5f, player.transform.position.y + 0.65f), followSpeed);
				// Assigning a Vector2 to localScale sets the z scale to 0.
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
			if (player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x - 0.5f, player.transform.position.y + 0.65f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
		}

		if(gameObject.name == "GEMPURPLE"){
			if (!player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x + 0.5f, player.transform.position.y - 0.65f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
			if (player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x - 0.5f, player.transform.position.y - 0.65f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
		}
		if(gameObject.name == "GEMGREEN"){
			if (!player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x, player.transform.position.y - 1.1f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
			if (player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x, player.transform.position.y - 1.1f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
		}
		if(gameObject.name == "GEMBLUE"){
			if (!player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x, player.transform.position.y + 1.1f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
			if (player.GetComponent<MyController> ().facingLeft) {
				transform.position = Vector2.MoveTowards (this.transform.position, new Vector2 (player.transform.position.x, player.transform.position.y + 1.1f), followSpeed);
				transform.localScale = new Vector2 (0.2f, 0.2f);
			}
		}
	}
}
