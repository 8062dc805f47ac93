/*
 * Bobs an object between the fireTop and fireBottom markers, starting in a random vertical
 * direction and reversing its Rigidbody2D velocity whenever it passes either marker.
 */
using UnityEngine;

public class IntroFireGlow : MonoBehaviour
{
    private Rigidbody2D myRB;
    public GameObject fireTop;
    public GameObject fireBottom;

    private void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        switch (Random.Range(0, 2))
        {
            case 0:
                {
                    // The speed is 100 times Time.deltaTime, so it depends on the frame time when
                    // the velocity is set.
                    myRB.velocity = new Vector2(0f, -100f * Time.deltaTime);
                    break;
                }
            case 1:
                {
                    myRB.velocity = new Vector2(0f, 100f * Time.deltaTime);
                    break;
                }
        }
    }

    private void FixedUpdate()
    {
        // Velocity changes only once the object is past a marker, so it overshoots slightly before
        // turning.
        if (transform.position.y > fireTop.transform.position.y)
        {
            myRB.velocity = new Vector2(0f, -100f * Time.deltaTime);
        }
        if (transform.position.y < fireBottom.transform.position.y)
        {
            myRB.velocity = new Vector2(0f, 100f * Time.deltaTime);
        }
    }
}
