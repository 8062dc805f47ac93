/*
 * Lowers health by a fixed amount per projectile tag. For 3 physics steps after a hit, it tints
 * the sprite red and swaps in the flash material, then restores white and spriteMaterial.
 */
using UnityEngine;

public class WolfBrain : MonoBehaviour
{
    bool hit = false;
    int gotHit = 3;
    public int health;
    SpriteRenderer mySR;
    public Material material;
    public Material spriteMaterial;

    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// gotHit counts down from 3, and on the step it reaches 0 the sprite is restored and the count
    /// reset. Hits during the flash do not restart it.
    /// </summary>
    void FixedUpdate()
    {
        if (hit)
        {
            mySR.color = Color.red;
            mySR.material = material;
            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                mySR.color = Color.white;
                mySR.material = spriteMaterial;
                hit = false;
                gotHit = 3;
            }
        }
    }
    /// <summary>
    /// Damage amounts per tag are 3, 4, 5, 6, 10 and 25; unmatched tags leave health and hit
    /// unchanged.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
            hit = true;
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
            hit = true;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
            hit = true;
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
            hit = true;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
            hit = true;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;
        }
    }
}
