/*
 * Moves each of three small followers toward a fixed offset from the object named "BlueHeadPlayer"
 * and mirrors them to face the same way as that player. The player's Rigidbody2D is found by name
 * once in Start. Every physics step after that, the object's own name picks one of three offsets,
 * and the sign of the player's horizontal scale picks which side the offset lies on.
 */
using UnityEngine;

public class BabyBatFlyers : MonoBehaviour {
	private Rigidbody2D myRB;
	private Rigidbody2D playerRB;
	private bool followPlayer;

	// Use this for initialization
	void Start ()
    {
		myRB = GetComponent<Rigidbody2D>();
		// The lookup is by exact scene name, so the player object must already exist and carry a
		// Rigidbody2D when Start runs.
		playerRB = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>();
		followPlayer = true; 
	}
	
	void FixedUpdate ()
    {
		// followPlayer is set to true in Start and nothing in this class clears it.
		if (followPlayer == true)
        {
            // "OB" sits one unit ahead of the player and one unit above. Lerp with 0.1 closes a
            // tenth of the remaining gap each physics step: a 2-unit gap becomes 1.8, then 1.62,
            // and so on.
            if(gameObject.name == "OB")
            {
                // A negative x scale is read as the player facing left, so the offset and the
                // follower's own scale are mirrored. With an x scale of exactly 0, neither branch
                // runs and the follower stays where it is for that step.
                if (playerRB.transform.localScale.x < 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x - 1, playerRB.transform.position.y + 1), 0.1f);
                    transform.localScale = new Vector2(-0.6f, 0.6f);
                }
                if (playerRB.transform.localScale.x > 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x + 1, playerRB.transform.position.y + 1), 0.1f);
                    transform.localScale = new Vector2(0.6f, 0.6f);
                }
            }
            // "OLB" keeps level with the player, 1.6 units to the side the player faces.
            if (gameObject.name == "OLB")
            {
                if (playerRB.transform.localScale.x < 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x - 1.6f, playerRB.transform.position.y), 0.1f);
                    transform.localScale = new Vector2(-0.6f, 0.6f);
                }
                if (playerRB.transform.localScale.x > 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x + 1.6f, playerRB.transform.position.y), 0.1f);
                    transform.localScale = new Vector2(0.6f, 0.6f);
                }
            }
            // "OG" sits one unit to the facing side and one unit below the player.
            if (gameObject.name == "OG")
            {
                if (playerRB.transform.localScale.x < 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x - 1, playerRB.transform.position.y - 1), 0.1f);
                    transform.localScale = new Vector2(-0.6f, 0.6f);
                }
                if (playerRB.transform.localScale.x > 0)
                {
                    myRB.transform.position = Vector2.Lerp(myRB.transform.position, new Vector2(playerRB.transform.position.x + 1, playerRB.transform.position.y - 1), 0.1f);
                    transform.localScale = new Vector2(0.6f, 0.6f);
                }
            }

        }
	}
}
