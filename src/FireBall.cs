/*
 * Launches a projectile once in Start, with a velocity chosen by which level marker object exists,
 * and then leaves its motion to physics.
 */
using UnityEngine;

public class FireBall : MonoBehaviour {

	private GameObject levelThreeObject;
	private GameObject levelFourObject;
	private Rigidbody2D rockRB;
	public float moveXspeed;
	public float moveYspeed;
	public float secondMoveXspeed;
	public float secondMoveYspeed;

		// Use this for initialization
	void Start () {
		levelThreeObject = GameObject.Find ("LevelThreeFirstObject");
		levelFourObject = GameObject.Find ("LevelFourFirstObject");

		if(levelThreeObject){
			// Integer Random.Range(0, 1) always returns 0, so the velocity is always set; it is
			// scaled by the frame's Time.deltaTime at the moment Start runs.
			var rand = Random.Range (0, 1);
			rockRB = GetComponent<Rigidbody2D> ();
			if (rand == 0) {
				rockRB.velocity = new Vector2 (moveXspeed * Time.deltaTime, moveYspeed * Time.deltaTime);
			}
		}



		// If both level markers exist, this assignment replaces the level-three velocity.
		if(levelFourObject){
			var rand = Random.Range (0, 1);
			rockRB = GetComponent<Rigidbody2D> ();
			if (rand == 0) {
				rockRB.velocity = new Vector2 (secondMoveXspeed * Time.deltaTime, secondMoveYspeed* Time.deltaTime);
			}
		}

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
