/*
 * Moves a shark right on one of six random diagonal velocities and destroys it once it is 12 units
 * right of the "Main Camera" object. Until it catches someone, its CircleCollider2D is off while
 * the "BlueHeadPlayer" MyController has caught set, so it cannot trigger on a player who is
 * already held. On touching a "Player"-tagged object it stops and sets gotPlayer. From then on it
 * pins the player to itself, rides with the camera for moveToMainSharkTimer steps and moves to
 * "SHARKBOSSHEAD". Within 2 units of it, the shark clears caught, flags the SharkBoss and destroys
 * itself.
 */
using UnityEngine;

public class SharkBlast : MonoBehaviour
{
    public int biteTimer = 20;
    public int moveToMainSharkTimer = 50;
    public int dieOffTimer = 50;

    Rigidbody2D myRB;
    SpriteRenderer mySR;
    public int moveSpeed;
    public bool spawnAnotherShark = true;
    public Sprite biteImage;
    public bool gotPlayer;
    public bool gotPlayerLate;
    bool splash = true;
    public GameObject splashEffect;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();

        // Random.Range with int arguments excludes the max, so upandDown is 0 to 5, one per case
        // below. Every case uses 250 as the horizontal factor and differs only in the vertical
        // one, each scaled by fixedDeltaTime; if that is 0.02, case 3 gives a velocity of (5, 3).
        int upandDown = Random.Range(0, 6);

        switch (upandDown)
        {
            case 0:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, -50f * Time.fixedDeltaTime);
                    break;
                }
            case 1:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, -25f * Time.fixedDeltaTime);
                    break;
                }
            case 2:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, 50f * Time.fixedDeltaTime);
                    break;
                }
            case 3:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, 150f * Time.fixedDeltaTime);
                    break;
                }
            case 4:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, 75f * Time.fixedDeltaTime);
                    break;
                }
            case 5:
                {
                    myRB.velocity = new Vector2(250f * Time.fixedDeltaTime, 25f * Time.fixedDeltaTime);
                    break;
                }
        }
    }

    void FixedUpdate()
    {
        if (transform.position.x >= GameObject.Find("Main Camera").transform.position.x + 12)
        {
            Destroy(this.gameObject);
        }
        if (!gotPlayer)
        {
            if (GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().caught)
            {
                GetComponent<CircleCollider2D>().enabled = false;
            }
            else if (!GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().caught)
            {
                GetComponent<CircleCollider2D>().enabled = true;
            }
        }
        if (gotPlayer)
        {
            GameObject.Find("BlueHeadPlayer").transform.position = transform.position;
            GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().caught = true;
            // moveToMainSharkTimer counts physics steps. While it is positive the shark matches
            // the camera's velocity; once it hits 0 it is held at 0, and the shark steps 0.08
            // units per step toward the boss head.
            if (moveToMainSharkTimer > 0)
            {
                myRB.velocity = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity;
                moveToMainSharkTimer -= 1;
            }
            if (moveToMainSharkTimer <= 0)
            {
                myRB.velocity = Vector2.zero;
                myRB.transform.position = Vector2.MoveTowards(myRB.transform.position, GameObject.Find("SHARKBOSSHEAD").transform.position, .08f);
                GameObject.Find("SHARKBOSSHEAD").GetComponent<SharkBoss>().chewPlayerUp = true;
                moveToMainSharkTimer = 0;
            }
            // This runs on every held step, including the camera-riding phase, so it fires as soon
            // as the shark is less than 2 units right of the boss head or anywhere left of it.
            if (myRB.transform.position.x <= GameObject.Find("SHARKBOSSHEAD").transform.position.x + 2)
            {
                GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().caught = false;
                GameObject.Find("SHARKBOSSHEAD").GetComponent<SharkBoss>().stopChewingHim = true;
                Destroy(this.gameObject);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            myRB.velocity = Vector2.zero;
            gotPlayer = true;
            GameObject.Find("SHARKBOSSHEAD").GetComponent<SharkBoss>().chewPlayerUp = true;
        }
    }
}
