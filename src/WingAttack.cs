using UnityEngine;

public class WingAttack : MonoBehaviour {

    //The rigibody
    Rigidbody2D myRB;

	// Use this for initialization
	void Start () {

        myRB = GetComponent<Rigidbody2D>();
        // -150 × 0.02 = -3 units per second at the fixed step, whatever the frame rate.
        myRB.velocity = new Vector2(-150 * Time.fixedDeltaTime, 0);
        Destroy(gameObject, 4f);

	}
	
	void FixedUpdate () {
		
	}
}
