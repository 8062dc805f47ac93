/*
 * Enables the animation when cTrans comes within 11 units left of this object, and deactivates the
 * object once cTrans is 11 units past it.
 */
using UnityEngine;

public class FireLevelFive : MonoBehaviour {
	
	private Animator myAnim;
	public Transform cTrans;

	// Use this for initialization
	void Start () {
		myAnim = GetComponent<Animator>();	
	}
	
	void FixedUpdate () {
	if(cTrans.position.x > transform.position.x - 11) {
		myAnim.enabled = true;
	}
	
	if(cTrans.position.x > transform.position.x + 11) {
		gameObject.SetActive(false);
	}
	}
}
