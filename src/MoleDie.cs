/*
 * Tracks a mole enemy's health and lowers it by a fixed amount for each weapon tag that enters its
 * trigger. On death it reports blood and score to the level-two game manager, spawns a blood
 * effect, destroys itself and may drop a power-up. Start must find objects named GameManager and
 * CenterScreen, because FixedUpdate uses both every physics step.
 */
using UnityEngine;

public class MoleDie : MonoBehaviour {
	public int health;
	private GameManagerLevelTwo gameManager;
	public GameObject blood;
	public GameObject dieSound;
    public GameObject powerForPlayer;
    public GameObject powerThingBig;
    public GameObject powerThingSmall;
    private GameObject centerSpot;


    // Use this for initialization
    void Start () {
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManagerLevelTwo> ();
        centerSpot = GameObject.Find("CenterScreen");
    }
	
	void FixedUpdate () {
		// Death is handled here once per physics step: each kill makes eight blood calls and then
		// one score call.
		if (health <= 0) {
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddBloodToMeter ();
			AddScore ();
			Instantiate (blood, transform.position, Quaternion.identity);	
			Destroy (this.gameObject);
			// Destroy takes effect at the end of the frame, so disabling the component stops any
			// further FixedUpdate calls on it until then.
			enabled = false;
            // Integer Random.Range excludes its upper bound, so this yields 0. randomPowerChance
            // runs from 0 to 99, which gives the big drop for 0–45, the small drop for 46–90, the
            // player power only for 99, and nothing for 91–98.
            int randomNumPower = Random.Range(0, 1);
            int randomPowerChance = Random.Range(0, 100);
            if (randomNumPower == 0)
            {
                if(randomPowerChance >= 0 && randomPowerChance <= 45)
                {
                    Instantiate(powerThingBig, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (randomPowerChance >= 46 && randomPowerChance <= 90)
                {
                    Instantiate(powerThingSmall, transform.position, Quaternion.Euler(0, 0, 0));
                }
                if (randomPowerChance >= 99 && randomPowerChance <= 100)
                {
                    Instantiate(powerForPlayer, transform.position, Quaternion.Euler(0, 0, 0));
                }
            }
            
		}
		// Moles more than 3 units left of the screen centre are removed whether or not they died.
		if (transform.position.x <= centerSpot.transform.position.x - 3f) {
			Destroy (this.gameObject);
		}
	}
	void AddScore()
	{
	   gameManager.GmAddScore ();
	}
	void AddBloodToMeter()
	{
		gameManager.AddBloodPoints ();
	}
	public void OnTriggerEnter2D(Collider2D target)
	{
        // Each tag is checked separately, and damage runs from 3 for Lazer up to 25 for
        // TornadoBlast.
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
        if (target.gameObject.tag == "TornadoBlast")
        {
            health -= 25;
        }
    }
}
