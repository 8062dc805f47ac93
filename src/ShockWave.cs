/*
 * Spawns a shock wave offset from the player's shield clone and then moves it at the shield's
 * velocity each physics step.
 */
using UnityEngine;

public class ShockWave : MonoBehaviour {
    Rigidbody2D shockWaveRB;
    Rigidbody2D shieldRB;

    Transform shockWaveT;
    Transform shieldT;
	// Use this for initialization
	void Start () {
        shockWaveRB = gameObject.GetComponent<Rigidbody2D>();
        shockWaveT = gameObject.GetComponent<Transform>();
        GameObject shield = GameObject.Find("WPlayerShield(Clone)");

        if(shield)
        {
            shieldRB = shield.GetComponent<Rigidbody2D>();
            shieldT = shield.GetComponent<Transform>();
            // Starts 3.65 left of and 0.6 above the shield; if no shield is found, its velocity is
            // never set here.
            shockWaveT.position = new Vector2(shieldT.position.x - 3.65f, shieldT.position.y + 0.6f);
        }
        
	}
	
	void FixedUpdate () {
        if (shieldRB)
        {
            shockWaveRB.velocity = shieldRB.velocity;
        }
	}
}
