/*
 * Runs a ram boss fight as a set of frame-counted phases inside FixedUpdate: waiting, intro,
 * opening, shooting and death. The battle starts once the camera reaches startBattleSpot. After
 * introTimer runs out, the boss switches between an opening countdown and a shooting phase. In the
 * shooting phase it fires up, middle and down blasts in rotation and turns on its jaw collider.
 * Trigger hits lower health and start a short material flash, and health at or below zero starts a
 * slow-motion explosion sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class RAMBoss : MonoBehaviour {
	/// <summary>
	/// Also sets the slider's maximum in Start, so whatever value health has at that point reads as
	/// a full bar.
	/// </summary>
	public int health;
	public Slider healthBar;
	public GameObject jawCollider;
	public GameObject explosionNew;
    public GameObject explosion;
    private Rigidbody2D myRB;
    private SpriteRenderer mySR;
    private Animator myAnim;
    public Material material;
    public Material spriteMaterial;
    /// <summary>
    /// Counted in physics steps. It is reset to 500 each time a shooting phase begins, and the glow
    /// shows during its last 250 steps.
    /// </summary>
    public int openTimer;
    /// <summary>
    /// Physics steps left in the current shooting phase. It is reset to 750 when the phase ends.
    /// </summary>
    public int goBack;
    public GameObject ramGlowStart;
    public GameObject ramGlowBlast;
    public GameObject ramUpBlast;
    public GameObject ramMiddleBlast;
    public GameObject ramDownBlast;
    /// <summary>
    /// Set after a blast fires. The next step then moves the rotation one step along (up, then
    /// middle, then down, then up again) before the next shot.
    /// </summary>
    public bool checkBlast;
    public bool upBlast = true;
    public bool middleBlast;
    public bool downBlast;
    public GameObject cameraGO;
    public GameObject startBattleSpot;
    public bool startBattle;
    public bool shooting;
    public int shootTimer;
    public int howFastToShoot;
    public int introTimer;
    /// <summary>
    /// Number of slowed steps before the explosions start on death.
    /// </summary>
    public int cutSceneTimer = 3;
    public bool intro = true;
    private bool hit;
    /// <summary>
    /// Steps the hit material stays on. It is restored to 3 after each flash.
    /// </summary>
    private int gotHit = 3;

	void Start ()
    {
        healthBar.maxValue = health;
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();

        jawCollider.SetActive(false);
	}
	
	void FixedUpdate ()
    {
		healthBar.value = health;

        // The death branch runs every step while health is at or below 0. Setting openTimer to 500
        // each time keeps the opening countdown from ever reaching zero.
        if (health <= 0)
        {
            ramGlowStart.SetActive(false);

            openTimer = 500;
            GetComponent<CircleCollider2D>().enabled = false;

            // For the first 3 steps, time is slowed to 0.3 to give a brief slow-motion moment.
            if(cutSceneTimer > 0)
            {
                cutSceneTimer -= 1;
                Time.timeScale = 0.3f;
            }
            // From here on, two explosions spawn at random offsets around the boss on every step.
            // This continues until the delayed Destroy removes the boss two seconds later.
            // Time.timeScale is put back to 1 here, because nothing else resets it.
            if(cutSceneTimer <= 0)
            { 
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-3f, 4f), transform.position.y + Random.Range(-2f, 6f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-3f, 4f), transform.position.y + Random.Range(-2f, 6f)), Quaternion.identity);
                GetComponent<CircleCollider2D>().enabled = false;
                Destroy(GameObject.Find("RAMBOSSHP"));
                Time.timeScale = 1;
                Destroy(gameObject, 2f); 
            }
        }

        // This uses Unity's object truth test, so an unassigned or destroyed spot skips the check.
        // Once startBattle is true, this code never sets it back to false.
        if(startBattleSpot)
        {
            if (cameraGO.transform.position.x >= startBattleSpot.transform.position.x)
            {
                startBattle = true; 
            }
        }

        // introTimer counts down one per step. When it reaches 0, intro ends and is never turned
        // back on.
        if(intro && startBattle)
        {
            if(introTimer > 0)
            {
                introTimer -= 1;
            }
            if(introTimer <= 0)
            {
                intro = false;
                introTimer = 0;
            }
        }

        if(!intro && startBattle)
        {
            // Opening phase: the jaw collider is off while openTimer counts down. At 0 the
            // Blasting animation starts, and the countdown is re-armed for the next cycle.
            if(!shooting)
            {
                jawCollider.SetActive(false); 
                if(openTimer > 0)
                {
                    openTimer -= 1;
                }
                // The glow is shown while openTimer is between 1 and 250, so only in the second
                // half of the 500-step countdown.
                if (openTimer > 0 && openTimer <= 250)
                    ramGlowStart.SetActive(true);
                if (openTimer <= 0)
                {
                    myAnim.SetBool("Blasting", true);

                    ramGlowStart.SetActive(false);
                    shooting = true;
                    openTimer = 500;
                }
            }

            if(shooting)
            {
                jawCollider.SetActive(true);
                // Moves to the next blast type in the rotation after a shot. Because this runs
                // before the firing check, a blast fired in one step changes the type on the
                // following step. Example: up fires, the next step switches to middle, and middle
                // fires once shootTimer has counted down from howFastToShoot.
                if (checkBlast)
                {
                    if (upBlast)
                    {
                        upBlast = false;
                        middleBlast = true;
                        checkBlast = false;
                    }
                    else if (middleBlast)
                    {
                        middleBlast = false;
                        downBlast = true;
                        checkBlast = false;
                    }
                    else if (downBlast)
                    {
                        downBlast = false;
                        upBlast = true;
                        checkBlast = false;
                    }
                }
                if(shootTimer > 0)
                {
                    shootTimer -= 1;
                }
                if(shootTimer <= 0)
                {
                    // Only the one flag left true by the rotation is normally set, so one blast
                    // spawns per shot. All three types spawn at the same point, 3 units left of
                    // and 3 units above the boss.
                    if(!checkBlast)
                    {
                        if (upBlast == true)
                        {
                            Instantiate(ramUpBlast, new Vector2(transform.position.x - 3, transform.position.y + 3), Quaternion.identity);
                            checkBlast = true;
                        }
                        if (middleBlast == true)
                        {
                            Instantiate(ramMiddleBlast, new Vector2(transform.position.x - 3, transform.position.y + 3), Quaternion.identity);
                            checkBlast = true;
                        }
                        if (downBlast == true)
                        {
                            Instantiate(ramDownBlast, new Vector2(transform.position.x - 3, transform.position.y + 3), Quaternion.identity);
                            checkBlast = true;
                        }

                        shootTimer = howFastToShoot;
                    }
                }

                // The shooting phase ends after goBack steps. It resets to 750 and sets shootTimer
                // to 20, so the first shot of the next shooting phase comes 20 steps in.
                if(goBack > 0)
                {
                    goBack -= 1;
                }
                if(goBack <= 0)
                {
                    myAnim.SetBool("Blasting", false);

                    shooting = false;
                    goBack = 750;
                    shootTimer = 20;
                }
            }
        }

        // Shows the hit material for 3 steps, then restores spriteMaterial and re-arms the
        // counter.
        if(hit == true)
        {
            mySR.color = Color.white;
            mySR.material = material;
            if (gotHit > 0)
                gotHit -= 1;
            if (gotHit <= 0)
            {
                mySR.color = Color.white;
                mySR.material = spriteMaterial;
                gotHit = 3;
                hit = false;
            }
        }
    }

    /// <summary>
    /// Each projectile tag takes off a fixed amount of damage, from 3 for "Lazer" up to 25 for
    /// "TornadoBlast". Health is not clamped, so it can go below zero.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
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
        if(target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
            hit = true;
        }
    }
}
