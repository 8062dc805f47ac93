/*
 * Acts as a damageable part of a snake. Hits lower this part's health and flash the parent's
 * sprite with materials held by the SnakeFront found on this object or a parent. At zero health
 * the whole parent object is destroyed, with blood left at this part's position.
 */
using UnityEngine;

public class SnakeDestroy : MonoBehaviour {
    public int health;
    public GameObject blood;
    SpriteRenderer snakeSR;
    bool hit;
    int gotHit = 2;

    // Use this for initialization
    void Start () {
        // The flashed renderer belongs to the parent, so this script needs a parent with a
        // SpriteRenderer.
        snakeSR = transform.parent.gameObject.GetComponent<SpriteRenderer>();
    }
	
	void FixedUpdate () {
        if (health <= 0)
        {
            Instantiate(blood, transform.position, Quaternion.identity);
            Destroy(transform.parent.gameObject);
        }

        if (hit)
        {
            snakeSR.material = GetComponentInParent<SnakeFront>().material;
            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                // Swaps back after two steps and resets gotHit there, so a hit during the flash
                // does not extend it.
                snakeSR.material = GetComponentInParent<SnakeFront>().spriteMaterial;
                hit = false;
                gotHit = 2;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
		// Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
		// TornadoBlast 25.
		if(target.gameObject.tag == "Lazer"){
			health = health - 3;
            hit = true;
		}
		if(target.gameObject.tag == "PowerLazer"){
			health = health - 4;
            hit = true;
		}
		if(target.gameObject.tag == "RegSonicBoom"){
			health = health - 5;
            hit = true;
		}
		if(target.gameObject.tag == "PowerSonicBoom"){
			health = health - 6;
            hit = true;
		}
		if(target.gameObject.tag == "PowerBlast"){
			health = health - 10;
            hit = true;
		}
		if(target.gameObject.tag == "TornadoBlast"){
			health = health - 25;
            hit = true;
		}
    }
}
