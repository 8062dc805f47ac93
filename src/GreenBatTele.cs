/*
 * Keeps this body moving with the GreenBat boss. Once the boss's GreenBatOne health is 300 or
 * less, it teleports both of them to one of two left-side corners picked at random and sets flipX
 * on the boss sprite.
 */
using UnityEngine;

public class GreenBatTele : MonoBehaviour {
	private int move;
	public bool rightSide;
	public bool leftSide;
	private GameObject greenBat;
	public Transform leftCorner;
	public Transform leftBCorner;
	public Transform rightCorner;
	public Transform rightBCorner;
	private Transform bossT;
	private Rigidbody2D myRB;



	// Use this for initialization
	void Start () {
		rightSide = true;
		greenBat = GameObject.Find ("GreenBat");
		bossT = GameObject.Find ("GreenBat").GetComponent<Transform>();
		myRB = GetComponent<Rigidbody2D> ();

	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (greenBat != null) {
			myRB.velocity = greenBat.GetComponent<Rigidbody2D> ().velocity;

			if (greenBat.GetComponent<GreenBatOne> ().health <= 300) {

			SpriteRenderer gBSR = GameObject.Find("GreenBat").GetComponent<SpriteRenderer> ();

				if (rightSide == true) {
					move = Random.Range (0, 2);

					switch (move) {
					case 0:
						if (bossT.position != leftCorner.position) {
							gBSR.flipX = true;
							bossT.position = leftCorner.position;
							myRB.transform.position = leftCorner.position;
							// Clearing rightSide stops any further teleports. If the boss already
							// stood at the chosen corner, rightSide stays true and a new corner is
							// drawn on the next physics step.
							rightSide = false;
						}
						break;

					case 1:
						if (bossT.position != leftBCorner.position) {
							gBSR.flipX = true;
							bossT.position = leftBCorner.position;
							myRB.transform.position = leftBCorner.position;
							rightSide = false;
						}
						break;
					}
				}
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D target)
	{
	}
}
