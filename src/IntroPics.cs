/*
 * Slides this object horizontally by setting its Rigidbody2D velocity. Start uses startSpeed, then
 * each fixed step overwrites it with the speed of whichever stage flags are set, and the later
 * check wins when several are set.
 */
using UnityEngine;

public class IntroPics : MonoBehaviour {

    private Rigidbody2D myRB;

    public bool firstStage;
    public bool secondStage;
    public bool thirdStage;

    public int startSpeed;
    public int moveFirstSpeed;
    public int moveSecondSpeed;
    public int moveThirdSpeed;

    // Use this for initialization
    void Start() {

        myRB = GetComponent<Rigidbody2D>();

        myRB.velocity = new Vector2(startSpeed * Time.deltaTime, 0);
    }

    void FixedUpdate() {

        if (firstStage) {
            // Time.deltaTime here is the fixed step, so with a 0.02 s step a speed of 100 gives 2
            // units per second.
            myRB.velocity = new Vector2(moveFirstSpeed * Time.deltaTime, 0);
        }
        if (secondStage) {
            myRB.velocity = new Vector2(moveSecondSpeed * Time.deltaTime, 0);
        }
        if (thirdStage) {
            myRB.velocity = new Vector2(moveThirdSpeed * Time.deltaTime, 0);
        }
    }
}
