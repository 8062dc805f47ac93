/*
 * A warning marker rides along with the camera for stageTwoTimer steps, then stops and waits
 * makeRock more steps. After that it spawns a rocksFall object 1 unit above itself and destroys
 * itself.
 */
using UnityEngine;

public class FallingRocksWarning : MonoBehaviour
{
    private Rigidbody2D myRB;
    private SpriteRenderer mySR;

    public GameObject rocksFall;

    public bool stageOne = true;
    public bool stageTwo;

    public int stageTwoTimer;
    public int makeRock;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        mySR = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        if (stageOne == true)
        {
            // Matching only the camera's x velocity keeps the marker at the same place on screen
            // until stage two.
            myRB.velocity = new Vector2(GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity.x, 0);
            if (stageTwoTimer > 0)
            {
                stageTwoTimer--;
            }
            if (stageTwoTimer <= 0)
            {
                stageOne = false;
                stageTwo = true;
                stageTwoTimer = 0;
            }
        }
        if (stageTwo == true)
        {
            myRB.velocity = Vector2.zero;
            if (makeRock > 0)
            {
                makeRock--;
            }
            if (makeRock <= 0)
            {
                myRB.velocity = Vector2.zero;
                mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 0), 0.09f);
                Instantiate(rocksFall, new Vector2(transform.position.x, transform.position.y + 1f), Quaternion.identity);
                Destroy(gameObject);
                makeRock = 3000;
            }
        }
    }
}
