/*
 * Moves a warning object with the main camera by copying the camera's velocity each physics step,
 * but holds the sand warning clone still instead. The water warning clone counts down
 * splashGameObjectTimer and then spawns one splash.
 */
using UnityEngine;

public class FOLLOWCAMERASCRIPT : MonoBehaviour {

	private Rigidbody2D myRB;
	private Rigidbody2D cameraRB;
	public GameObject splash;
	public int splashGameObjectTimer;
	private bool canSplash = true;
		// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {

		if (gameObject.name == "SandCloneWARNING(Clone)") {
			myRB.velocity = Vector2.zero;

		}
		// canSplash stops further spawns once the splash is made, and a timer of 0 spawns on the
		// first step.
		if(gameObject.name == "WaterWARNING(Clone)" && canSplash){
			if (splashGameObjectTimer > 0) {
				splashGameObjectTimer--;
			}
			if (splashGameObjectTimer <= 0) {
				Instantiate (splash, new Vector2(transform.position.x,transform.position.y), Quaternion.identity);
				splashGameObjectTimer = 0;
				canSplash = false;
			}

		}

		if (gameObject.name != "SandCloneWARNING(Clone)") {
			myRB.velocity = cameraRB.velocity;
		}


	}

}
