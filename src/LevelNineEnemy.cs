/*
 * Enemy that flies left at 4 units per second and, if it spawned above or below the camera centre,
 * turns toward that centre once it is within 5 units right of the camera. Hits from the player's
 * shot tags take fixed amounts of health. On death it adds blood and score through the GMLevelNine
 * on the object named "GameManager", at most once, then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelNineEnemy : MonoBehaviour {

	Rigidbody2D enemyRB;

	void Start () {
        enemyRB = GetComponent<Rigidbody2D>();
        enemyRB.velocity = new Vector2(-4f, 0f);
        isScoreAdded = false;
        gameManagerNine = GameObject.Find("GameManager").GetComponent<GMLevelNine>();

        // Spawning exactly level with the camera sets neither flag, so the enemy keeps flying
        // straight.
        if (transform.position.y > GameObject.Find("Main Camera").transform.position.y)
        {
            followUP = true;
        }

        if (transform.position.y < GameObject.Find("Main Camera").transform.position.y)
        {
            followDOWN = true;
        }

        player = GameObject.Find("BlueHeadPlayer");
    }
	
	void FixedUpdate () {
        if (followUP)
        {
            // An enemy above the camera moves down at 2 units per second and keeps its horizontal
            // speed.
            if (transform.position.x <= GameObject.Find("Main Camera").transform.position.x + 5f)
            { enemyRB.velocity = new Vector2(enemyRB.velocity.x, -2f);}
        }

        if (followDOWN)
        {
            if (transform.position.x <= GameObject.Find("Main Camera").transform.position.x + 5f)
            { enemyRB.velocity = new Vector2(enemyRB.velocity.x, 2f);}
        }
        // Called every step; the timer from the first call removes the enemy about 9 s after its
        // first physics step.
        Destroy(gameObject, 9f);
	}

    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void AddScoreOne()
    {
        gameManagerNine.GmAddScore();
    }

    void AddBloodToMeter()
    {
        gameManagerNine.AddBloodPoints();
    }

    bool facingLeft = true;

    bool followUP;
    bool followDOWN;

    float enemyPosition;
    /// <summary>
    /// Set per prefab. An enemy dies only once health drops below zero: with 6 health, Lazer hits
    /// leave 3, then 0, and the third hit kills it.
    /// </summary>
    public int health;

    /// <summary>
    /// Keeps score and blood from being paid twice if several shots enter before the deferred
    /// Destroy takes effect.
    /// </summary>
    bool isScoreAdded;

    GMLevelNine gameManagerNine;

    public GameObject blood;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;

            if (health < 0)
            {
                if (!isScoreAdded)
                {
                    AddBloodToMeter();
                    AddScoreOne();
                    isScoreAdded = true;
                    // Only the Lazer path spawns the blood effect.
                    Instantiate(blood, transform.position, Quaternion.identity);
                }

                Destroy(gameObject);
            }
        }

        if (target.gameObject.tag == "PowerLazer")
        {
            // PowerLazer, RegSonicBoom and PowerSonicBoom follow the same pattern with 4, 6 and 9
            // damage.
            health -= 4;

            if (health < 0)
            {
                if (!isScoreAdded)
                {
                    AddBloodToMeter();
                    AddScoreOne();
                    isScoreAdded = true;
                }

                Destroy(gameObject);
            }
        }

        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 6;

            if (health < 0)
            {
                if (!isScoreAdded)
                {
                    AddBloodToMeter();
                    AddScoreOne();
                    isScoreAdded = true;
                }

                Destroy(gameObject);
            }
        }

        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 9;

            if (health < 0)
            {
                if (!isScoreAdded)
                {
                    AddBloodToMeter();
                    AddScoreOne();
                    isScoreAdded = true;
                }

                Destroy(gameObject);
            }
        }
    }

    GameObject player;
}
