/*
 * Moves a flying boss through a two-phase loop counted in physics steps, paused while any object
 * named "LTenGoingUp" exists. In the tracking phase it keeps pace with the camera horizontally and
 * eases toward the player's height. When shootTimer runs out it holds its height for goToStageOne
 * steps, then tracks again. Separately, while shieldBlock is false it counts down
 * shieldComeBackTimer and then spawns a shield 2 units to its left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTenBossFyler : MonoBehaviour {

	void Start () {
        myRB = GetComponent<Rigidbody2D>();
    }
	
	void FixedUpdate () {

        if (!GameObject.Find("LTenGoingUp"))
        {
            if (stageOne)
            {
                myRB.velocity = new Vector2(cameraRB.velocity.x, myRB.velocity.y);
                // Closes 5% of the remaining height gap per step, so with the player 4 units
                // higher the boss rises 0.2 units this step.
                myRB.transform.position = Vector2.Lerp(myRB.transform.position,
                    new Vector2(myRB.transform.position.x, player.transform.position.y), 0.05f);
                if (shootTimer > 0) { shootTimer--; }
                if (shootTimer <= 0)
                {
                    // Both counters are reloaded from the Inspector totals when their phase ends,
                    // so each later phase lasts timeTillShoot or timeTillStageOne steps.
                    shootTimer = timeTillShoot;
                    stopAndShoot = true;
                    stageOne = false;
                }
            }

            if (stopAndShoot)
            {
                myRB.velocity = new Vector2(cameraRB.velocity.x, 0f);
                if (goToStageOne > 0) { goToStageOne--; }
                if (goToStageOne <= 0)
                {
                    goToStageOne = timeTillStageOne;
                    stopAndShoot = false;
                    stageOne = true;
                }
            }
        }

        if (!shieldBlock)
        {
            if (shieldComeBackTimer > 0) { shieldComeBackTimer--; }
            if (shieldComeBackTimer <= 0)
            {
                Instantiate(shieldBlockObject, new Vector2(transform.position.x - 2f, transform.position.y), Quaternion.identity);
                // Reset to 200 for the next time shieldBlock becomes false; nothing here clears
                // the flag.
                shieldComeBackTimer = 200;
                shieldBlock = true;
            }
        }

        if (shieldBlock)
        {

        }
    }

    public void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.name == "OrbObject")
        {

        }
    }

    Rigidbody2D myRB;

    public Rigidbody2D cameraRB;
    public GameObject player;
    public bool stageOne = true;
    public bool stopAndShoot;
    public int shootTimer;
    public int goToStageOne;
    public int timeTillShoot;
    public int timeTillStageOne;

    public GameObject shieldBlockObject;
    public bool shieldBlock;
    public int shieldComeBackTimer;
}
