/*
 * Animates a menu sprite through a repeating cycle counted in physics steps. It eases toward the
 * Inspector alpha while changeAgain and then change count down, blinks a tint on and off until
 * blinkFinishTimer expires, then restarts with changeAgain at 200. The tint is white for an object
 * named "SKULL" and red for one named "Eyes". The "SKULL" object also bobs up and down around the
 * object named "CenterScreen" through its rigidbody.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSKULL : MonoBehaviour {
    private Color origColor;

    private void Start()
    {
        // Only the SKULL gets a rigidbody reference, and the movement code below also runs only
        // for it.
        if (gameObject.name == "SKULL")
        {
            myRB = GetComponent<Rigidbody2D>();
            myRB.velocity = new Vector2(0f, 4.5f * Time.deltaTime);
        }

        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
    }

    void FixedUpdate () {

        if (changeAgain > 0) {
            changeAgain--;
            // Each step closes 2% of the gap to the target alpha.
            mySR.color = Color.Lerp(mySR.color, new Color(origColor.r, origColor.g, origColor.b, alpha), 0.02f);
            if (changeAgain <= 0)
            {
                // The next fade lasts 350 steps. blinkFinishTimer is set again to 150 when that
                // fade ends, before any blinking starts.
                blinkFinishTimer = 300;
                change = 350;
            }
        }

        if (change > 0)
        {
            change--;
            mySR.color = Color.Lerp(mySR.color, new Color(origColor.r, origColor.g, origColor.b, alpha), 0.02f);
            if (change <= 0)
            {
                blinkStart = true;
                // Blinking then lasts 150 steps, after which changeAgain restarts the cycle with
                // 200 steps of fade.
                blinkFinishTimer = 150;
            }         
        }

        if (blinkStart)
        {
            // Counted down first, so it reads 1 and then 0: tinted at 1, shown in the original
            // colour at 0 and reset to 2, so the tint shows every other step.
            if (blinkStartTimer > 0) { blinkStartTimer--; }
            if (blinkStartTimer > 0) {
                if (gameObject.name == "SKULL")
                {
                    mySR.color = new Color(255f, 255f, 255f, alpha);
                }

                if (gameObject.name == "Eyes")
                {
                    mySR.color = new Color(255f, 0f, 0f, alpha);
                }
            }

            if (blinkStartTimer <= 0)
            {
                mySR.color = origColor;
            }
            if (blinkStartTimer <= 0)
            {
                blinkStartTimer = 2;
            }

            if (blinkFinishTimer > 0) { blinkFinishTimer--; }
            if (blinkFinishTimer <= 0)
            {
                // Restores the sprite so the blink phase never ends on a tinted step.
                mySR.color = origColor;
                changeAgain = 200;
                blinkStart = false;
            }
        }


        if (gameObject.name == "SKULL")
        {
            // Velocity flips only outside the band between the centre's height and 0.5 units below
            // it, so the skull drifts across that band and turns back.
            if (transform.position.y > GameObject.Find("CenterScreen").transform.position.y)
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s this speed is
                // 0.09 units per second.
                myRB.velocity = new Vector2(0f, -4.5f * Time.deltaTime);
            }
            if (transform.position.y < GameObject.Find("CenterScreen").transform.position.y - 0.5f)
            {
                myRB.velocity = new Vector2(0f, 4.5f * Time.deltaTime);
            }

            // If the rigidbody has come to rest, a random choice of 0 or 1 restarts the bob
            // downward or upward.
            if (myRB.velocity == Vector2.zero)
            {
                switch (Random.Range(0, 2))
                {
                    case 0:
                        myRB.velocity = new Vector2(0f, -4.5f * Time.deltaTime);
                        break;
                    case 1:
                        myRB.velocity = new Vector2(0f, 4.5f * Time.deltaTime);
                        break;
                }
            }
        }
    }

    Rigidbody2D myRB;
    SpriteRenderer mySR;
    public int changeAgain;
    public int change;
    public int blinkStartTimer;
    public int blinkFinishTimer;
    public bool blinkStart;
    public float alpha;
}
