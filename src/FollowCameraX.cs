/*
 * Keeps the object moving with the main camera by copying the camera's Rigidbody2D velocity each
 * physics step, looking the camera up again every step.
 */
using UnityEngine;

public class FollowCameraX : MonoBehaviour {

	private Rigidbody2D myRB;
	private Rigidbody2D cameraRB;
		// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> ();
	}
	
	void FixedUpdate () {
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> ();
		myRB.velocity = cameraRB.velocity;
	}
}
