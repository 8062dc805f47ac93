/*
 * Sways a menu object side to side with a step counter: each physics step `moving` drops by one,
 * the Rigidbody2D is pushed left while it is above 70 and right while it is below 70, and at zero
 * the count restarts from 150.
 */
using UnityEngine;

public class MenuMove : MonoBehaviour
{
    private Transform myT;
    private Transform leftSpot;
    private Transform rightSpot;
    public int moving = 80;

    // Start is called before the first frame update
    void Start()
    {
        myT = GetComponent<Transform>();
        leftSpot = GetComponent<Transform>();
        leftSpot.position = new Vector2(leftSpot.position.x - 100, leftSpot.position.y);

        rightSpot = GetComponent<Transform>();
        rightSpot.position = new Vector2(rightSpot.position.x + 100, rightSpot.position.y);
    }

    void FixedUpdate()
    {
        if (moving > 0)
        {
            moving--;
        }
        // From the starting 80 this gives about 9 steps left, then about 70 right; later cycles
        // run about 80 left and 70 right. At exactly 70 neither branch runs, so the previous
        // velocity carries on.
        if (moving > 70)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-50 * Time.deltaTime, 0);
        }
        if (moving < 70)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(50 * Time.deltaTime, 0);
        }
        if (moving <= 0)
        {
            moving = 150;
        }
    }
}
