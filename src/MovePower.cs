/*
 * Runs a power-up pickup that blinks and expires after 15 seconds. Once the player touches it, it
 * is pulled toward the object named BlueHeadPlayer and destroyed a second later. Start marks it
 * big or small from its clone name and looks up the matching giver component among its children.
 */
using UnityEngine;

public class MovePower : MonoBehaviour {
	private Color myC;
	private GameObject player;
	private Transform powerObject;
	private bool playerContact;
    public bool big;
    public bool small;
    GivePlayerBigPower bigPower;
    GivePlayerSmallPower smallPower;
    private int blinkCounter = 15;

    // Use this for initialization
    void Start () {

		player = GameObject.Find ("BlueHeadPlayer");
        powerObject = GetComponentInParent<Transform>();
        // The starting colour is saved so that blinking changes only the alpha.
        myC = gameObject.GetComponent<SpriteRenderer>().color;
        if(this.gameObject.name == "PowerNewBig(Clone)")
        {
            bigPower = GetComponentInChildren<GivePlayerBigPower>();
            this.big = true;
        }
        if (this.gameObject.name == "PowerNewSmall(Clone)")
        {
            smallPower = GetComponentInChildren<GivePlayerSmallPower>();
            this.small = true;
        }

        Destroy (this.gameObject, 15f);

	}
	
	void FixedUpdate () {
		if (playerContact) 
		{
			// Moving 40% of the remaining distance each step makes it close in quickly and slow
			// down near the player.
			powerObject.position = Vector2.Lerp(powerObject.position, player.GetComponent<Rigidbody2D>().transform.position, 0.4f);
			Destroy (this.gameObject, 1f);
		}

        if (blinkCounter > 0)
        {
            blinkCounter--;
        }
        // Counting down from 15, values 4 to 1 hide the sprite and 0 shows it and restarts the
        // count, so it is hidden for 4 of every 15 steps.
        if (blinkCounter < 5)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(myC.r, myC.g, myC.b, 0f);
        }
        if (blinkCounter <= 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(myC.r, myC.g, myC.b, 1f);
            blinkCounter = 15;
        }
    }
	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player") 
		{
			playerContact = true;
		}
	}
}
