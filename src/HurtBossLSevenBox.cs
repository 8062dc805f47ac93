/*
 * Hurts the player on contact while the DemonicBearTen boss is biting and the player's intro flag
 * is false.
 */
using UnityEngine;

public class HurtBossLSevenBox : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player") {
			if (GameObject.Find ("DemonicBearTen").GetComponent<BearBossSeven> ().biting == true) {
				if (GameObject.Find ("BlueHeadPlayer").GetComponent<MyController> ().intro == false) {
					GameObject.Find ("BlueHeadPlayer").GetComponent<MyController> ().health -= 1;
					// A Lerp at 0.5 moves the player halfway toward the LeftCorner x and keeps y;
					// for example, x 10 with the corner at 0 becomes 5.
					GameObject.Find ("BlueHeadPlayer").GetComponent<Rigidbody2D> ().transform.position = Vector2.Lerp (GameObject.Find ("BlueHeadPlayer").GetComponent<Rigidbody2D> ().transform.position, new Vector2 (GameObject.Find ("LeftCorner").GetComponent<Transform> ().position.x, GameObject.Find ("BlueHeadPlayer").GetComponent<Rigidbody2D> ().transform.position.y), .5f);
				}
			}
		}
	}
}
