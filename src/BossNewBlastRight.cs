/*
 * Launches right once, at 200 times the delta time in Start (4 units/s at 0.02 s). Its scale eases
 * 8% per step toward 1, and it is destroyed after 5 s.
 */
using UnityEngine;

public class BossNewBlastRight : MonoBehaviour {

    Rigidbody2D myRB;

    // Use this for initialization
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();

        myRB.velocity = new Vector2(200f * Time.deltaTime, 0f);

        Destroy(this.gameObject, 5f);
    }

    void FixedUpdate()
    {
        transform.localScale = Vector2.Lerp(transform.localScale, new Vector2(1f, 1f), .08f);
    }
}
