/*
 * Blinks the sprite. Starting from 3, one step shows spriteMaterial in white (3 to 2); the next
 * counts to 1, switches to the red material and rearms to 3, so the look flips every physics step.
 */
using UnityEngine;

public class BlastBlink : MonoBehaviour
{
    public int blinkTime;
    public Material material;
    public Material spriteMaterial;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	void FixedUpdate ()
    {
		if (blinkTime > 0)
        {
            GetComponent<SpriteRenderer>().material = spriteMaterial;
            GetComponent<SpriteRenderer>().color = Color.white;
            blinkTime--;
        }
        if (blinkTime <= 1)
        {
            GetComponent<SpriteRenderer>().material = material;
            GetComponent<SpriteRenderer>().color = Color.red;
            blinkTime = 3;
        }
	}
}
