/*
 * Moves a small flyer that waits until the camera reaches it, then dives across the camera's
 * centre line, overshoots by 2 or 3 units and turns back. Flags hand control forward one step at a
 * time: justStarting, then firstMove for the dive, then secondMove with stillAbove or stillUnder
 * for the overshoot and reversal. After that the velocity simply holds until the 3-second lifetime
 * ends. Hits lower health by tag and flash a material for five steps. On death the level-four
 * manager gets blood points and score, and a pickup may drop.
 */
using UnityEngine;

public class FourMiniFlyers : MonoBehaviour {
	public Material material;
	public Material spriteMaterial;
	
	public GameObject warningOBJ;
	public GameObject startGoingSpot;
	public GameObject powerForPlayer;
	public GameObject powerThingBig; 
	public GameObject powerThingSmall;
	
	private Rigidbody2D myRB;
	private Rigidbody2D cameraRB;
	
	
	private SpriteRenderer mySR;
	
	private GameManagerLevelFour gameManagerFour;
	
	public int health;
	private int gotHit = 0; 
	private int overshoot;
	
	
	public bool firstMove;
	public bool secondMove;
	public bool aboveCenter;
	public bool underCenter;
	
	public bool stillAbove;
	public bool stillUnder;
	public bool startGoing;
	public bool warning = true;
	private bool hit;
	
	public bool justStarting = true;
	
	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D>();
		mySR = GetComponent<SpriteRenderer>();
		
		cameraRB = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>();
		gameManagerFour = GameObject.Find("GameManager").GetComponent<GameManagerLevelFour>();
		// Random.Range with ints excludes the top value, so overshoot is 2 or 3.
		overshoot = Random.Range(2,4);
		// A flyer starting at exactly the camera's height sets neither flag, so firstMove then
		// changes nothing.
		if(myRB.transform.position.y > cameraRB.transform.position.y) {
			aboveCenter = true;
		}
		if(myRB.transform.position.y < cameraRB.transform.position.y) {
			underCenter = true;
		}	
	
	}
	
	void FixedUpdate () {
		if(health <= 0) {
			AddBloodToMeter();
			AddScoreOne();
			Destroy(gameObject);
			enabled = false;
			int newGetOne = Random.Range(0,1);
			int getOne = Random.Range(0,100);
			if(newGetOne == 0) {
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
		// Destroying the marker makes this check fail afterwards, so enabling the animator and the
		// -2 push each happen once.
		if(startGoingSpot){
				if(cameraRB.transform.position.x >= startGoingSpot.transform.position.x) {
					GetComponent<Animator>().enabled = true;
					startGoing = true;
					Destroy(startGoingSpot);
				}
			}
			
			if(startGoing == true) {
				myRB.velocity = new Vector2(-2,0);
				startGoing = false;
			}
		
		// Only the object named FlyingThingStage shows a warning, placed 5 units to its left, once
		// it comes within 14 units right of the camera.
		if(warning == true && gameObject.name == "FlyingThingStage") {
			if(myRB.transform.position.x <= cameraRB.transform.position.x + 14) {
				Instantiate(warningOBJ,new Vector2(transform.position.x - 5, transform.position.y),Quaternion.identity);
				warning = false;
			}
		}
		
		if(justStarting == true) {
			// Within 7 units of the camera the dive starts and the flyer is given 3 seconds to
			// live.
			if(myRB.transform.position.x <= cameraRB.transform.position.x + 7) {
				firstMove = true;
				justStarting = false;
				Destroy(gameObject,3);
				
			}
		}
		if(firstMove == true) {
			if(aboveCenter) {
				// These velocities are set directly, not scaled by the step: 5 units per second on
				// each axis toward the camera's centre line.
				myRB.velocity = new Vector2(-5,-5);
				if(myRB.transform.position.y < cameraRB.transform.position.y) {
					secondMove = true;
					stillUnder = true;
					aboveCenter = false;
					firstMove = false;
				}
			}
			if(underCenter) {
				myRB.velocity = new Vector2(-5,5);
				if(myRB.transform.position.y > cameraRB.transform.position.y) {
					secondMove = true;
					stillAbove = true;
					underCenter = false;
					firstMove = false;
				}
			}
		}
		
		if(secondMove == true) {
			if(stillAbove == true) {
				// Example: camera y 0, overshoot 3. A flyer that started below climbs past 0 to
				// y 3, then turns down.
				if(myRB.transform.position.y >= cameraRB.transform.position.y + overshoot) {
				myRB.velocity = new Vector2(-5,-5);
				stillAbove = false;
				secondMove = false;
				}
			}
			
			if(stillUnder == true) {
				if(myRB.transform.position.y <= cameraRB.transform.position.y - overshoot) {
				myRB.velocity = new Vector2(-5,5);
				stillUnder = false;
				secondMove = false;
				}
			}
		}
		
		
		if(hit == true) {
			mySR.material = material;
			// Each hit sets gotHit to 5, so the flash lasts five steps and a new hit restarts it.
			if(gotHit > 0) {
				gotHit--;
			}
			if(gotHit <= 0) {
				mySR.material = spriteMaterial;
				hit = false;
			}
		}	
	}
	void AddScoreOne() {
		gameManagerFour.GmAddScore();
	}
	
	void AddBloodToMeter() {
		gameManagerFour.AddBloodPoints();
	}
	
	void OnTriggerEnter2D(Collider2D target) {
		if(target.gameObject.tag == "Lazer") {
			health -= 3;
			hit = true;
			gotHit = 5;
		}
		if(target.gameObject.tag == "PowerLazer") {
			health -= 4;
			hit = true;
			gotHit = 5;
		}
		if(target.gameObject.tag == "RegSonicBoom") {
			health -= 5;
			hit = true;
			gotHit = 5;
		}
		if(target.gameObject.tag == "PowerSonicBoom") {
			health -= 6;
			hit = true;
			gotHit = 5;
		}
		if(target.gameObject.tag == "PowerBlast") {
			health -= 10;
			hit = true;
			gotHit = 5;
		}
		
		if(target.gameObject.tag == "TornadoBlast") {
			health -= 25;
			hit = true;
			gotHit = 5;
		}
	}
}
