/*
 * Sends a projectile left along one of four equally likely paths chosen in Start: straight, or
 * down-left for the steps held in middleTimer, bottomTimer or bottomSecondTimer before levelling
 * out.
 */
using UnityEngine;

public class RamBlast : MonoBehaviour
{
    Rigidbody2D myRB;

    public int middleTimer;
    public int bottomTimer;
    public int bottomSecondTimer;

    public bool moveOne;
    public bool moveTwo;
    public bool moveThree;
    public bool moveFour;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();

        switch (Random.Range(0,4))
        {
            case 0:

                moveOne = true;

                break;

            case 1: 

                moveTwo = true;

                break;

            case 2:

                moveThree = true;

                break;

            case 3:

                moveFour = true;

                break;
        }

    }

    private void FixedUpdate()
    {
        // Removal after 5 seconds is requested again on every physics step.
        Destroy(gameObject, 5);
        if (moveOne)
        {
            // Set once; the Rigidbody2D keeps the velocity after moveOne clears. Time.deltaTime
            // here is the fixed step, so at 0.02 s this is 4 units per second leftward.
            myRB.velocity = new Vector2(-200 * Time.deltaTime, 0);

            moveOne = false;
        }

        // Diagonal paths fall at twice their leftward rate while the timer runs; a timer of 10
        // gives nine steps of diagonal velocity, because on the tenth the count reaches 0 and the
        // straight velocity overwrites it in the same step. A timer already at 0 goes straight at
        // once.
        if (moveTwo)
        {
            if (middleTimer > 0)
            {
                middleTimer--;
                myRB.velocity = new Vector2(-200 * Time.deltaTime, -400 * Time.deltaTime);
            }

            if (middleTimer <= 0)
            {
                myRB.velocity = new Vector2(-200 * Time.deltaTime, 0);
                middleTimer = 0;
                moveTwo = false;
            }
        }

        if (moveThree)
        {
            if (bottomTimer > 0)
            {
                bottomTimer--;
                myRB.velocity = new Vector2(-200 * Time.deltaTime, -400 * Time.deltaTime);
            }

            if (bottomTimer <= 0)
            {
                myRB.velocity = new Vector2(-200 * Time.deltaTime, 0);
                bottomTimer = 0;
                moveThree = false;
            }
        }

        if (moveFour)
        {
            if (bottomSecondTimer > 0)
            {
                bottomSecondTimer--;
                myRB.velocity = new Vector2(-200 * Time.deltaTime, -400 * Time.deltaTime);
            }

            if (bottomSecondTimer <= 0)
            {
                myRB.velocity = new Vector2(-200 * Time.deltaTime, 0);
                bottomSecondTimer = 0;
                moveFour = false;
            }
        }
    }
}
