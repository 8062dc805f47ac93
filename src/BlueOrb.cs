/*
 * A destructible orb with 40 health. Tagged projectiles damage it, each hit shows red for four
 * physics steps before the orb turns black, and it is destroyed 0.2 s after health reaches zero or
 * less.
 */
using UnityEngine;

public class BlueOrb : MonoBehaviour {

    SpriteRenderer mySR;
    bool hit;
    int gotHit;
    int health;

    // Use this for initialization
    void Start ()
    {
        mySR = gameObject.GetComponent<SpriteRenderer>();
        health = 40;
    }
	
	void FixedUpdate ()
    {
        if (health <= 0)
        {
            Destroy(this.gameObject, 0.2f);
        }

        if (hit)
        {
            mySR.color = Color.red;

            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                mySR.color = Color.black;
                hit = false;
            }
        }
    }

    /// <summary>
    /// Damage by tag: Lazer 2, PowerLazer 3, RegSonicBoom 4, PowerSonicBoom 5, PowerBlast 10,
    /// TornadoBlast 25. For example, 20 Lazer hits or 2 TornadoBlasts destroy it, and each hit
    /// restarts the flash at 5.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            hit = true;

            gotHit = 5;

            health = health - 2;
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            hit = true;

            gotHit = 5;

            health = health - 3;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            hit = true;

            gotHit = 5;

            health = health - 4;
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            hit = true;

            gotHit = 5;

            health = health - 5;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            hit = true;

            gotHit = 5;

            health = health - 10;
        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            hit = true;

            gotHit = 5;

            health = health - 25;
        }
    }
}
