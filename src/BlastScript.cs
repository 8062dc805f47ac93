/*
 * Moves the blast right at a fixed 8 units/s, reapplied each physics step, and destroys it 5 s
 * after Start.
 */
using UnityEngine;

public class BlastScript : MonoBehaviour {
    private Rigidbody2D myRB;
    // Use this for initialization
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();

        Destroy(this.gameObject, 5.0f);
    }
	
	void FixedUpdate ()
    {
        myRB.velocity = new Vector2(8f, 0f);
	}
}
