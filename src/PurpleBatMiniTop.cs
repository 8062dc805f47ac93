/*
 * Moves a small bat through a timed cycle around a boss. While rightSide holds, it is pinned one
 * unit above "PurpleBat" and matches that object's velocity. When timeToMoveCounter runs out, it
 * jumps to LeftCorner and zigzags for goBackTimer steps before rejoining the boss. Touching the
 * player sets onPlayer, which either dashes the bat left to mid-screen or lerps it onto the
 * player, depending on the current phase.
 */
using UnityEngine;

public class PurpleBatMiniTop : MonoBehaviour {
	
	//functions that slowly/speedily away from character and boss
	//and after a few seconds attacked player from behind
	public float moveXSpeed;
	public float moveYSpeed;
	
	Transform miniT;
	Rigidbody2D miniRB;
	SpriteRenderer miniSR;
	public int timeToMove;
	public int timeToMoveCounter;

	public int goBackTimer;
	public bool leftSide;
	public bool rightSide;
	public bool rightSideHitPlayer;

	public bool onPlayer;
	public bool leftSideStop;

	Transform leftCorner;
	Transform leftBCorner;
	Transform centerScreen;

	Transform playerT;
	Rigidbody2D playerRB;

	// Use this for initialization
	void Start () {
		rightSide = true;
		
		miniT = GameObject.Find ("PurpleBatMiniTop").GetComponent <Transform> ();
		miniRB = GameObject.Find ("PurpleBatMiniTop").GetComponent <Rigidbody2D> ();
		miniSR = GameObject.Find ("PurpleBatMiniTop").GetComponent <SpriteRenderer> ();

		leftCorner = GameObject.Find ("LeftCorner").GetComponent <Transform> ();
		leftBCorner = GameObject.Find ("LeftBCorner").GetComponent <Transform> ();

		centerScreen = GameObject.Find ("CenterScreen").GetComponent <Transform> ();
		
		timeToMove = timeToMoveCounter;

		playerRB = GameObject.Find ("BlueHeadPlayer").GetComponent <Rigidbody2D> ();
		playerT = GameObject.Find ("BlueHeadPlayer").GetComponent <Transform> ();
	}
	void FixedUpdate () {

		if (timeToMoveCounter > 0) {
			timeToMoveCounter--;
			timeToMove = timeToMoveCounter;

			// When the countdown reaches zero, the bat switches to the left-side phase. The
			// counter restarts at 900, so the next switch comes 900 physics steps later.
			if(timeToMove <= 0){

				rightSide = false;
				leftSide = true;

				miniSR.flipX = true;
				miniT.position = GameObject.Find ("LeftCorner").GetComponent <Transform> ().position;
				miniRB.velocity = new Vector2(moveXSpeed * Time.deltaTime, -moveYSpeed * Time.deltaTime);

				timeToMoveCounter = 900;
			}
		}

		if (leftSide) {
			rightSideHitPlayer = false;
			goBackTimer--;
			// Bounces vertically between leftBCorner (bottom) and leftCorner (top) while keeping
			// the rightward x speed. Between the two heights, velocity is left unchanged.
			if (miniT.position.y <= leftBCorner.position.y) {
				miniRB.velocity = new Vector2(moveXSpeed * Time.deltaTime, moveYSpeed * Time.deltaTime);
			} else if (miniT.position.y >= leftCorner.position.y) {
				miniRB.velocity = new Vector2(moveXSpeed * Time.deltaTime, -moveYSpeed * Time.deltaTime);
			}

			if(goBackTimer <= 0){

				leftSide = false;
				rightSide = true;

				goBackTimer = 600;
			}
		} 

		if (rightSide) {
			//picks them up from the last position and attacks from behind where they were
			Transform bossSpot = GameObject.Find ("PurpleBat").GetComponent <Transform> ();
			miniT.position = new Vector2(bossSpot.position.x, bossSpot.position.y + 1);
			miniRB.velocity = GameObject.Find ("PurpleBat").GetComponent <Rigidbody2D> ().velocity;

			//then attack player/go off screen and stop and wait
			rightSideHitPlayer = true;

			// Because this is reset on every right-side step, each left-side phase starts with a
			// full 600 steps.
			goBackTimer = 600;

			miniSR.flipX = false;
		}
		if (onPlayer) {
			// rightSideHitPlayer is only true after a right-side step, so this dash applies to a
			// bat that was riding the boss. Clearing rightSide stops it being pinned back to the
			// boss. It flies left until it reaches the screen centre, then turns right.
			if (rightSideHitPlayer) {

				rightSide = false;

				miniRB.velocity = new Vector2 (-900 * Time.deltaTime, 0);
				miniT.position = new Vector2 (transform.position.x, transform.position.y);
				if (miniT.position.x <= centerScreen.position.x) {
					
					miniRB.velocity = new Vector2 (200 * Time.deltaTime, 0);
					onPlayer = false;
				}
				
			}
			if (leftSide) {
				//homing missile
				miniT.position = Vector3.Lerp(miniT.position, playerRB.transform.position, 0.05f);

				// Homing stops once the bat is within 3 units left of the screen centre. For
				// example, with the centre at x = 0, it stops at x >= -3, and the leftSideStop
				// drift below takes over.
				if (miniT.position.x >= centerScreen.position.x - 3) {
					miniRB.velocity = new Vector2(-100 * Time.deltaTime, 0);
					leftSideStop = true;

					onPlayer = false;
				}
			}
		}
		if (leftSideStop) {
			if (miniT.position.x <= leftBCorner.position.x) {
				miniRB.velocity = new Vector2 (moveXSpeed * Time.deltaTime, -moveYSpeed * Time.deltaTime);

				leftSideStop = false;
			}
		}
	}
	void OnTriggerEnter2D (Collider2D target){
		if (target.gameObject.tag == "Player") {
			onPlayer = true;
		}
	}
}
