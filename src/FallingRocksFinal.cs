/*
 * A falling rock drops at a fixed speed and loses health to tagged projectiles. At zero health it
 * may drop a power item, leaves a crumble effect and removes itself. Once it passes 5 units below
 * the camera, it turns sideways and spawns one splash. It is destroyed after 5 seconds either way.
 */
using UnityEngine;

public class FallingRocksFinal : MonoBehaviour
{
    private Rigidbody2D myRB;

    public int health;

    public GameObject krumble;

    public GameObject powerThingBig;
    public GameObject powerThingSmall;
    public GameObject powerForPlayer;

    public GameObject splash;

    public int leftSpeed;
    public bool waterSplash = true;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        // All three cases set the same 10 units per second downward.
        int rand = Random.Range(0, 3);
        switch (rand)
        {
            case 0:
                myRB.velocity = new Vector2(0, -10f);
                break;
            case 1:
                myRB.velocity = new Vector2(0, -10f);
                break;
            case 2:
                myRB.velocity = new Vector2(0, -10f);
                break;
        }
        Destroy(gameObject, 5f);
    }

    private void FixedUpdate()
    {
        if (health <= 0)
        {
            // The integer Random.Range excludes its upper bound, so this is always 0 and case 0
            // always runs.
            int ballsNew = Random.Range(0, 1);
            int rand = Random.Range(0, 100);
            switch (ballsNew)
            {
                case 0:
                    // rand is 0–99: 0–45 gives the big item (46%), 46–90 the small one (45%), 99
                    // the player item (1%), and 91–98 gives nothing.
                    if (rand >= 0 && rand <= 45)
                    {
                        Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                    }
                    if (rand >= 46 && rand <= 90)
                    {

                        Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                    }
                    if (rand >= 99 && rand <= 100)
                    {
                        Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                    }
                    break;
            }
            Instantiate(krumble, transform.position, Quaternion.identity);
            Destroy(gameObject);
            // Disabling stops further FixedUpdate calls before the object is actually removed.
            enabled = false;
        }
        // The flag makes the splash and turn happen only once.
        if (waterSplash == true)
        {
            //Yes water
            if (transform.position.y <= GameObject.Find("Main Camera").transform.position.y - 5f)
            {
                // leftSpeed is scaled by the fixed step, so at 0.02 s a leftSpeed of 100 moves 2
                // units per second.
                myRB.velocity = new Vector2(leftSpeed * Time.deltaTime, 0);
                Instantiate(splash, new Vector2(transform.position.x - 0.2f, transform.position.y + 1.2f), Quaternion.identity);
                waterSplash = false;
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer")
        {
            health -= 3;
        }
        if (target.gameObject.tag == "PowerLazer")
        {
            health -= 4;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
        }
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
        }
        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
        }
    }
}
