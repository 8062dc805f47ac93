/*
 * Moves three intro bats, chosen by object name, right at 6 units per second. Each speeds up to 15
 * and is removed one second after it passes speedUpSpot.
 */
using UnityEngine;

public class PyramidIntro : MonoBehaviour {

	Rigidbody2D myRB;

	public Transform speedUpSpot;
	
	// Use this for initialization
	void Start () {
		
		myRB = GetComponent <Rigidbody2D> ();

		if (this.gameObject.name == "DeathBat2glow") {
			myRB.velocity = new Vector2 (6, 0);
		}
		if (this.gameObject.name == "SandBat3withGlow") {
			myRB.velocity = new Vector2 (6, 0);
		}
		if (this.gameObject.name == "DarkWingBat2") {
			myRB.velocity = new Vector2 (6, 0);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (this.transform.position.x >= speedUpSpot.position.x) {
			myRB.velocity = new Vector2 (15, 0);
			Destroy (gameObject, 1);
		}
	}
}
