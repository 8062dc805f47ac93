/*
 * Moves a platform up and down between the top and bottom transforms by flipping its vertical
 * velocity whenever its y passes either bound.
 */
using UnityEngine;

public class FloatingPlatform : MonoBehaviour {

	private Transform myT;
	public float moveSpeed;
	public Transform top;
	public Transform bottom;
	private Rigidbody2D myRB;
		// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		myT = GetComponent<Transform> ();

		myRB.velocity = new Vector2 (0,moveSpeed);
		
	}
	
	// Update is called once per frame
	void Update () {
		// The bounds are checked once per frame, so the platform can overshoot a bound slightly
		// before it turns.
		if(transform.position.y >= top.position.y){
			myRB.velocity = new Vector2 (0, -moveSpeed);
		}
		if(transform.position.y <= bottom.position.y){
			myRB.velocity = new Vector2 (0, moveSpeed);
		}
	}
}
