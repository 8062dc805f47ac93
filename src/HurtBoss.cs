/*
 * Passes player attack damage from this trigger to both the BossWizard and the GreenBatOne scripts
 * at once, and destroys whichever boss drops to zero health. Start needs both boss objects and the
 * player to be in the scene, because each Find result is used directly.
 */
using UnityEngine;

public class HurtBoss : MonoBehaviour {
	private BossWizard bossScript;
	private GameObject boss;
	private GameObject bossTwo;
	private MyController playerScript;
	private GreenBatOne bossTwoScript;
	public bool intro;

	// Use this for initialization
	void Start () {
		intro = true;
		bossScript = GameObject.Find ("BaldWizGlow").GetComponent<BossWizard> ();
		bossTwoScript = GameObject.Find ("GreenBat").GetComponent<GreenBatOne> ();

		boss = GameObject.Find ("BaldWizGlow");
		bossTwo = GameObject.Find ("GreenBat");
		playerScript = GameObject.Find ("BlueHeadPlayer").GetComponent<MyController> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Lazer") {
			bossScript.health -= 3;
			bossTwoScript.health -= 3;
			// Only the regular laser path marks the first boss as beaten; the other two tags
			// destroy it without setting that flag.
			if (bossScript.health <= 0) {
				playerScript.playerBeatFirstBoss = true;
				Destroy (boss);
			}

			if (bossTwoScript.health <= 0) {
				Destroy (bossTwo);
			}
		}

		if (target.gameObject.tag == "PowerLazer") {
			bossScript.health -= 10;
			bossTwoScript.health -= 10;
			if (bossScript.health <= 0) {
				Destroy (boss);
			}

			if (bossTwoScript.health <= 0) {
				Destroy (bossTwo);
			}
		}

		if (target.gameObject.tag == "PowerSonicBoom") {
			bossScript.health -= 10;
			bossTwoScript.health -= 10;
			if (bossScript.health <= 0) {
				Destroy (boss);
			}
			if (bossTwoScript.health <= 0) {
				Destroy (bossTwo);
			}
		}
		
	}
}
