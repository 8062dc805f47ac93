/*
 * Gives an orb 40 health that player weapons reduce on contact. It tints the orb red for five
 * physics steps after each hit and removes it once health reaches zero.
 */
using UnityEngine;

public class PurpleOrb : MonoBehaviour {
	
	SpriteRenderer mySR;
    bool hit;
    int gotHit;

    int health;

    // Use this for initialization
    void Start () {
        health = 40;
        mySR = gameObject.GetComponent<SpriteRenderer>();
    }
	
	void FixedUpdate () {
        if (health <= 0) {
            // Called every step until removal, with each call scheduling destruction 0.2 seconds
            // out.
            Destroy(gameObject, 0.2f);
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
                // After the flash the sprite is set to black rather than to a stored colour.
                mySR.color = Color.black;
                hit = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        // Uses the same damage table as the bosses but with no intro check. 40 health falls to two
        // TornadoBlasts (50) or fourteen Lazers (42).
        if (target.gameObject.tag == "Lazer")
        {
            hit = true;
            gotHit = 5;
            health -= 3;
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            hit = true;
            gotHit = 5;
            health -= 4;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            hit = true;
            gotHit = 5;
            health -= 5;
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            hit = true;
            gotHit = 5;
            health -= 6;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            hit = true;
            gotHit = 5;
            health -= 10;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            hit = true;
            gotHit = 5;
            health -= 25;
        }
    }
}
