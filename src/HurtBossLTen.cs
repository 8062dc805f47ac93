/*
 * Tracks health for the level-ten bear boss through the BearBossSeven component on
 * "DemonicBearTen". Projectile hits lower health by tag, but only outside the player's intro and
 * while the boss script's levelWithScreen flag is on. At zero health the boss matches the camera's
 * velocity and levelTen is cleared. The colliders are then disabled, an explosion spawns every
 * tick, and the boss is destroyed after 2 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HurtBossLTen : MonoBehaviour
{
    public int health;
    private BearBossSeven bossScript;
    public GameObject explosion;
    private int cutSceneTimer = 20;

    private void Start()
    {
        bossScript = GameObject.Find("DemonicBearTen").GetComponent<BearBossSeven>();
    }

    private void FixedUpdate()
    {

        if (health <= 0)
        {
            // Copying the camera's Rigidbody2D velocity keeps the dying boss moving with the
            // screen instead of falling behind.
            bossScript.myRB.velocity = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity;
            bossScript.levelTen = false;
            GameObject.Find("Push").GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            // Runs on every tick at zero health, so explosions keep appearing until the 2-second
            // Destroy takes effect.
            Instantiate(explosion, new Vector2(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-5f, 4f)), Quaternion.identity);
            Destroy(GameObject.Find("DemonicBearTen"), 2f);
        }
    }

    /// <summary>
    /// Uses the same damage per tag as the level-seven boss, plus the levelWithScreen requirement.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Lazer" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 3;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerLazer" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 4;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "RegSonicBoom" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 5;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerSonicBoom" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 6;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "PowerBlast" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 10;
            bossScript.hit = true;
        }

        if (target.gameObject.tag == "TornadoBlast" && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro && bossScript.levelWithScreen)
        {
            health -= 25;
            bossScript.hit = true;
        }

        // Contact while biting costs the player 1 health and pulls it halfway toward half a unit
        // left of "LeftCorner".
        if (target.gameObject.tag == "Player" && GameObject.Find("DemonicBearTen").GetComponent<BearBossSeven>().biting && !GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().intro)
        {
            GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().health -= 1;

            GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position = Vector2.Lerp(GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position, new Vector2(GameObject.Find("LeftCorner").GetComponent<Transform>().position.x - 0.5f, GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>().transform.position.y), 0.5f);
        }
    }
}
