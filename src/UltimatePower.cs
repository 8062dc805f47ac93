/*
 * Makes an effect follow the camera's movement while growing toward three times scale and cycling
 * through three colours on a five-step loop.
 */
using UnityEngine;

public class UltimatePower : MonoBehaviour
{

    private Rigidbody2D myRB;
    private SpriteRenderer mySR;
    private Transform myT;
    public int flashENDTimer = 5;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myT = GetComponent<Transform>();
    }

    void FixedUpdate()
    {
        // The camera is looked up by name on every step, and it needs a Rigidbody2D for this call
        // to work.
        myRB.velocity = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity;
        // A Lerp factor of 0.05 closes 5% of the remaining gap each step, so the scale approaches
        // 3 but never lands on it exactly.
        myT.localScale = Vector2.Lerp(myT.localScale, new Vector2(3f, 3f), 0.05f);
        //oscillate colors

        if (flashENDTimer > 0)
        {
            flashENDTimer--;
        }

        // The timer is decremented before these tests and reset at 0, so each loop sees 4, 3, 2,
        // 1, 0: one step of the first colour, two of the second and two of the third.
        if(flashENDTimer >= 4 && flashENDTimer <= 5)
        {
            mySR.color = new Color(255, 0, 255, 1);
        }
        if (flashENDTimer >= 2 && flashENDTimer <= 3)
        {
            mySR.color = new Color(0, 255, 255, 1);
        }
        if (flashENDTimer >= 0 && flashENDTimer <= 1)
        {
            mySR.color = new Color(1, 58 / 255f, 0, 1);
        }
        
        if(flashENDTimer <= 0)
        {
            flashENDTimer = 5;
        }

    }
}
