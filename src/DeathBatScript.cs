/*
 * Moves a bat along a scripted path. With bossIntro set, it starts out drifting right while
 * rising. Once it reaches centerSpot's height, each physics step flattens it to horizontal motion.
 * The player's Rigidbody2D is found by the object name BlueHeadPlayer.
 */
using UnityEngine;

public class DeathBatScript : MonoBehaviour
{

    public float moveSpeed;
    public GameObject bossIntro;
    public GameObject centerSpot;
    Rigidbody2D DeathRB;
    Rigidbody2D playerRB;

    // Use this for initialization
    void Start()
    {

        DeathRB = GetComponent<Rigidbody2D>();
        playerRB = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>();


        if (bossIntro)
        {
            DeathRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 1.7f);
        }


    }

    void FixedUpdate()
    {

        if (DeathRB.transform.position.y >= centerSpot.transform.position.y)
        {
            DeathRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
        }
    }


}
