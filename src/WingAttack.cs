using UnityEngine;

public class WingAttack : MonoBehaviour {

    //The rigibody
    Rigidbody2D myRB;

	// Use this for initialization
	void Start () {

        myRB = GetComponent<Rigidbody2D>();
        // This is frame-rate dependent: at 60 fps it gives about -2.5 units per second.
        myRB.velocity = new Vector2(-150 * Time.deltaTime, 0);
        Destroy(gameObject, 4f);

	}
	
	void FixedUpdate () {
		
	}
}
