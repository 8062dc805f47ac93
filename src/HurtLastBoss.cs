/*
 * Applies player attack damage to the final boss only once its bear reference is null; while the
 * bear exists, each hit turns the shield on instead.
 */
using UnityEngine;

public class HurtLastBoss : MonoBehaviour {
	public FinalBatMovement bossScript;
	public GameObject shield;
	// Use this for initialization
	void Start () {

	}

	void FixedUpdate()
	{
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Lazer") {
			// With no bear, each hit destroys the shield object and deals damage by tag: 3, 4, 5,
			// 6, 10 and 25 as in Health. It also sets hit on the boss script.
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 3;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}

		if (target.gameObject.tag == "PowerLazer") {
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 4;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}

		if (target.gameObject.tag == "RegSonicBoom") {
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 5;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}
		if (target.gameObject.tag == "PowerSonicBoom") {
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 6;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}
		if (target.gameObject.tag == "PowerBlast") {
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 10;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}

		if (target.gameObject.tag == "TornadoBlast") {
			if (bossScript.bear == null) {
				Destroy (shield);
				bossScript.health -= 25;
				bossScript.hit = true;
			}

			if (bossScript.bear != null) {
				shield.SetActive (true);
			}
		}
	}
}
