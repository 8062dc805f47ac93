/*
 * Drives a level-one enemy that spawns a warning 6 units to its left, moves horizontally at a
 * fixed speed and expires after 15 seconds. OnTriggerEnter2D subtracts damage per projectile tag
 * and credits score once, at the hit that first drops health to zero. FixedUpdate applies movement
 * and checks the same health. On the next physics step it spawns blood and a random drop and
 * destroys the enemy. Meanwhile the hit flag turns the sprite white with the alternate material
 * for two steps.
 */
using UnityEngine;

public class EnemyControllerLevelOne : MonoBehaviour
{
    public int moveSpeed;
    public GameObject warning;
    Rigidbody2D enemyRB;
    public GameObject blood;
    public GameObject dieSound;
    float enemyPosition;
    public bool isScoreAdded = false;
    GameManagerLevelOne gameManagerOne;
    public int health;
    GameObject levelOne;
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

        Instantiate(warning, new Vector2(this.transform.position.x - 6, this.transform.position.y), Quaternion.identity);

        // GameObject.Find returns null if the scene has no object named GameManager, and
        // GetComponent would then throw; AddScoreOne uses this cached manager.
        gameManagerOne = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();
        enemyRB = this.GetComponent<Rigidbody2D>();
        enemySR = this.GetComponent<SpriteRenderer>();

        // Each random case sets the same tint (red 1, green 0, blue 185/255), matching the colour
        // restored when a hit flash ends.
        switch (Random.Range(0, 3))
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
        // Limits the enemy's lifetime to 15 seconds regardless of health.
        Destroy(gameObject, 15);
        

 
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so moveSpeed 250 at 0.02 s gives 5
        // units per second; the sign of moveSpeed picks left or right.
        enemyRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);

        if (health <= 0)
        {

            Instantiate(blood, transform.position, Quaternion.identity);
            // Removal waits until the end of the frame, so the drop spawns below still use this
            // enemy's position; enabled = false stops later physics steps from repeating the death
            // branch.
            Destroy(gameObject);
            enabled = false;
           
            // An int Random.Range excludes its upper bound, so this is always 0 and the drop roll
            // below always happens.
            int bloodBottleSpawnChance = Random.Range(0, 1);
            // Values run 0..99: 0-45 give powerThingBig, 46-90 give powerThingSmall, 99 alone
            // gives powerForPlayer, and 91-98 give no drop.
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
        // gotHit counts 2 then 1 then 0, so the white flash shows for two physics steps before the
        // tint and sprite material return and the counter resets to 2.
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

    void AddScoreOne()
    {
        gameManagerOne.GmAddScore();
    }

    /// <summary>
    /// Tags are tested independently with damage 3, 4, 5, 6, 10 and 25. For example, health 8 takes
    /// a PowerBlast to -2, which scores once; isScoreAdded blocks more score from hits landing
    /// before the death branch runs.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health = health - 3;
            hit = true;
            if(health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerLazer")
        {
            health = health - 4;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "RegSonicBoom")
        {
            health = health - 5;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerSonicBoom")
        {
            health = health - 6;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }
        if(target.gameObject.tag == "PowerBlast")
        {
            health = health - 10;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }

        if(target.gameObject.tag == "TornadoBlast")
        {
            health = health - 25;
            hit = true;
            if (health <= 0 && isScoreAdded == false)
            {
                AddScoreOne();
                isScoreAdded = true;
            }
        }
    }

    
}
