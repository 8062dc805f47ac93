/*
 * Runs a pooled laser with a diagonal velocity. Each activation sets that velocity and schedules a
 * hide after half a second, and a hit on a listed target tag shows a free hit spark at the laser's
 * position and hides the laser. Unlike LaserMovement, the laser's tag alone picks the spark pool.
 */
using UnityEngine;

public class LaserMovement1 : MonoBehaviour {
	private Rigidbody2D myRB;
	public float moveSpeed;
	public float moveYSpeed;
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
		// The +1 is added after scaling by the fixed step. For example, moveYSpeed 60 with a 0.02 s
		// step gives 1.2 + 1 = 2.2.
		myRB.velocity = new Vector3(moveSpeed * Time.fixedDeltaTime,moveYSpeed * Time.fixedDeltaTime +1,0);
		// The string must match hideYellowRight, the lowercase method below; OnDisable cancels it
		// so an old timer does not hide a reused laser.
		Invoke ("hideYellowRight", 0.5f);
	}

	void hideYellowRight()
	{
		
		gameObject.SetActive (false);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Enemy" || target.gameObject.tag == "Mole" || target.gameObject.tag == "Sheild" || target.gameObject.tag == "BreakableEnvironment" || target.gameObject.tag == "FallingFB" || target.gameObject.tag == "Boss5Ship" ||
			target.gameObject.tag == "Boss3" || target.gameObject.tag == "Boss2" || target.gameObject.tag == "Boss1" || target.gameObject.tag == "PurpleObject" || target.gameObject.tag == "GreenBossObject" || target.gameObject.tag == "BlueBossObject" || target.gameObject.tag == "PurpleBoss" || target.gameObject.tag == "GreenBoss" || target.gameObject.tag == "BlueBoss") {
			// A laser tagged neither PowerLazer nor Lazer passes through with no effect.
			if (gameObject.tag == "PowerLazer") {
				// The first inactive spark is taken; if all are active, no spark appears and the
				// laser stays active.
				for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; ++i) {
					if (!preSPAWNOBJECTS.powerHitSparkList [i].activeInHierarchy) {
						preSPAWNOBJECTS.powerHitSparkList [i].transform.position = new Vector2 (transform.position.x, transform.position.y);
						preSPAWNOBJECTS.powerHitSparkList [i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
						preSPAWNOBJECTS.powerHitSparkList [i].SetActive (true);
						gameObject.SetActive (false);
						break;
					}

				}

			} else if (gameObject.tag == "Lazer") {
				for (int i = 0; i < preSPAWNOBJECTS.regHitSparkList.Count; ++i) {
					if (!preSPAWNOBJECTS.regHitSparkList [i].activeInHierarchy) {
						preSPAWNOBJECTS.regHitSparkList [i].transform.position = new Vector2 (transform.position.x, transform.position.y);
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
