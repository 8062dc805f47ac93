/*
 * Drives one level-one enemy. On spawn it places a warning object 6 units to its right, caches the
 * level's game manager and schedules its own removal after 15 seconds. Trigger hits from tagged
 * projectiles lower health and set a hit flag. The physics step then moves the enemy, flashes it
 * white for two steps and, once health is gone, spawns blood and maybe a pickup. Score is credited
 * in the trigger handler when health first reaches zero, and removal happens on the next physics
 * step.
 */
using UnityEngine;

public class EnemyControllerLeftLevelOne : MonoBehaviour
{
    public int moveSpeed;
    public GameObject warning;
    Rigidbody2D enemyRB;
    private Animation imageColor;
    public GameObject blood;
    public GameObject dieSound;
    float enemyPosition;
    public bool isScoreAdded = false;
    GameManagerLevelOne gameManager;
    public int health;
    SpriteRenderer enemySR;
    bool hit = false;
    int gotHit = 2;
    public GameObject powerForPlayer;
    Transform newSpot;
    public GameObject powerThingBig;
    public GameObject powerThingSmall;
    public Material material;
    public Material spriteMaterial;

    // Use this for initialization
    void Start()
    {

       Instantiate(warning, new Vector2(this.transform.position.x + 6, this.transform.position.y), Quaternion.identity);

       
        
        // Find returns null when no object named GameManager exists, and the GetComponent call
        // would then throw, so AddScore and AddBloodToMeter depend on that scene object.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();
        enemyRB = this.GetComponent<Rigidbody2D>();
        enemySR = this.GetComponent<SpriteRenderer>();

        // All three random cases assign the same tint (red 1, green 0, blue 185/255), which is
        // also the colour restored after a hit flash.
        switch(Random.Range(0,3))
        {
            case 0:
                enemySR.color = new Color(1, 0, 185 / 255f, 1);
                break;
            case 1:
                enemySR.color = new Color(1, 0, 185 / 255f, 1);
                break;
            case 2:
                enemySR.color = new Color(1, 0, 185 / 255f, 1);
                break;
        }
        isScoreAdded = false;
        // Caps the enemy's life at 15 seconds even if it is never killed.
        Destroy(gameObject, 15);

        

 
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep. With moveSpeed 300 and a
        // 0.02 s step the speed is 6 units per second; the sign of moveSpeed sets the direction
        // and vertical velocity is held at zero.
        enemyRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);

        if (health <= 0)
        {
            enemySR.material = material;

            // Objects named RowSpikes skip the blood and drops and are not destroyed here; they
            // only receive the death material.
            if (this.name != "RowSpikes")
            {
                Instantiate(blood, transform.position, Quaternion.identity);
                // Destroy is deferred to the end of the frame, so the drop code below still runs
                // and can read transform.position; disabling the component stops later FixedUpdate
                // calls.
                Destroy(gameObject);
                enabled = false;

                // Random.Range with int arguments excludes the upper bound, so Range(0, 1) returns
                // 0 and the drop branch is entered on every death.
                int bloodBottleSpawnChance = Random.Range(0, 1);
                // The value is in 0..99. 0-45 (46 values) spawns the big pickup, 46-90 (45 values)
                // the small one, only 99 spawns powerForPlayer, and 91-98 spawn nothing.
                int bloodSpawnNumber = Random.Range(0, 100);

                if (bloodBottleSpawnChance == 0)
                {
                    if (bloodSpawnNumber >= 0 && bloodSpawnNumber <= 45)
                    {
                         Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                    }
                    if (bloodSpawnNumber >= 46 && bloodSpawnNumber <= 90)
                    {
                         Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                    }
                    if (bloodSpawnNumber >= 99 && bloodSpawnNumber <= 100)
                    {
                        Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                    }

                    
                }
            }
           
        }
        // The flash lasts two physics steps: gotHit goes from 2 to 1 on the first, then from 1 to
        // 0 on the second, which restores tint and sprite material and re-arms the counter at 2.
        if(hit == true)
        {
            enemySR.color = Color.white;
            enemySR.material = material;

            if (gotHit > 0)
            {
                gotHit--;
            }
            if (gotHit <= 0)
            {
                enemySR.color = new Color(1, 0, 185 / 255f, 1);
                enemySR.material = spriteMaterial;
                hit = false;
                gotHit = 2;
            }
        }

        
    }

    void AddScore()
    {
        gameManager.GmAddScore();
    }
    void AddBloodToMeter()
    {
        gameManager.AddBloodPoints();
    }

    /// <summary>
    /// Each tag has its own if, dealing 3, 4, 5, 6, 10 or 25 damage. isScoreAdded lets the score
    /// count once: at health 10, two Lazer hits leave 4, a PowerSonicBoom takes it to -2 and
    /// scores, and later hits before removal add nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health = health - 3;
            hit = true;
            if(health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerLazer")
        {
            health = health - 4;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "RegSonicBoom")
        {
            health = health - 5;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerSonicBoom")
        {
            health = health - 6;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerBlast")
        {
            health = health - 10;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }

        if(target.gameObject.tag == "TornadoBlast")
        {
            health = health - 25;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScore();
                isScoreAdded = true;
            }
        }
    }

    
}
