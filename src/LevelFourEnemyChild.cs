/*
 * A detection zone on a child of a star enemy: when the player touches it, it flags the parent to
 * start seeking and then removes itself.
 */
using UnityEngine;

public class LevelFourEnemyChild : MonoBehaviour {
	LevelFourEnemy GOscript;
	// Use this for initialization
	void Start () {
		// GetComponentInParent checks this object itself before its parents.
		GOscript = GetComponentInParent<LevelFourEnemy>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D target) {
		if (target.gameObject.tag == "Player") {
			GOscript.playerFound = true;
			Destroy (gameObject);
		}
	}
	void OnTriggerStay2D(Collider2D target) {
		if (target.gameObject.tag == "Player") {
			GOscript.playerFound = true;
			Destroy (gameObject);
		}
	}
}
