/*
 * Runs a breakable rock that flies horizontally and announces itself on Awake with a warning
 * marker placed relative to the camera. Each physics step it despawns once far behind the camera.
 * When health is gone it breaks into a crumble effect and may drop a pickup. Otherwise it sets its
 * velocity from moveSpeed, or from hitSpeed while it flashes white after a hit.
 */
using UnityEngine;

public class FlyingRocks : MonoBehaviour {
	private Color myColor;
	private Color myOriginalC;
	public int health;
	private int gotHit = 2;
	private bool hit;
	
	public Material material;
	public Material spriteMaterial;
	
	private Rigidbody2D myRB;
	private SpriteRenderer mySR;
	private GameObject cameraSpot;
	public GameObject warning;
	public int warningDis;
	
	
	public int moveSpeed;
	public int hitSpeed;
	public GameObject powerThingBig;
	public GameObject powerThingSmall;
	public GameObject powerForPlayer;
	public GameObject krumble; 
	
	
	void Awake () {
	// The marker is placed warningDis units along x from the camera, at the rock's own height.
	Instantiate(warning,new Vector2(GameObject.Find("Main Camera").transform.position.x + warningDis,transform.position.y),Quaternion.identity);
	}
	 
	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D>();
		mySR = GetComponent<SpriteRenderer>();
		
		myColor = GetComponent<SpriteRenderer>().color;
		// cameraSpot is only found in a scene containing LevelFive, and FixedUpdate reads it every
		// step.
		if(GameObject.Find("LevelFive")) {
			cameraSpot = GameObject.Find("Main Camera");
		}
		
		myOriginalC = myColor;
		
		int prayGetOne = Random.Range(0,3); 
		switch(prayGetOne) {
				case 0: myRB.velocity = new Vector2(moveSpeed*Time.deltaTime,0); break;
				case 1: myRB.velocity = new Vector2(moveSpeed*Time.deltaTime,0); break;
				case 2: myRB.velocity = new Vector2(moveSpeed*Time.deltaTime,0); break;
			}
	}
	
	void FixedUpdate () {
	
		// Removes the rock once it is more than 15 units left of the camera.
		if(transform.position.x < cameraSpot.transform.position.x - 15) {
			Destroy(gameObject);
		}
		
		if(health <= 0) {
			
			int letsSeeOne = Random.Range(0, 1);
			int letsSeeTwo = Random.Range(0, 100);
			if(letsSeeOne == 0) {
				// Rolls 0–99: 0–45 drops the big pickup, 46–90 the small one, 99 the player power,
				// and 91–98 nothing.
				if(letsSeeTwo >= 0 && letsSeeTwo <= 45) {
					Instantiate(powerThingBig,transform.position,Quaternion.Euler(0,0,0));
				}
				if(letsSeeTwo >= 46 && letsSeeTwo <= 90) {
					Instantiate(powerThingSmall,transform.position,Quaternion.Euler(0,0,0));
				}
				if(letsSeeTwo >= 99 && letsSeeTwo <= 100) {
					Instantiate(powerForPlayer,transform.position,Quaternion.Euler(0,0,0));
				}
			}
			
			Instantiate(krumble,transform.position, Quaternion.identity);
			Destroy(gameObject);
			enabled = false;
		}
		
		if(hit == false) {
			myRB.velocity = new Vector2(moveSpeed*Time.deltaTime,0);
		}
		
		if(hit == true) {
			myRB.velocity = new Vector2(hitSpeed*Time.deltaTime,0);
		}
		
		// The hit flash swaps to the inspector material in white. On the second step after the
		// hit, the sprite material and starting color return and the counter is reset to 2.
		if(hit == true) {
			mySR.material = material;
			mySR.color = Color.white;
				
			if(gotHit > 0) {
				gotHit--;
			}
			
			if(gotHit <= 0) {
				mySR.material = spriteMaterial;
				mySR.color = myOriginalC;
				gotHit = 2;
				hit = false;
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D target) {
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
			health -= 25;
			hit = true;
		}
	}
}
