/*
 * Controls a stationary sand boss that appears once the camera gets within 13 units of it. It then
 * fires two staggered volleys of green blasts from eyeSpot. It takes damage only once the camera
 * has reached endSpot, flashes a hit material, and fades out and is destroyed when health runs
 * out. All timing is counted in physics steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandBoss : MonoBehaviour {
    private Color myColor;
    private Color origColor;
    public Material material;
    public Material spriteMaterial;
    public Slider healthBar;
    public Transform endSpot;
    public Transform cameraT;
    private Animator myAnim;
    public GameObject greenBlast0;
    public GameObject greenBlast1;
    public GameObject greenBlast2;
    public GameObject greenBlast3;
    public GameObject greenBlast4;
    public GameObject greenBlast11;
    public GameObject greenBlast22;
    public GameObject greenBlast33;
    public GameObject greenBlast00;
    public Transform eyeSpot;

    private bool hit;
    /// <summary>
    /// Steps remaining in the current hit flash. It starts at 0 and is set to 5 by each damaging
    /// hit.
    /// </summary>
    private int gotHit;
    public bool playerHere;

    /// <summary>
    /// The first volley fires every 100 steps. The second counts down by 2 from 400, so it also
    /// fires every 200 steps.
    /// </summary>
    private int shootTimer = 100;
    private int shootTimerTwo = 400;

    public int health = 100;
    private SpriteRenderer mySR;

    // Use this for initialization
    void Start ()
    {
        healthBar.maxValue = health;
        myColor = gameObject.GetComponent<SpriteRenderer>().color; // Shows the sprite's color
        mySR = gameObject.GetComponent<SpriteRenderer>();
        myAnim = gameObject.GetComponent<Animator>();
        origColor = mySR.color;
    }
	
	void FixedUpdate ()
    {
        healthBar.value = health;
        // Once the camera's x is within 13 units to the left of the boss, the animator and sprite
        // are switched on. Nothing here turns playerHere back off.
        if (cameraT.position.x >= transform.position.x - 13)
        {
            myAnim.enabled = true;
            mySR.enabled = true;
            playerHere = true; 
        }

        if (playerHere)
        {
            // This runs every step while health is at or below 0. Each step moves the alpha 5% of
            // the way toward 0 and schedules the health bar Slider component and the boss for
            // destruction after 2 and 3 seconds. Shooting continues during the fade.
            if (health <= 0)
            {
                Color c = new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0f);
                mySR.color = Color.Lerp(mySR.color, c, 0.05f);
                Destroy(healthBar, 2f);
                Destroy(gameObject, 3f);
            }

            if (shootTimer > 0)
            {
                shootTimer -= 1;
            }
            if (shootTimer <= 0)
            {
                // All five blasts of the first volley spawn at the same point, 1 unit left of and
                // half a unit above eyeSpot.
                Instantiate(greenBlast0, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                Instantiate(greenBlast2, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                Instantiate(greenBlast4, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                Instantiate(greenBlast22, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                Instantiate(greenBlast00, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                shootTimer = 100;
            }

            if (shootTimerTwo > 0)
            {
                shootTimerTwo -= 2;
            }
            if (shootTimerTwo <= 0)
            {
                Instantiate(greenBlast1, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                Instantiate(greenBlast33, new Vector2(eyeSpot.position.x - 1, eyeSpot.position.y + 0.5f), Quaternion.identity);
                shootTimerTwo = 400;
            }

            // The flash is shown only while alive, so it does not interfere with the death fade's
            // color change.
            if (health > 0)
            {
                if (hit == true)
                {
                    mySR.color = Color.white;
                    mySR.material = material;

                    if (gotHit > 0)
                        gotHit -= 1;
                    if (gotHit <= 0)
                    {
                        mySR.color = origColor;
                        mySR.material = spriteMaterial;
                        hit = false;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        // Each damage tag only counts once the camera is within 1 unit of endSpot's x or beyond
        // it. Earlier hits are ignored completely, with no flash and no damage.
        if (target.gameObject.tag == "Lazer")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 3;
            }
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 4;
            }
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 5;
            }
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 6;
            }
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 10;
            }
        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            if (cameraT.position.x >= endSpot.position.x - 1)
            {
                hit = true;
                gotHit = 5;
                health -= 25;
            }
        }
    }
}
