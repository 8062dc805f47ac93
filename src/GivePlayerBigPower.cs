/*
 * Handles a large power pickup that works in any of thirteen levels. Awake detects the current
 * level from marker objects found by name and caches that level's manager from the GameManager
 * object. On contact with the player, the pickup adds blood points three times and one big score
 * award through each manager whose marker is present. It then spawns an effect and destroys its
 * parent object. Pickup calls check the markers again rather than the cached fields.
 */
using UnityEngine;

public class GivePlayerBigPower : MonoBehaviour
{
    /// <summary>
    /// At most one of these thirteen fields is normally filled; each is set in Awake only if its
    /// level marker exists then, and stays null otherwise.
    /// </summary>
    private GameManagerLevelOne gameManagerOne;
    private GameManagerLevelTwo gameManagerTwo;
    private GameManagerLevelThree gameManagerThree;
    private GameManagerLevelFour gameManagerFour;
    private GameManagerLevelFive gameManagerFive;
    private GMLevelSix gameManagerSix;
    private GMLevelSeven gameManagerSeven;
    private GMLevelEight gameManagerEight;
    private GMLevelNine gameManagerNine;
    private GMLevelTen gameManagerTen;
    private GMELEVEN gameManagerEleven;
    private GMTWELVE gameManagerTwelve;
    private GMTHIRTEEN gameManagerThirteen;

    public GameObject powerFX;
    public bool hit;

    /// <summary>
    /// Each marker check finds GameManager separately. A marker found here with no GameManager, or
    /// without the matching component, leaves that field null, and the pickup later throws when it
    /// uses it.
    /// </summary>
    private void Awake()
    {
        if (GameObject.Find("LevelOne"))
        {
            gameManagerOne = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();
        }

        if (GameObject.Find("LevelTwo"))
        {
            gameManagerTwo = GameObject.Find("GameManager").GetComponent<GameManagerLevelTwo>();
        }

        if (GameObject.Find("LevelThree"))
        {
            gameManagerThree = GameObject.Find("GameManager").GetComponent<GameManagerLevelThree>();
        }

        if (GameObject.Find("LevelFour"))
        {
            gameManagerFour = GameObject.Find("GameManager").GetComponent<GameManagerLevelFour>();
        }

        if (GameObject.Find("LevelFive"))
        {
            gameManagerFive = GameObject.Find("GameManager").GetComponent<GameManagerLevelFive>();
        }

        // Level six is identified by an object named LevelSixObject, unlike the plain LevelN names
        // used for the other levels.
        if (GameObject.Find("LevelSixObject"))
        {
            gameManagerSix = GameObject.Find("GameManager").GetComponent<GMLevelSix>();
        }

        if (GameObject.Find("LevelSeven"))
        {
            gameManagerSeven = GameObject.Find("GameManager").GetComponent<GMLevelSeven>();
        }

        if (GameObject.Find("LevelEight"))
        {
            gameManagerEight = GameObject.Find("GameManager").GetComponent<GMLevelEight>();
        }

        if (GameObject.Find("LevelNine"))
        {
            gameManagerNine = GameObject.Find("GameManager").GetComponent<GMLevelNine>();
        }

        if (GameObject.Find("LevelTen"))
        {
            gameManagerTen = GameObject.Find("GameManager").GetComponent<GMLevelTen>();
        }

        if (GameObject.Find("LevelEleven"))
        {
            gameManagerEleven = GameObject.Find("GameManager").GetComponent<GMELEVEN>();
        }

        if (GameObject.Find("LevelTwelve"))
        {
            gameManagerTwelve = GameObject.Find("GameManager").GetComponent<GMTWELVE>();
        }

        if (GameObject.Find("LevelThirteen"))
        {
            gameManagerThirteen = GameObject.Find("GameManager").GetComponent<GMTHIRTEEN>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Each present level's manager gets AddBloodPoints three times, so the pickup gives triple the
    /// amount of one call. If several markers exist at once, every matching manager is credited.
    /// </summary>
    void AddBigBlood()
    {
        // This branch relies on the field cached in Awake. A marker that appears only after Awake
        // passes this check, but its field is still null.
        if (GameObject.Find("LevelOne"))
        {
            gameManagerOne.AddBloodPoints();
            gameManagerOne.AddBloodPoints();
            gameManagerOne.AddBloodPoints();
        }

        if (GameObject.Find("LevelTwo"))
        {
            gameManagerTwo.AddBloodPoints();
            gameManagerTwo.AddBloodPoints();
            gameManagerTwo.AddBloodPoints();
        }

        if (GameObject.Find("LevelThree"))
        {
            gameManagerThree.AddBloodPoints();
            gameManagerThree.AddBloodPoints();
            gameManagerThree.AddBloodPoints();
        }

        if (GameObject.Find("LevelFour"))
        {
            gameManagerFour.AddBloodPoints();
            gameManagerFour.AddBloodPoints();
            gameManagerFour.AddBloodPoints();
        }

        if (GameObject.Find("LevelFive"))
        {
            gameManagerFive.AddBloodPoints();
            gameManagerFive.AddBloodPoints();
            gameManagerFive.AddBloodPoints();
        }

        if (GameObject.Find("LevelSixObject"))
        {
            gameManagerSix.AddBloodPoints();
            gameManagerSix.AddBloodPoints();
            gameManagerSix.AddBloodPoints();
        }

        if (GameObject.Find("LevelSeven"))
        {
            gameManagerSeven.AddBloodPoints();
            gameManagerSeven.AddBloodPoints();
            gameManagerSeven.AddBloodPoints();
        }

        if (GameObject.Find("LevelEight"))
        {
            gameManagerEight.AddBloodPoints();
            gameManagerEight.AddBloodPoints();
            gameManagerEight.AddBloodPoints();
        }

        if (GameObject.Find("LevelNine"))
        {
            gameManagerNine.AddBloodPoints();
            gameManagerNine.AddBloodPoints();
            gameManagerNine.AddBloodPoints();
        }

        if (GameObject.Find("LevelTen"))
        {
            gameManagerTen.AddBloodPoints();
            gameManagerTen.AddBloodPoints();
            gameManagerTen.AddBloodPoints();
        }

        if (GameObject.Find("LevelEleven"))
        {
            gameManagerEleven.AddBloodPoints();
            gameManagerEleven.AddBloodPoints();
            gameManagerEleven.AddBloodPoints();
        }

        if (GameObject.Find("LevelTwelve"))
        {
            gameManagerTwelve.AddBloodPoints();
            gameManagerTwelve.AddBloodPoints();
            gameManagerTwelve.AddBloodPoints();
        }

        if (GameObject.Find("LevelThirteen"))
        {
            gameManagerThirteen.AddBloodPoints();
            gameManagerThirteen.AddBloodPoints();
            gameManagerThirteen.AddBloodPoints();
        }
    }
    /// <summary>
    /// Unlike blood, score is awarded with a single AddScorePointsBig call per present level.
    /// </summary>
    public void AddScore()
    {
        if (GameObject.Find("LevelOne"))
        {
            gameManagerOne.AddScorePointsBig();
        }

        if (GameObject.Find("LevelTwo"))
        {
            gameManagerTwo.AddScorePointsBig();
        }

        if (GameObject.Find("LevelThree"))
        {
            gameManagerThree.AddScorePointsBig();
            
        }

        if (GameObject.Find("LevelFour"))
        {
            gameManagerFour.AddScorePointsBig();


        }

        if (GameObject.Find("LevelFive"))
        {
            gameManagerFive.AddScorePointsBig();
        }

        if (GameObject.Find("LevelSixObject"))
        {
            gameManagerSix.AddScorePointsBig();

        }

        if (GameObject.Find("LevelSeven"))
        {
            gameManagerSeven.AddScorePointsBig();
        }

        if (GameObject.Find("LevelEight"))
        {
            gameManagerEight.AddScorePointsBig();
        }

        if (GameObject.Find("LevelNine"))
        {
            gameManagerNine.AddScorePointsBig();
        }

        if (GameObject.Find("LevelTen"))
        {
            gameManagerTen.AddScorePointsBig();
        }

        if (GameObject.Find("LevelEleven"))
        {
            gameManagerEleven.AddScorePointsBig();
        }

        if (GameObject.Find("LevelTwelve"))
        {
            gameManagerTwelve.AddScorePointsBig();
        }

        if (GameObject.Find("LevelThirteen"))
        {
            gameManagerThirteen.AddScorePointsBig();
            
        }
    }

    /// <summary>
    /// Only colliders tagged Player trigger the pickup.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Player")
        {
            // Blood and score are granted before the effect spawns and the object is removed, so
            // both land even though the object is destroyed this frame.
            AddBigBlood();
            AddScore();
            // The effect is placed at this object's position; it is a separate instance and
            // outlives the pickup.
            Instantiate(powerFX, transform.position, Quaternion.identity);
            // Destroys the parent, not this object, so the script must sit on a child of the
            // pickup; without a parent this line throws.
            Destroy(transform.parent.gameObject);
        }
    }
}
