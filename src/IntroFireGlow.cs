using System;
using UnityEngine;

public class IntroFireGlow : MonoBehaviour
{
    private Rigidbody2D myRB;
    public GameObject fireTop;
    public GameObject fireBottom;

    private void Start()
    {
        this.myRB = base.GetComponent<Rigidbody2D>();
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                {
                    // Picks a random starting direction. In Start, deltaTime is the frame time, so
                    // this first speed can differ from the one set at the bounds.
                    this.myRB.velocity = new Vector2(0f, -100f * Time.deltaTime);
                    break;
                }
            case 1:
                {
                    this.myRB.velocity = new Vector2(0f, 100f * Time.deltaTime);
                    break;
                }
        }
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, deltaTime equals the fixed step, so with 0.02 s the speed is 2
        // units/s. Direction flips only after passing a bound, so the glow can overshoot by one
        // step.
        if (base.transform.position.y > this.fireTop.transform.position.y)
        {
            this.myRB.velocity = new Vector2(0f, -100f * Time.deltaTime);
        }
        if (base.transform.position.y < this.fireBottom.transform.position.y)
        {
            this.myRB.velocity = new Vector2(0f, 100f * Time.deltaTime);
        }
    }
}
