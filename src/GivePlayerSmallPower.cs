/*
 * A small pickup: when an object tagged Player enters its trigger, it adds blood and a small score
 * to the active level's manager, spawns an effect and destroys its parent object. Awake identifies
 * the level by finding a marker object by name (LevelOne to LevelThirteen, with LevelSixObject for
 * level six) and caches the matching manager component from the object named GameManager. The add
 * methods repeat the same marker lookups to choose which cached manager to call.
 */
using UnityEngine;

public class GivePlayerSmallPower : MonoBehaviour
{
    /// <summary>
    /// Only the field whose marker is found in Awake gets filled; every call below is guarded by
    /// the same marker test.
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

    /// <summary>
    /// Effect prefab spawned at the pickup's position when it is collected.
    /// </summary>
    public GameObject powerFX;
    public bool hit;

    /// <summary>
    /// Awake runs before any trigger event, so the manager reference is cached before
    /// OnTriggerEnter2D needs it. If several markers were present, each matching field would be
    /// filled.
    /// </summary>
    void Awake()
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
    void Start()
    {
        

    }
    void FixedUpdate()
    {

    }

    /// <summary>
    /// In level eleven, this adds 2 to GMELEVEN's blood meter.
    /// </summary>
    void AddSmallBlood()
    {
        if (GameObject.Find("LevelOne"))
        {
            gameManagerOne.AddBloodPoints();
        }
        if (GameObject.Find("LevelTwo"))
        {
            gameManagerTwo.AddBloodPoints();
        }
        if (GameObject.Find("LevelThree"))
        {
            gameManagerThree.AddBloodPoints();
        }
        if (GameObject.Find("LevelFour"))
        {
            gameManagerFour.AddBloodPoints();
        }
        if (GameObject.Find("LevelFive"))
        {
            gameManagerFive.AddBloodPoints();
        }
        if (GameObject.Find("LevelSixObject"))
        {
            gameManagerSix.AddBloodPoints();
        }
        if (GameObject.Find("LevelSeven"))
        {
            gameManagerSeven.AddBloodPoints();
        }
        if (GameObject.Find("LevelEight"))
        {
            gameManagerEight.AddBloodPoints();
        }
        if (GameObject.Find("LevelNine"))
        {
            gameManagerNine.AddBloodPoints();
        }
        if (GameObject.Find("LevelTen"))
        {
            gameManagerTen.AddBloodPoints();
        }
        if (GameObject.Find("LevelEleven"))
        {
            gameManagerEleven.AddBloodPoints();
        }
        if (GameObject.Find("LevelTwelve"))
        {
            gameManagerTwelve.AddBloodPoints();
        }
        // Level thirteen calls AddBloodPoints three times, giving three times that manager's
        // per-call amount.
        if (GameObject.Find("LevelThirteen"))
        {
            gameManagerThirteen.AddBloodPoints();
            gameManagerThirteen.AddBloodPoints();
            gameManagerThirteen.AddBloodPoints();

        }
    }

    /// <summary>
    /// In level eleven, this adds 15 points and may pay a pending retry tier.
    /// </summary>
    public void AddScore()
    {
        if (GameObject.Find("LevelOne"))
        {
            gameManagerOne.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelTwo"))
        {
            gameManagerTwo.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelThree"))
        {
            gameManagerThree.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelFour"))
        {
            gameManagerFour.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelFive"))
        {
            gameManagerFive.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelSixObject"))
        {
            gameManagerSix.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelSeven"))
        {
            gameManagerSeven.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelEight"))
        {
            gameManagerEight.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelNine"))
        {
            gameManagerNine.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelTen"))
        {
            gameManagerTen.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelEleven"))
        {
            gameManagerEleven.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelTwelve"))
        {
            gameManagerTwelve.AddScorePointsSmall();
        }
        if (GameObject.Find("LevelThirteen"))
        {
            gameManagerThirteen.AddScorePointsSmall();
        }
    }

    /// <summary>
    /// Blood and score are added before anything is destroyed. Destroy targets the parent, so the
    /// whole pickup is removed, not only the object holding this script.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            AddSmallBlood();
            AddScore();
            Instantiate(powerFX, transform.position, Quaternion.identity);
            Destroy(transform.parent.gameObject);
        }
    }
}
