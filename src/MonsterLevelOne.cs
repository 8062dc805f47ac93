/*
 * Moves a level-one monster sideways at a constant speed set once in Start, and destroys it once
 * it reaches the x position of the object named DisAppearSpot.
 */
using UnityEngine;

public class MonsterLevelOne : MonoBehaviour {
	private Rigidbody2D myRB;
	private SpriteRenderer mySR;
	private GameObject disappearSpot;
	private Rigidbody2D cameraRB;
	public float moveSpeed;

	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> (); 
		mySR = GetComponent<SpriteRenderer> ();
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> (); 
		disappearSpot = GameObject.Find ("DisAppearSpot");
		myRB.velocity = new Vector2 (moveSpeed, 0);
	}

	void FixedUpdate ()
    {
		if(this.gameObject)
        {
			// Only x is compared, so a monster left of the spot needs a positive moveSpeed to
			// reach it.
			if (transform.position.x >= disappearSpot.transform.position.x) 
			{
				Destroy (this.gameObject);
			}
			
		}
	}
}
