/*
 * Aims an enemy projectile once at spawn toward the player and moves it through its Rigidbody2D
 * velocity. It is destroyed once it falls 20 units behind the camera's x. FireBlast clones can
 * also be shot down by the player's weapons, which credits the blood meter of the level manager
 * found in Start. The level is identified by which marker object exists in the scene, and Start
 * and AddBloodToMeter check the same markers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TurrentBulletMovement : MonoBehaviour {

    public GameObject explosion;
    public float moveSpeed;

    Rigidbody2D myRB;
    Transform myT;

    Transform playerSpot;

    public Transform goToSpot;

    public GameObject regSpark;
    public GameObject powerSpark;
    public GameObject shieldSpark;

    GameObject levelSixObject;
    GameObject levelThreeObject;
    GameObject levelFiveObject;

    GMLevelSix gameManagerSix;
    GameManagerLevelThree gameManagerThree;
    GameManagerLevelFive gameManagerFive;

    // Use this for initialization
    void Awake () {
        // Cached in Awake because Start sets velocity through it right away.
        myRB = GetComponent<Rigidbody2D>();
    }

    void Start () {
        // Each manager is looked up only when its level's marker object exists; managers for
        // absent markers stay null.
        if (GameObject.Find("LevelSixObject")) {gameManagerSix = GameObject.Find("GameManager").GetComponent<GMLevelSix>();}
        if (GameObject.Find("LevelThreeObject")) {gameManagerThree = GameObject.Find("GameManager").GetComponent<GameManagerLevelThree>();}
        if (GameObject.Find("LevelFiveObject")) {gameManagerFive = GameObject.Find("GameManager").GetComponent<GameManagerLevelFive>();}

        playerSpot = GameObject.Find("BlueHeadPlayer").GetComponent<Transform>();

        // The four quadrant checks set a diagonal velocity. Leftward shots use -600 scaled by the
        // timestep, rightward shots use 500 scaled, and the vertical speed is 3 toward the
        // player's side.
        if (playerSpot.position.y < transform.position.y)
		{
			if (playerSpot.position.x < transform.position.x)
			{
				// Horizontal speed is scaled by the fixed step (0.02 s): leftward is
				// 600 * 0.02 = 12 units/s and rightward is 500 * 0.02 = 10.
				myRB.velocity = new Vector2(-600f * Time.fixedDeltaTime, -3);
                // Only these two clone names are resized. A positive x scale is used for leftward
                // shots, and a negative one mirrors the sprite for rightward shots.
                if (gameObject.name == "FireBlast(Clone)")
                {
                    transform.localScale = new Vector2(0.3f, 0.3f);
                }
                if (gameObject.name == "NewEnemyBlast(Clone)")
                {
                    transform.localScale = new Vector2(0.5f, 0.5f);
                }
            }
		}
		if (playerSpot.position.y > transform.position.y)
		{
			if (playerSpot.position.x < transform.position.x)
			{
				myRB.velocity = new Vector2(-600f * Time.fixedDeltaTime, 3);
                if (gameObject.name == "FireBlast(Clone)")
                {
                    transform.localScale = new Vector2(0.3f, 0.3f);
                }
                if (gameObject.name == "NewEnemyBlast(Clone)")
                {
                    transform.localScale = new Vector2(0.5f, 0.5f);
                }
            }
		}
		if (playerSpot.position.y < transform.position.y)
		{
			if (playerSpot.position.x > transform.position.x)
			{
				myRB.velocity = new Vector2(500f * Time.fixedDeltaTime, -3);
                if (gameObject.name == "FireBlast(Clone)")
                {
                    transform.localScale = new Vector2(-0.3f, 0.3f);
                }
                if (gameObject.name == "NewEnemyBlast(Clone)")
                {
                    transform.localScale = new Vector2(-0.5f, 0.5f);
                }
            }
		}
		if (playerSpot.position.y > transform.position.y)
		{
			if (playerSpot.position.x > transform.position.x)
			{
				myRB.velocity = new Vector2(500f * Time.fixedDeltaTime, 3);
                if (gameObject.name == "FireBlast(Clone)")
                {
                    transform.localScale = new Vector2(-0.3f, 0.3f);
                }
                if (gameObject.name == "NewEnemyBlast(Clone)")
                {
                    transform.localScale = new Vector2(-0.5f, 0.5f);
                }
            }
		}
		// The two band checks run last and override the quadrant result when the player is within
		// 2 units vertically. For example, a player 1 unit above and to the right first gets (500
		// scaled, 3), and this block then flattens it to (500 scaled, 0).
		if (playerSpot.position.y < transform.position.y + 2)
		{
			if (playerSpot.position.y > transform.position.y - 2)
			{
				if (playerSpot.position.x > transform.position.x)
				{
					myRB.velocity = new Vector2(500f * Time.fixedDeltaTime, 0);
                    if (gameObject.name == "FireBlast(Clone)")
                    {
                        transform.localScale = new Vector2(-0.3f, 0.3f);
                    }
                    if (gameObject.name == "NewEnemyBlast(Clone)")
                    {
                        transform.localScale = new Vector2(-0.5f, 0.5f);
                    }
                }
			}
		}
		// If the player's x equals the projectile's x, none of these blocks sets a velocity, and
		// the body keeps the velocity it already had.
		if (playerSpot.position.y < transform.position.y + 2)
		{
			if (playerSpot.position.y > transform.position.y - 2)
			{
				if (playerSpot.position.x < transform.position.x)
				{
					myRB.velocity = new Vector2(-600f * Time.fixedDeltaTime, 0);
                    if (gameObject.name == "FireBlast(Clone)")
                    {
                        transform.localScale = new Vector2(0.3f, 0.3f);
                    }
                    if (gameObject.name == "NewEnemyBlast(Clone)")
                    {
                        transform.localScale = new Vector2(0.5f, 0.5f);
                    }
                }
			}
		}
    }

    void FixedUpdate () {
        // Finds the camera by name on every physics step. For example, with the camera at x 50,
        // the projectile is destroyed at x 30 or less.
        if ((transform.position.x <= GameObject.Find("Main Camera").transform.position.x - 20))
        {
            Destroy(gameObject);
        }
    }


    void AddBloodToMeter() {
        // Checks the same markers as Start, so it reaches the manager that was cached for the
        // current level.
        if (GameObject.Find("LevelSixObject")) {
            gameManagerSix.AddBloodPoints();
        }
        if (GameObject.Find("LevelThreeObject")) {
            gameManagerThree.AddBloodPoints();
        }
        if (GameObject.Find("LevelFiveObject")) {
            gameManagerFive.AddBloodPoints();
        }
    }

    public void OnTriggerEnter2D (Collider2D target) {
        // Only FireBlast clones react to player shots. Any of the five weapon tags spawns a spark
        // and an explosion at the weapon's position, credits the blood meter and destroys this
        // projectile; other clones ignore these hits.
        if (target.gameObject.tag == "Lazer" && gameObject.name == "FireBlast(Clone)")
        {
            AddBloodToMeter();
            Instantiate (regSpark, target.transform.position, Quaternion.identity);
            Instantiate (explosion, target.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (target.gameObject.tag == "PowerLazer" && gameObject.name == "FireBlast(Clone)")
        {
            AddBloodToMeter();
            Instantiate (regSpark, target.transform.position, Quaternion.identity);
            Instantiate (explosion, target.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (target.gameObject.tag == "RegSonicBoom" && gameObject.name == "FireBlast(Clone)")
        {
            AddBloodToMeter();
            Instantiate (regSpark, target.transform.position, Quaternion.identity);
            Instantiate (explosion, target.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (target.gameObject.tag == "PowerSonicBoom" && gameObject.name == "FireBlast(Clone)")
        {
            AddBloodToMeter();
            Instantiate (regSpark, target.transform.position, Quaternion.identity);
            Instantiate (explosion, target.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (target.gameObject.tag == "TornadoBlast" && gameObject.name == "FireBlast(Clone)")
        {
            AddBloodToMeter();
            Instantiate (regSpark, target.transform.position, Quaternion.identity);
            Instantiate (explosion, target.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
