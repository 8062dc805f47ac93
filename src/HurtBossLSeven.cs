/*
 * Tracks the level-seven boss's health, takes damage from player projectiles by tag, and mirrors
 * health on a slider. It reads and writes flags on the BearBossSeven component of "DemonicBear":
 * intro resets health to 1500, hit is raised on each damage, and levelSeven is cleared at zero
 * health. Death first plays a slowed cutscene while cutSceneTimer counts down, revealing the blue
 * gem once. It then spawns explosions, disables colliders, restores the time scale and destroys
 * the boss after 2 seconds. Dropping below 1300 and then 1000 health each start a repeating bee
 * spawner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HurtBossLSeven : MonoBehaviour
{
    public GameObject blueGem;
    /// <summary>
    /// Counts FixedUpdate ticks of slow motion after death.
    /// </summary>
    public int cutSceneTimer;
    public Slider healthBar;
    public int health;
    private BearBossSeven bossScript;
    private bool spawnBees;
    /// <summary>
    /// startSpawn and startMORESpawn let each InvokeRepeating start only once. Without them, a new
    /// repeating call would be added on every tick below the threshold.
    /// </summary>
    public bool startSpawn = true;
    private bool spawnMOREBees;
    public bool startMORESpawn = true;
    public GameObject beesObject;
    public GameObject explosionNew;
    public GameObject explosion;
    /// <summary>
    /// Makes the gem activation happen only on the first death tick.
    /// </summary>
    private bool batDead;

    private void Start()
    {
        bossScript = GameObject.Find("DemonicBear").GetComponent<BearBossSeven>();
        // maxValue comes from the inspector value of health here, before intro can set health to
        // 1500.
        healthBar.maxValue = health;
    }

    private void FixedUpdate()
    {

        // The slider is set before this tick's changes, so it lags health by one tick.
        healthBar.value = health;

        // While the intro flag is on, any damage is undone on every tick.
        if (bossScript.intro)
        {
            health = 1500;
        }
        if (health <= 0)
        {
            bossScript.myRB.velocity = Vector2.zero;
            bossScript.levelSeven = false;
            // At timeScale 0.3, FixedUpdate runs less often in real time, so the countdown
            // stretches out. The gem is held 1 unit left of this object.
            if (cutSceneTimer > 0)
            {
                cutSceneTimer--;
                Time.timeScale = 0.3f;
                blueGem.transform.position = new Vector2(transform.position.x - 1f, transform.position.y);

                if (!batDead)
                {
                    blueGem.SetActive(true);
                    batDead = true;
                }
            }
            // Runs every tick once the timer is spent, so new explosions keep spawning until the
            // boss is destroyed 2 seconds later. timeScale 1 restores normal speed.
            if (cutSceneTimer <= 0)
            {
                Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-5f, 4f)), Quaternion.identity);
                Instantiate(explosionNew, new Vector2(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-5f, 4f)), Quaternion.identity);
                GameObject.Find("Push").GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
                Time.timeScale = 1f;
                Destroy(GameObject.Find("DemonicBear"), 2f);
                blueGem.transform.position = transform.position;
            }
        }

        // Example: a TornadoBlast taking health from 1310 to 1285 sets spawnBees. The next check
        // then starts Bees after 2 seconds, repeating every 2.
        if (health < 1300)
        {
            spawnBees = true;
        }
        if (spawnBees && startSpawn)
        {
            InvokeRepeating("Bees", 2f, 2f);
            startSpawn = false;
        }

        if(health < 1000)
        {
            spawnMOREBees = true;
        }
        // Below 1000 a second spawner runs alongside the first, giving two spawns every 2 seconds.
        if (spawnMOREBees && startMORESpawn)
        {
            InvokeRepeating("BeesMORE", 2f, 2f);
            startMORESpawn = false;
        }
    }

    /// <summary>
    /// The integer Random.Range(0, 2) yields 0 or 1. Case 0 spawns bees 8 units right of the main
    /// camera, at a random height 1 to 5 above this object. Case 1 spawns them 2 units below this
    /// object.
    /// </summary>
    public void Bees()
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                {
                    Instantiate(beesObject, new Vector2(GameObject.Find("Main Camera").transform.position.x + 8, Random.Range(transform.position.y + 5, transform.position.y + 1)), Quaternion.identity);
                    break;
                }
            case 1:
                {
                    Instantiate(beesObject, new Vector2(transform.position.x, transform.position.y - 2), Quaternion.identity);
                    break;
                }
        }
    }

    /// <summary>
    /// Makes the same spawn choice as Bees, so it can be invoked as a second repeating spawner.
    /// </summary>
    public void BeesMORE()
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                {
                    Instantiate(beesObject, new Vector2(GameObject.Find("Main Camera").transform.position.x + 8, Random.Range(transform.position.y + 5, transform.position.y + 1)), Quaternion.identity);
                    break;
                }
            case 1:
                {
                    Instantiate(beesObject, new Vector2(transform.position.x, transform.position.y - 2), Quaternion.identity);
                    break;
                }
        }
    }

    /// <summary>
    /// Damage per tag: Lazer 3, PowerLazer 4, RegSonicBoom 5, PowerSonicBoom 6, PowerBlast 10,
    /// TornadoBlast 25. No damage applies while the player's intro flag is set, and each hit raises
    /// hit on the boss script.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {

        if (target.gameObject.tag == "Lazer" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 3;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerLazer" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 4;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "RegSonicBoom" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 5;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerSonicBoom" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 6;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerBlast" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 10;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "TornadoBlast" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            health -= 25;
            bossScript.hit = true;
        }

        // Contact while the boss is biting costs the player 1 health. The player is also moved
        // halfway (Lerp at 0.5) toward a point half a unit left of "LeftCorner", keeping its own
        // height.
        if (target.gameObject.tag == "Player" && GameObject.Find("DemonicBear").GetComponent<BearBossSeven>().biting && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().health -= 1;

            GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position = Vector2.Lerp(GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position, new Vector2(GameObject.Find("LeftCorner").GetComponent<Transform>().position.x - 0.5f, GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position.y), 0.5f);
        }
    }
}
