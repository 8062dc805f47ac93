/*
 * Runs a pooled laser that moves along x. Each activation sets its velocity and schedules it to
 * hide after half a second. A hit on any listed target tag places a free hit spark from the
 * PRESPAWNOBJECTS pools and hides the laser. Pool objects are reused through SetActive, so all
 * setup happens in OnEnable.
 */
using UnityEngine;

public class LaserMovement : MonoBehaviour {
	private Rigidbody2D myRB;
	public float moveSpeed;
	public GameObject hitSpark;
	private PRESPAWNOBJECTS preSPAWNOBJECTS;


	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {		
	}

	void OnEnable()
	{
		preSPAWNOBJECTS = GameObject.Find ("PRESPAWNOBJECTS").GetComponent<PRESPAWNOBJECTS>();
		myRB = GetComponent<Rigidbody2D> ();
		// Speed is multiplied by the fixed step, so launch speed does not depend on how long the
		// enabling frame took.
		myRB.velocity =new Vector3(moveSpeed * Time.fixedDeltaTime,0,0);
		// The string must match the HideYellowRight method name below.
		Invoke ("HideYellowRight", 0.5f);
	}

	void HideYellowRight()
	{
		gameObject.SetActive (false);
	}

	void OnDisable()
	{
		// Cancelling here stops a timer left from an earlier activation from hiding the laser
		// after it is reused.
		CancelInvoke ();
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Enemy" || target.gameObject.tag == "Mole" || target.gameObject.tag == "Sheild" || target.gameObject.tag == "BreakableEnvironment" || target.gameObject.tag == "FallingFB" || target.gameObject.tag == "Boss5Ship" ||
			target.gameObject.tag == "Boss3" || target.gameObject.tag == "Boss2" || target.gameObject.tag == "Boss1" || target.gameObject.tag == "PurpleObject" || target.gameObject.tag == "GreenBossObject" || target.gameObject.tag == "BlueBossObject" || target.gameObject.tag == "PurpleBoss" || target.gameObject.tag == "GreenBoss" || target.gameObject.tag == "BlueBoss") {

			// Instantiate adds the "(Clone)" suffix, so these names match prefab copies; the name
			// picks the pool and the tag must also agree.
			if (gameObject.name == "BigRedCircleRight(Clone)" || gameObject.name == "RedLaserR(Clone)") {
				if (gameObject.tag == "PowerLazer") {
					for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; ++i) {
						if (!preSPAWNOBJECTS.powerHitSparkList [i].activeInHierarchy) {
							// The spark appears one unit ahead of the laser, offset up or down by
							// at most half a unit. If every spark is active, the laser stays
							// visible and keeps moving.
							preSPAWNOBJECTS.powerHitSparkList [i].transform.position = new Vector2 (transform.position.x + 1, transform.position.y + Random.Range(-.5f, .5f));
							preSPAWNOBJECTS.powerHitSparkList [i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
							preSPAWNOBJECTS.powerHitSparkList [i].SetActive (true);
							gameObject.SetActive (false);
							break;
						}

					}
				}
			}

			if (gameObject.name == "LaserYellowR(Clone)" || gameObject.name == "BigYellowCircleRight(Clone)") {
				if (gameObject.tag == "Lazer") {
					for (int i = 0; i < preSPAWNOBJECTS.regHitSparkList.Count; ++i) {
						if (!preSPAWNOBJECTS.regHitSparkList [i].activeInHierarchy) {
							preSPAWNOBJECTS.regHitSparkList [i].transform.position = new Vector2 (transform.position.x + 1, transform.position.y + Random.Range(-.5f, .5f));
							preSPAWNOBJECTS.regHitSparkList [i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
							preSPAWNOBJECTS.regHitSparkList [i].SetActive (true);
							gameObject.SetActive (false);
							break;
						}

					}
				}
			}
		}
	}
}
