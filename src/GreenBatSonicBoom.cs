/*
 * Moves a boss projectile sideways, away from the corner where the GreenBat boss stands, and after
 * a countdown of about 113 frames splits it into an upward shot and a downward shot, then removes
 * it. Start reads the boss and corner positions once to set the sprite flips and goLeft. Update
 * then sets the velocity, counts timeUp down and spawns the two shots.
 */
using UnityEngine;

public class GreenBatSonicBoom : MonoBehaviour {
	private Rigidbody2D boomRB;
	private SpriteRenderer boomSR;
	public float moveSpeedRight;
	public float moveSpeedLeft;
	private MyController playerScript;
	private int timeToBreak;
	private int timeUp;
	public GameObject upShot;
	public GameObject downShot;
	private Transform bossT;
	private Transform rightCorner;
	private Transform leftCorner;
	private int health = 2;
	private bool goLeft;
	private SpriteRenderer[] sonicBoomSR;
	// Use this for initialization
	void Start () {
		boomRB = GetComponent<Rigidbody2D> ();
		playerScript = GameObject.Find ("BlueHeadPlayer").GetComponent<MyController> ();
		bossT = GameObject.Find ("GreenBat").GetComponent<Transform> ();
		leftCorner = GameObject.Find ("LeftCorner").GetComponent<Transform> ();
		rightCorner = GameObject.Find ("RightCorner").GetComponent<Transform> ();
		sonicBoomSR = GetComponentsInChildren<SpriteRenderer> ();

		// Only an exact match with the right corner takes the second branch, so a boss anywhere
		// else leaves goLeft at its default of false. Indexes 0 to 3 need at least four
		// SpriteRenderers across this object and its children.
		if (bossT.position.x <= leftCorner.position.x) {
			sonicBoomSR [0].flipX = true;
			sonicBoomSR [1].flipX = true;
			sonicBoomSR [2].flipX = true;
			sonicBoomSR [3].flipX = true;
			goLeft = true;
		} else if (bossT.position.x == rightCorner.position.x) {
			sonicBoomSR [0].flipX = false;
			sonicBoomSR [1].flipX = false;
			sonicBoomSR [2].flipX = false;
			sonicBoomSR [3].flipX = false;
			goLeft = false;
		}

		// Integer Random.Range excludes 4, so the value is 0 to 3; three outcomes give 113 frames
		// and one gives 112.
		timeToBreak = Random.Range (0, 4);

		switch(timeToBreak)
		{
		case 0:
			timeUp =  113;
			break;
		case 1:
			timeUp = 113;
			break;

		case 2:
			timeUp = 113;
			break;

		case 3:
			timeUp = 112;
			break;
		}
	}
		



	// Update is called once per frame
	void Update () {
		if (goLeft) {
			boomRB.velocity = new Vector2 (moveSpeedRight * Time.deltaTime, 0);
		} else if (!goLeft) {
			boomRB.velocity = new Vector2 (moveSpeedLeft * Time.deltaTime, 0);
		}

		if (timeUp <= 0) {
			Instantiate (upShot, transform.position, Quaternion.Euler(0f, 0f, 270f));
			Instantiate (downShot, transform.position, Quaternion.Euler(0f, 0f, 90f));
			Destroy (gameObject);
		}

		if (timeUp > 0) {
			timeUp--;
		}

		if (health < 0) {
			Instantiate (upShot, transform.position, Quaternion.Euler(0f, 0f, 270f));
			Instantiate (downShot, transform.position, Quaternion.Euler(0f, 0f, 90f));
			Destroy (gameObject);
		}

		Destroy (gameObject, 4.0f);
	}

	void OnTriggerEnter2D(Collider2D target)
	{

	}
}
