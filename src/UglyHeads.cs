/*
 * Runs a timed enemy head through three phases: it appears, chases the player, then shrinks away,
 * driven by two counters that drop once per physics step. It spawns at zero scale with its
 * collider off, so nothing can touch it until followPlayerTimer runs out; while that counter is at
 * or below 50 it flashes and grows. When the counter reaches zero, the head chases the player and
 * can be damaged. When leaveTimer reaches zero, the head shrinks and its collider is turned off
 * again. Trigger hits lower health and start a short white flash; at zero health it drops an item,
 * scores and is destroyed, and otherwise it is removed after 8 s.
 */
using UnityEngine;

public class UglyHeads : MonoBehaviour {
    private Color origColor;

    public int health;

    public GameObject powerForPlayer;
    public GameObject powerThingBig;
    public GameObject powerThingSmall;
    public GameObject blood;

    /// <summary>
    /// Number of fixed steps a hit flash stays white; reset to 2 after each flash.
    /// </summary>
    int gotHit = 2;

    /// <summary>
    /// Per-step MoveTowards distances used while chasing, chosen by whether the player is to the
    /// right of the head, level with it, or to the left.
    /// </summary>
    public float goRight;
    public float equalToo;
    public float goLeft;

    Rigidbody2D myRB;
    SpriteRenderer mySR;

    GMTWELVE gameManager;

    public Material material;
    public Material spriteMaterial;

    /// <summary>
    /// Both timers count fixed steps, not seconds, and stop at zero.
    /// </summary>
    public int leaveTimer;
    public int followPlayerTimer;

    private bool hit;
    bool readyToTurn;
    bool facingLeft = true;

    void Start () {
        gameManager = GameObject.Find("GameManager").GetComponent<GMTWELVE>();
        GetComponent<CircleCollider2D>().enabled = false;
        transform.localScale = new Vector2 (0, 0);
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
        Destroy(gameObject, 8f);
        GetComponent<CircleCollider2D>().enabled = false;
    }

    void FixedUpdate () {

        if (health <= 0)
        {
            // With int bounds, Random.Range excludes the maximum, so randomInt is always 0 and a
            // drop roll always happens; randomHealthDrop falls between 0 and 99.
            int randomInt = Random.Range(0, 1);
            int randomHealthDrop = Random.Range(0, 100);

            if (randomInt == 0)
            {
                  // A roll of 0-45 drops powerThingBig, 46-90 drops powerThingSmall, and 99 drops
                  // powerForPlayer; 91 to 98 drop nothing.
                  if (randomHealthDrop >= 0 && randomHealthDrop <= 45)
                    {
                        Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                    }

                  if (randomHealthDrop >= 46 && randomHealthDrop <= 90)
                    {
                        Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                    }

                  if (randomHealthDrop >= 99 && randomHealthDrop <= 100)
                    {
                        Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                    }
            }
                AddScore();
                Instantiate (blood, transform.position, Quaternion.identity);
                Destroy(gameObject);
                // Destroy takes effect only at the end of the frame. Disabling stops later
                // FixedUpdate calls before then, so the drop and score are not repeated, though
                // the rest of this call still runs.
                enabled = false;
        }

        if (followPlayerTimer > 0) {
            followPlayerTimer--;
        }

        // Flash-and-grow phase: the scale moves 0.05 per step toward 0.5, so growing from zero
        // takes 10 steps. From followPlayerTimer 20 down, the normal material and color return.
        if (followPlayerTimer <= 50) {
            mySR.material = material;
            mySR.color = Color.white;
            // Growth stops once chasing starts, so it cannot undo the x mirroring applied by Flip.
            if (!readyToTurn)
            {
              transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2 (.5f, .5f), .05f);
            }
        }

        if (followPlayerTimer <= 20) {
            mySR.material = spriteMaterial;
            mySR.color = origColor;
        }

        // At zero the collider is enabled, and the chase then repeats on every following step.
        if (followPlayerTimer <= 0) {
            readyToTurn = true;
            GetComponent<CircleCollider2D>().enabled = true;

            // facingLeft starts true, so the head mirrors itself the first time the player is to
            // its right.
            if (GameObject.Find("BlueHeadPlayer").transform.position.x > transform.position.x && facingLeft) {Flip();}

            if (GameObject.Find("BlueHeadPlayer").transform.position.x < transform.position.x && !facingLeft) {Flip();}

            if (transform.position.x < GameObject.Find("BlueHeadPlayer").transform.position.x) {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("BlueHeadPlayer").transform.position, goRight);
            }

            if (transform.position.x == GameObject.Find("BlueHeadPlayer").transform.position.x) {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("BlueHeadPlayer").transform.position, equalToo);
            }

            if (transform.position.x > GameObject.Find("BlueHeadPlayer").transform.position.x) {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("BlueHeadPlayer").transform.position, goLeft);
            }
                followPlayerTimer = 0;
        }


        if (leaveTimer > 0) {
            leaveTimer--;
        }

        // The leaving phase can overlap the chase. It turns the collider off and shrinks the scale
        // by 0.05 per step toward zero, including a mirrored negative x.
        if (leaveTimer <= 0) {
            mySR.material = material;
            mySR.color = Color.white;
            transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2 (0, 0), .05f);
            GetComponent<CircleCollider2D>().enabled = false;
            leaveTimer = 0;
        }

        // A hit shows white for two steps (gotHit goes 2, 1, 0), then the original color and
        // material return.
        if (hit)
        {

            mySR.color = Color.white;
            mySR.material = material;

            if (gotHit > 0)
            {
                gotHit--;
            }

            if (gotHit <= 0)
            {
                mySR.color = origColor;
                mySR.material = spriteMaterial;
                hit = false;
                gotHit = 2;
            }

        }

    }

    /// <summary>
    /// Negates only the x scale to mirror the sprite, and keeps facingLeft matching it.
    /// </summary>
    void Flip ()
    {

        facingLeft = !facingLeft;

        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void AddScore () {
        gameManager.GmAddScore();
    }

    void AddBloodToMeter() {
        gameManager.AddBloodPoints();
    }

    /// <summary>
    /// Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
    /// TornadoBlast 25. The death check runs on the next FixedUpdate.
    /// </summary>
    void OnTriggerEnter2D (Collider2D target) {
        if (target.gameObject.tag == "Lazer")
        {
            health = health - 3;
            hit = true;
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            health = health - 4;
            hit = true;
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health = health - 5;
            hit = true;
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health = health - 6;
            hit = true;
        }

        if (target.gameObject.tag == "PowerBlast")
        {
            health = health - 10;
            hit = true;
        }

        if (target.gameObject.tag == "TornadoBlast")
        {
            health = health - 25;
            hit = true;
        }
    }

}
