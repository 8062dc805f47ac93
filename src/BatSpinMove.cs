/*
 * Sweeps a body left and right at 5 units per second between two marker objects, starting in a
 * random direction. It turns back whenever it passes oneSpot (the right bound) or twoSpot (the
 * left bound).
 */
using UnityEngine;

public class BatSpinMove : MonoBehaviour {
    private Rigidbody2D myRB;
    public GameObject oneSpot;
    public GameObject twoSpot;

    // Use this for initialization
    void Start () {
        myRB = GetComponent<Rigidbody2D>();

        // The integer overload of Random.Range excludes its upper bound, so this yields 0 or 1.
        switch (Random.Range(0, 2))
        {
            case 0:
                myRB.velocity = new Vector2(5, 0);
                break;
            case 1:
                myRB.velocity = new Vector2(-5, 0);
                break;
        }
    }

	void FixedUpdate ()
    {
        if (myRB.transform.position.x >= oneSpot.transform.position.x)
        {
            myRB.velocity = new Vector2(-5, 0);
        }
        // This check runs after the right-bound check, so it decides the velocity if both bounds
        // are crossed in the same step.
        if(myRB.transform.position.x <= twoSpot.transform.position.x)
        {
            myRB.velocity = new Vector2(5, 0);
        }
    }
}
