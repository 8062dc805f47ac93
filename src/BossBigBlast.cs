/*
 * Each physics step, sets the velocity to moveX and moveY times the fixed step (200 at 0.02 s
 * gives 4 units/s), and destroys the blast after 8 s.
 */
using UnityEngine;

public class BossBigBlast : MonoBehaviour
{
    Rigidbody2D myRB;

    public int moveX;
    public int moveY;

    // Use this for initialization
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();

        Destroy(this.gameObject, 8f);
    }
    void FixedUpdate()
    {
        myRB.velocity = new Vector2(moveX * Time.deltaTime, moveY * Time.deltaTime);
    }
}
