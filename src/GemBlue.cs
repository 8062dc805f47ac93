/*
 * Moves a collectible gem toward a point beside a reference object, and once the player touches
 * it, shows a crest of gems and then signals the player's controller. Before pickup the gem drifts
 * toward a spot eight units right of center at 0.05 units per physics step. The trigger records
 * the pickup in PlayerPrefs and sets gotGem. From then on, each step spawns the particle once,
 * lays out the amulet and the three colored slots once, moves the gem into its slot, and counts
 * leaveLevelTimer down until bossDead is set on BlueHeadPlayer's MyController.
 */
using UnityEngine;

public class GemBlue : MonoBehaviour
{
 	private Rigidbody2D myRB;

    public GameObject center;
    public GameObject newPartical;

 	/// <summary>
 	/// Makes the pickup particle spawn a single time rather than on every step after pickup.
 	/// </summary>
 	private bool partical = true;
	private bool gotGem = false;
	private bool fullCrest = false;

	public GameObject demonicBear;

	public GameObject clearPurple;
	public GameObject clearGreen;
	public GameObject clearRed;

	public GameObject gemAmulet;

	public GameObject purpleGem;
	public GameObject greenGem;
	public GameObject redGem;
	/// <summary>
	/// Counted in physics steps after pickup, not seconds: with a 0.02 s fixed step, 100 means two
	/// seconds. At zero or below, bossDead is set on the first step after pickup.
	/// </summary>
	public int leaveLevelTimer;


  	void Start ()
    {
    	myRB = GetComponent<Rigidbody2D>();

    }
    
    void FixedUpdate ()
    {
    	if(gotGem == false)
    	{
    		transform.position = Vector2.MoveTowards(transform.position ,new Vector2(center.transform.position.x +8, center.transform.position.y), 0.05f);
    	}
    	if(gotGem == true)
    	{
    		if(partical == true)
    		{
                Instantiate (newPartical, transform.position, Quaternion.identity);
                partical = false;
    		}

    		// Placement runs only once, so the amulet and slots stay where center was on that step
    		// even if center moves later.
    		if(fullCrest == false)
    		{
    			gemAmulet.GetComponent<Transform>().position = new Vector2 (center.transform.position.x, center.transform.position.y +1);
    			gemAmulet.SetActive(true);

    			// Each slot shows its clear placeholder when its PlayerPrefs flag is 0 and the gem
    			// when it is 1. Any other stored value shows neither.
    			if ( PlayerPrefs.GetInt ("PurpleDiamond") == 0)
    			{
    				clearPurple.GetComponent<Transform>().position = new Vector2 (center.transform.position.x +1.8f, center.transform.position.y +1);
    				clearPurple.SetActive(true);
    			}

    			if ( PlayerPrefs.GetInt ("RedDiamond") == 0)
    			{
    				clearRed.GetComponent<Transform>().position = new Vector2 (center.transform.position.x -1.8f, center.transform.position.y +1);
    				clearRed.SetActive(true);
    			}

    			if ( PlayerPrefs.GetInt ("GreenDiamond") == 0)
    			{
    				clearGreen.GetComponent<Transform>().position = new Vector2 (center.transform.position.x +0.8f, center.transform.position.y);
    				clearGreen.SetActive(true);
    			}

                //purple gem
                if (PlayerPrefs.GetInt("PurpleDiamond") == 1)
                {
                    purpleGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 1.8f, center.transform.position.y + 1);
                    purpleGem.SetActive(true);
                }

                //red gem
                if (PlayerPrefs.GetInt("RedDiamond") == 1)
                {
                    redGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1);
                    redGem.SetActive(true);
                }

                //green gem
                if (PlayerPrefs.GetInt("GreenDiamond") == 1)
                {
                    greenGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 0.8f, center.transform.position.y);
                    greenGem.SetActive(true);
                }
                fullCrest = true;
            }
    		
    		transform.position = Vector2.MoveTowards(transform.position ,new Vector2(center.transform.position.x -0.8f, center.transform.position.y), 0.05f);
    		transform.localScale = Vector2.MoveTowards(transform.localScale ,new Vector2(transform.localScale.x, transform.localScale.y), 0.05f);

    		if (leaveLevelTimer > 0)
    		{
    			leaveLevelTimer--;
    		}
    		if (leaveLevelTimer <= 0)
    		{
    			// This runs on every step once the timer reaches zero and repeats the Find each
    			// time. BlueHeadPlayer must exist and carry a MyController, or this line throws.
    			GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().bossDead = true;
    		}
    	}
    }

    void OnTriggerEnter2D(Collider2D target)
    {
    	if (target.gameObject.tag == "Player")
    	{
           	PlayerPrefs.SetInt("BlueDiamond",1);
           	PlayerPrefs.SetInt("StageEight",1);
    		gotGem = true;

    	}
    }
}
