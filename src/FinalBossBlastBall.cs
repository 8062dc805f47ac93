/*
 * Drives a boss projectile. Each physics step sets a horizontal velocity from moveSpeed, grows the
 * ball toward 1.5 scale and cycles four lightning child objects from a countdown. Hits tagged
 * Lazer, PowerLazer, RegSonicBoom or PowerSonicBoom raise moveSpeed, which pushes the velocity
 * toward positive x. The object destroys itself 5 seconds after Start.
 */
using UnityEngine;

public class FinalBossBlastBall : MonoBehaviour {

	public int origMoveSpeed;
	public int moveSpeed;
	Rigidbody2D myRB;
	public GameObject lightingBlackOne;
	public GameObject lightingBlackTwo;
	public GameObject lightingRedOne;
	public GameObject lightingRedTwo;
	public int timerForAnim;
	public int timerOne;
	public int timerTwo;
	public int timerThree;
	public int timerFour;
		// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		Destroy (this.gameObject, 5.0f);
	}
	
	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 s step a moveSpeed
		// of -500 gives -10 units per second.
		myRB.velocity = new Vector2 (moveSpeed * Time.deltaTime, 0);

		// Scale closes 5% of the gap to 1.5 each step, so from 1.0 it goes to 1.025 and then about
		// 1.049; growth is skipped while moveSpeed is below -50.
		if(moveSpeed >= -50){
			GetComponent<Transform>().localScale = Vector3.Lerp(GetComponent<Transform>().localScale, new Vector3(1.5f,1.5f,1.5f),0.05f);
		}

		// From then on, each step restores moveSpeed to origMoveSpeed, which replaces any change
		// made by hits since the previous step.
		if (GetComponent<Transform> ().localScale.x >= 1.3f) {
			moveSpeed = origMoveSpeed;
		}
		if (timerForAnim > 0) {
			timerForAnim--;
		}
		// The counter is decremented before these checks. Whenever it equals one of the four
		// thresholds, exactly one lightning object is shown and the rest are hidden, and that one
		// stays visible until the next threshold.
		if (timerForAnim == timerOne) {
			lightingBlackOne.SetActive (true);
			lightingRedOne.SetActive (false);
			lightingBlackTwo.SetActive (false);
			lightingRedTwo.SetActive (false);
		}
		if (timerForAnim == timerTwo) {
			lightingRedOne.SetActive (true);
			lightingBlackOne.SetActive (false);
			lightingBlackTwo.SetActive (false);
			lightingRedTwo.SetActive (false);
		}
		if (timerForAnim == timerThree) {
			lightingBlackTwo.SetActive (true);
			lightingBlackOne.SetActive (false);
			lightingRedOne.SetActive (false);
			lightingRedTwo.SetActive (false);
		}
		if (timerForAnim == timerFour) {
			lightingRedTwo.SetActive (true);
			lightingBlackOne.SetActive (false);
			lightingRedOne.SetActive (false);
			lightingBlackTwo.SetActive (false);
		}
		// At zero, the countdown restarts from timerOne rather than from its starting value.
		if (timerForAnim <= 0) {
			timerForAnim = timerOne;
		}
	}

	void OnTriggerEnter2D(Collider2D target){

		// Lazer and RegSonicBoom hits add 20 to moveSpeed, and PowerLazer and PowerSonicBoom hits
		// add 25.
		if(target.gameObject.tag == "Lazer"){
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
		}

		if(target.gameObject.tag == "PowerLazer"){
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
		}

		if(target.gameObject.tag == "RegSonicBoom"){
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
		}

		if(target.gameObject.tag == "PowerSonicBoom"){
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
			moveSpeed++;
		}

	}




}
