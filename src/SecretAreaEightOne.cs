/*
 * Makes two assigned bricks partly see-through when the player enters this trigger, revealing a
 * hidden area.
 */
using UnityEngine;

public class SecretAreaEightOne : MonoBehaviour {
    public GameObject brickOne;
    public GameObject brickTwo;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
	}

    void OnTriggerEnter2D(Collider2D target)
    {
        if(target.gameObject.tag == "Player")
        {
            // Keeps each brick's RGB and sets its alpha to 150/255, about 0.59; nothing here
            // restores it.
            brickOne.GetComponent<SpriteRenderer>().color = new Color(brickOne.GetComponent<SpriteRenderer>().color.r, brickOne.GetComponent<SpriteRenderer>().color.g, brickOne.GetComponent<SpriteRenderer>().color.b, 150 / 255f);
            brickTwo.GetComponent<SpriteRenderer>().color = new Color(brickTwo.GetComponent<SpriteRenderer>().color.r, brickTwo.GetComponent<SpriteRenderer>().color.g, brickTwo.GetComponent<SpriteRenderer>().color.b, 150 / 255f);
        }
    }
}
