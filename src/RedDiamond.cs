/*
 * Moves an object along a rectangular loop of four marker objects, using a flag-based state
 * machine in FixedUpdate. An opening leg heads toward "down" until the object's x reaches it.
 * After that, the loop goes right, up, left, down and back to right, with each leg switching to
 * the next when the object lands exactly on its target. The object named "SpecialDiamondRed" also
 * spawns introBossKey when the opening leg ends.
 */
using UnityEngine;

public class RedDiamond : MonoBehaviour {
    /// <summary>
    /// Used as the maximum distance per physics step in MoveTowards, not as a speed per second.
    /// </summary>
    public float moveSpeed;
    public bool start = true;
    public bool center;
    public GameObject introBossKey;
    public GameObject down; 
    public GameObject up;
    public GameObject right;
    public GameObject left;

    public bool goingDownHere;
    public bool goingRightHere;
    public bool goingUpHere;
    public bool goingLeftHere;

    private Rigidbody2D myRB;

    // Use this for initialization
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();      	
	}

    void FixedUpdate()
    {
        if(start)
        {
            // MoveTowards works in 2D, so z is dropped from the position it sets.
            transform.position = Vector2.MoveTowards(transform.position, down.transform.position, moveSpeed);

            // Only x is compared, so the opening leg can end before the object reaches down's
            // height. The key is spawned 1.5 units above the down marker.
            if(transform.position.x >= down.transform.position.x)
            {

                if(gameObject.name == "SpecialDiamondRed")
                {
                    Instantiate(introBossKey, new Vector2(down.transform.position.x, down.transform.position.y + 1.5f), Quaternion.identity); 
                }

                goingDownHere = false;
                goingUpHere = false;
                goingLeftHere = false;
                start = false;
                goingRightHere = true; 
            }
        }

        // Each state is checked in this order within one step, so a leg set by an earlier block
        // can start in the same step. Right then up happens in a single step. Left then down waits
        // until the next step, because the down block has already been checked.
        if (goingDownHere == true)
        {       
            transform.position = Vector2.MoveTowards(transform.position, down.transform.position, moveSpeed);

            // MoveTowards returns the target exactly once it is within moveSpeed, so this equality
            // check is met on arrival.
            if(transform.position == down.transform.position)
            {
                goingDownHere = false;
                goingRightHere = true;
                goingUpHere = false;
                goingLeftHere = false;
            }
        }
        if (goingRightHere == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, right.transform.position, moveSpeed);

            if (transform.position == right.transform.position)
            {
                goingDownHere = false;
                goingRightHere = false;
                goingUpHere = true;
                goingLeftHere = false;
                goingUpHere = true;
            }
        }
        if (goingUpHere == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, up.transform.position, moveSpeed);

            if (transform.position == up.transform.position)
            {
                goingDownHere = false;
                goingRightHere = false;
                goingUpHere = false;
                goingLeftHere = true;
            }
        }
        if (goingLeftHere == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, left.transform.position, moveSpeed);

            if (transform.position == left.transform.position)
            {
                goingDownHere = true;
                goingRightHere = false;
                goingUpHere = false;
                goingLeftHere = false;
            }
        }
    }
}
