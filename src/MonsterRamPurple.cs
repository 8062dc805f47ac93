/*
 * Drives a purple ram enemy. During its intro it copies the main camera's velocity so it travels
 * with the view. For a set number of physics steps after a player shot enters its trigger, it
 * tints red. Once in stage two, it also spawns horn blasts on a repeating countdown.
 * OnTriggerEnter2D only raises the hit flag, and FixedUpdate handles all timing and colour
 * changes.
 */
using UnityEngine;

public class MonsterRamPurple : MonoBehaviour
{
    private Rigidbody2D myRB;
    private GameObject cameraGO;
    private bool intro = true;
    private SpriteRenderer mySR;
    public bool hit;
    public int gotHit;
    public int redTime;
    public int hornTime;
    public int hornTimer;
    private bool stageTwo;
    public GameObject hornBlast;
    public Transform hornSpot;

    // Start is called before the first frame update
    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
        myRB = GetComponent<Rigidbody2D>();
        // Found by name, so the scene needs an object called Main Camera that has a Rigidbody2D,
        // because the intro movement reads it every step.
        cameraGO = GameObject.Find("Main Camera");
    }

    void FixedUpdate()
    {
        if(intro == true)
        {
            myRB.velocity = new Vector2(cameraGO.GetComponent<Rigidbody2D>().velocity.x, cameraGO.GetComponent<Rigidbody2D>().velocity.y);
        }

        if (stageTwo)
        {
            if (hornTimer > 0)
            {
                hornTimer--;
            }

            // As hornTimer counts down, a blast spawns at 100, 75, 50, 25 and 0. A hornTime of 150
            // gives five blasts per cycle, while a hornTime of 60 gives only three, at 50, 25 and
            // 0.
            if(hornTimer == 100)
            {
                Instantiate(hornBlast, new Vector2(hornSpot.position.x + 1, hornSpot.position.y - 2), Quaternion.identity);
            }
            if (hornTimer == 75)
            {
                Instantiate(hornBlast, new Vector2(hornSpot.position.x + 1, hornSpot.position.y - 2), Quaternion.identity);
            }
            if (hornTimer == 50)
            {
                Instantiate(hornBlast, new Vector2(hornSpot.position.x + 1, hornSpot.position.y - 2), Quaternion.identity);
            }
            if (hornTimer == 25)
            {
                Instantiate(hornBlast, new Vector2(hornSpot.position.x + 1, hornSpot.position.y - 2), Quaternion.identity);
            }

            if (hornTimer <= 0)
            {
                Instantiate(hornBlast, new Vector2(hornSpot.position.x + 1, hornSpot.position.y - 2), Quaternion.identity);
                hornTimer = hornTime;
            }
        }
        
        if (hit)
        { 
            // The red tint runs only during the intro. gotHit counts the red steps and is refilled
            // from redTime, so its starting inspector value sets the length of the first flash.
            if (intro)
            {
                mySR.color = Color.red;
                if (gotHit > 0)
                {
                    gotHit--;
                }
                if (gotHit <= 0)
                {
                    mySR.color = Color.white;
                    gotHit = redTime;
                    hit = false;
                }
            }
        }
    }


    void OnTriggerEnter2D(Collider2D target)
    {
        // Any of these five tags sets hit. Another hit while the ram is still red does not restart
        // the countdown.
        if (target.gameObject.tag == "Lazer")
        {
            hit = true;
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            hit = true;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            hit = true;
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            hit = true;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            hit = true;
        }
    }
}
