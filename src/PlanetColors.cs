/*
 * Cycles the sprite's tint on a 14-step countdown: the timer falls by one each physics step, a new
 * color is applied at each even value from 12 down to 2, and on reaching zero it restarts at 14,
 * so each color holds for two steps.
 */
using UnityEngine;

public class PlanetColors : MonoBehaviour
{
    SpriteRenderer mySR;
    int colorTimer;

    // Start is called before the first frame update
    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        if (colorTimer > 0) 
        {
            colorTimer--;
        }

        if (colorTimer == 14)
        {

            mySR.color = Color.magenta;

        }

        if (colorTimer == 12)
        {

            mySR.color = Color.cyan;

        }

        if (colorTimer == 10)
        {

            mySR.color = Color.gray;

        }

        if (colorTimer == 8)
        {

            mySR.color = Color.green;

        }

        if (colorTimer == 6)
        {

            mySR.color = Color.blue;

        }

        if (colorTimer == 4)
        {

            mySR.color = Color.yellow;

        }

        if (colorTimer == 2)
        {

            mySR.color = Color.red;

        }

        if (colorTimer <= 0) 
        {

            colorTimer = 14;

        }
    }
}
