/*
 * Drives an enemy blast left, up-left or down-left depending on which prefab it was cloned from,
 * and removes it after three seconds.
 */
using UnityEngine;

public class MoveBlast : MonoBehaviour {

	private Rigidbody2D myRB;

	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		Destroy (this.gameObject, 3f);

	}
	
	void FixedUpdate () {
		if (this.gameObject.name == "ENEMYBLASTCENTER(Clone)") {
			// Inside FixedUpdate deltaTime is the fixed step, so a 0.02 s step gives -10 units per
			// second.
			myRB.velocity = new Vector2 (-500f*Time.deltaTime, 0);
		}
		if (this.gameObject.name == "ENEMYBLASTUP(Clone)") {
			myRB.velocity = new Vector2 (-500f*Time.deltaTime, 300f*Time.deltaTime);
		}
		if (this.gameObject.name == "ENEMYBLASTDOWN(Clone)") {
			myRB.velocity = new Vector2 (-500f*Time.deltaTime, -300f*Time.deltaTime);
		}
	}
}
