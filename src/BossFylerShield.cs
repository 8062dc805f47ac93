/*
 * Keeps the shield 1 unit left of the BossFyler object every physics step. Once its public health
 * is zero or less, it clears the boss script's shieldBlock flag and destroys itself.
 */
using UnityEngine;

public class BossFylerShield : MonoBehaviour {

    Rigidbody2D myRB;
    Rigidbody2D fylerRB;

    public int health;

    LevelTenBossFyler fylerScript;

    // Use this for initialization
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();

        fylerRB = GameObject.Find("BossFyler").GetComponent<Rigidbody2D>();

        fylerScript = GameObject.Find("BossFyler").GetComponent<LevelTenBossFyler>();
    }
	
	void FixedUpdate ()
    {
        myRB.transform.position = new Vector2(fylerRB.transform.position.x - 1f, fylerRB.transform.position.y);

        if (health <= 0)
        {
            fylerScript.shieldBlock = false;
            Destroy(gameObject);
        }
    }
}
