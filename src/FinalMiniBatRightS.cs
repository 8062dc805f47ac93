/*
 * Runs a small flying enemy that is destroyed after at most five seconds. Each physics step it
 * checks for death, advances a timed zigzag pattern and fades a red hit flash. Player projectiles
 * lower health by an amount chosen by their tag. Once health reaches zero or less, the next step
 * adds score through whichever level manager Start found, spawns blood and may drop a pickup.
 */
using UnityEngine;

public class FinalMiniBatRightS : MonoBehaviour {
	private Color origColor;
	public int health;
	private int gotHit = 2; 
	private Rigidbody2D myRB;
	
	private SpriteRenderer mySR;
	
	private GMLevelNine gameManagerNine;
	private GMLevelTen gameManagerTen;
	
	public GameObject blood;
	public GameObject powerThingSmall;
	public GameObject powerThingBig;
	public GameObject powerForPlayer;
   
    private bool levelNine = false;
    private bool levelTen = false;
    /// <summary>
    /// Set in the inspector as the number of physics steps spent flying straight. After that it is
    /// reused as the 50-step countdown for each zigzag leg.
    /// </summary>
    public int stageTwoTimer;
   
    
    private bool stageOne;
    private bool stageTwo;
    private bool stageThree;
    private bool stageFour;
    private bool hit;
	
	void Start () {
		myRB = GetComponent<Rigidbody2D>();
		mySR = GetComponent<SpriteRenderer>();
		
		// Both checks run, so a scene with neither LevelNine nor LevelTen leaves both flags false,
		// and kills give no score.
		if(GameObject.Find("LevelNine")) {
			gameManagerNine = GameObject.Find("GameManager").GetComponent<GMLevelNine>();
			levelNine = true;
		}
		if(GameObject.Find("LevelTen")) {
			gameManagerTen = GameObject.Find("GameManager").GetComponent<GMLevelTen>();
			levelTen = true;
		}
        origColor = mySR.color;
        stageOne = true;
		Destroy(gameObject,5); 
	}

	
	void FixedUpdate () {
		if(health <= 0) {
			AddScore();
			Instantiate(blood,transform.position,Quaternion.identity);
			Destroy(gameObject);
			// Destroy only takes effect after the current step, so the rest of this FixedUpdate
			// still runs; disabling the script stops any further steps.
			enabled = false;
			int newGetOne = Random.Range(0,1);
			int getOne = Random.Range(0,100);
			if(newGetOne == 0) {
				// getOne is 0–99: 0–45 drops the big pickup, 46–90 the small one, 99 the player
				// power, and 91–98 nothing.
				if(getOne >= 0 && getOne <= 45) {
					Instantiate(powerThingBig,transform.position,Quaternion.Euler(0,0,0));
				}
				if(getOne >= 46 && getOne <= 90) {
					Instantiate(powerThingSmall,transform.position,Quaternion.Euler(0,0,0));
				}
				if(getOne >= 99 && getOne <= 100) {
					Instantiate(powerForPlayer,transform.position,Quaternion.Euler(0,0,0));
				}
			}
		}
		
		if(stageOne == true) {
			// Velocity is scaled by the fixed step, so with a 0.02 s step, -200 gives -4 units per
			// second.
			myRB.velocity = new Vector2(-200*Time.deltaTime,0);
			if(stageTwoTimer > 0) {
				stageTwoTimer--;
			}
			if(stageTwoTimer <= 0) {
				stageOne = false;
				stageTwo = true; 
				stageTwoTimer = 50;
			}
			}
			
		// This stage is entered in the same step that stageOne ends, so the first leg's counter
		// already drops to 49 here. stageTwo and stageThree then swap every 50 steps, rising then
		// falling, which makes the zigzag.
		if(stageTwo == true) {
			myRB.velocity = new Vector2(-200*Time.deltaTime,100*Time.deltaTime);
			if(stageTwoTimer > 0) {
				stageTwoTimer--;
			}
			if(stageTwoTimer <= 0) {
				stageTwo = false;
				stageThree = true; 
				stageTwoTimer = 50;
			}
		}
		
			if(stageThree == true) {
			myRB.velocity = new Vector2(-200*Time.deltaTime,-100*Time.deltaTime);
			if(stageTwoTimer > 0) {
				stageTwoTimer--;
			}
			if(stageTwoTimer <= 0) {
				stageThree = false;
				stageTwo = true; 
				stageTwoTimer = 50;
			
			}
		}
		if(hit == true) {
			
			mySR.color = Color.red;
			if(gotHit > 0) {
				gotHit--;
			}
			
			if(gotHit <= 0) {
				mySR.color = origColor;
				hit = false;
				gotHit= 2;
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D target) {
		if(target.gameObject.tag == "Lazer") {
			health -= 3;
			hit = true;
		}
		if(target.gameObject.tag == "PowerLazer") {
			health -= 4;
			hit = true;
		}
		if(target.gameObject.tag == "RegSonicBoom") {
			health -= 5;
			hit = true;
		}
		if(target.gameObject.tag == "PowerSonicBoom") {
			health -= 6;
			hit = true;
		}
		if(target.gameObject.tag == "PowerBlast") {
			health -= 10;
			hit = true;
		}
		
		if(target.gameObject.tag == "TornadoBlast") {
			health -= 50;
			hit = true;
		}
	}
	
	void AddScore() {
			if(levelNine == true) {
				gameManagerNine.GmAddScore();
			}
			if(levelTen == true) {
				gameManagerTen.GmAddScore();
				
			}
		}
}
