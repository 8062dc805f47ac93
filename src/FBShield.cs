/*
 * Makes a sprite blink every fixed step: it shows the original colour for one step, then fully
 * transparent, and repeats while intro stays true, since nothing here clears it.
 */
using UnityEngine;

public class FBShield : MonoBehaviour
{
    private Color origColor;
    private SpriteRenderer mySR;

    private bool intro = true;

    private int blinkTimer = 2;
    // Start is called before the first frame update
    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
    }

    private void FixedUpdate()
    {
        if (intro == true)
        {
            // The second countdown step restores the colour and then sets alpha to 0 in the same
            // call, so the sprite ends each pair of steps transparent.
            if (blinkTimer > 0)
            {
                blinkTimer--;
                mySR.color = origColor;
            }
            if (blinkTimer <= 0)
            {
                mySR.color = new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0);
                blinkTimer = 2;
            }
        }
    }
}
