/*
 * Tracks hit points on a scenery piece. Trigger contacts with player projectiles subtract damage
 * by tag, and a physics-step check replaces the piece with a crumble effect once health reaches
 * zero. Contact with objects tagged PurpleMini, Boss3 or Ground breaks it at once.
 */
using UnityEngine;

public class BreakableEnvironment : MonoBehaviour
{
    public int health;

    private MyController playerScript;

    public GameObject krumble;
    // Start is called before the first frame update
    void Start()
    {
        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
    }

    void FixedUpdate()
    {
        if(health <= 0)
        {
            Instantiate(krumble, transform.position, Quaternion.identity);
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame. Disabling stops further FixedUpdate
            // calls in the meantime, so only one crumble spawns.
            enabled = false;
        }
    }
    
    /// <summary>
    /// Uses the same damage per tag as the boss. Health may go negative, which still counts as
    /// broken.
    /// </summary>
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
        if (target.gameObject.tag == "PowerSonicBoom")
        {
            health -= 6;
        }
        if (target.gameObject.tag == "RegSonicBoom")
        {
            health -= 5;
        }
        if (target.gameObject.tag == "PowerBlast")
        {
            health -= 10;
        }
        if(target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
        }
        // These tags break the piece immediately, whatever its health.
        if(target.gameObject.tag == "PurpleMini" || target.gameObject.tag == "Boss3")
        {
            Instantiate(krumble, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if(target.gameObject.tag == "Ground")
        {
            Instantiate(krumble, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
