/*
 * Keeps a slice attack active for one second each time it is enabled, then deactivates it.
 */
using UnityEngine;

public class SliceAttack : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
	}
     void OnEnable()
    {
        Invoke("Finish", 1);
    }

    void Finish()
    {
        gameObject.SetActive(false);
    }
}
