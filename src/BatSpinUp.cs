/*
 * Moves a body up and down at 5 units per second between bottomSpot and topSpot, starting in a
 * random vertical direction. The comparisons are strict, so the body only turns after it has gone
 * past a marker.
 */
using UnityEngine;

public class BatSpinUp : MonoBehaviour {
    private Rigidbody2D myRB;
    public GameObject topSpot;
    public GameObject bottomSpot;

    // Use this for initialization
    void Start () {
        myRB = GetComponent<Rigidbody2D>();

        // Random.Range with integer arguments returns 0 or 1 here, so the first move is up or
        // down.
        switch(Random.Range(0, 2))
        {
            case 0:
                myRB.velocity = new Vector2(0, 5);
                break;
            case 1:
                myRB.velocity = new Vector2(0, -5);
                break;
        }
    }

	void FixedUpdate ()
    {
        if(myRB.transform.position.y < bottomSpot.transform.position.y)
        {
            myRB.velocity = new Vector2(0, 5);
        }
        if(myRB.transform.position.y > topSpot.transform.position.y)
        {
            myRB.velocity = new Vector2(0, -5);
        }
    }
}
