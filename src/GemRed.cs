/*
 * Drives the red gem pickup using the same sequence as the other gem scripts, with red's own slot
 * and unlock. The gem drifts toward a point 8 units right of center until a Player-tagged collider
 * touches it. That touch stores RedDiamond and StageSeven. Subsequent FixedUpdate steps emit one
 * particle effect and build the crest once from the purple, blue and green flags. The gem then
 * slides into its upper-left slot while leaveLevelTimer counts down toward setting bossDead on the
 * player's controller.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class GemRed : MonoBehaviour
{
    private Rigidbody2D myRB;
    public GameObject center;
    public GameObject newPartical;
    /// <summary>
    /// Becomes true on the first Player contact and stays true; it selects the collected branch in
    /// FixedUpdate.
    /// </summary>
    private bool gotGem;
    /// <summary>
    /// Ensures the amulet, placeholders and collected gems are placed and enabled on one step only.
    /// </summary>
    private bool fullCrest;
    public GameObject sandBat;
    public GameObject clearPurple;
    public GameObject clearGreen;
    public GameObject clearBlue;
    public GameObject gemAmulet;
    public GameObject purpleGem;
    public GameObject greenGem;
    public GameObject blueGem;
    /// <summary>
    /// Measured in FixedUpdate calls after pickup; 30 means the boss flag is first set on the 31st
    /// collected step.
    /// </summary>
    public int leaveLevelTimer;
    private bool partical = true;



    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if(gotGem == false)
        {

            // The target is re-read from center every step, and the gem moves at most 0.05 units
            // toward it, so an 8-unit trip takes 160 steps.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 8, center.transform.position.y), 0.05f);
        }

        if(gotGem == true)
        {
            if(partical == true)
            {
                // Spawns once, where the gem sits on the first collected step, because partical is
                // turned off right after.
                Instantiate(newPartical, transform.position, Quaternion.identity);
                partical = false;
            }
            if(fullCrest == false)
            {
                gemAmulet.GetComponent<Transform>().position = new Vector2(center.transform.position.x, center.transform.position.y + 1);
                gemAmulet.SetActive(true);
                // Flag 0, also what GetInt returns for a missing key, shows a colour's clear
                // placeholder, and flag 1 shows its gem. Offsets match the other scripts: purple
                // (+1.8,+1), blue (-0.8,0), green (+0.8,0). Red is absent because this gem fills
                // (-1.8,+1).
                if(PlayerPrefs.GetInt("PurpleDiamond") == 0)
                {
                    clearPurple.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 1.8f, center.transform.position.y + 1);
                    clearPurple.SetActive(true);
                }
                if (PlayerPrefs.GetInt("BlueDiamond") == 0)
                {
                    clearBlue.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 0.8f, center.transform.position.y);
                    clearBlue.SetActive(true);
                }
                if (PlayerPrefs.GetInt("GreenDiamond") == 0)
                {
                    clearGreen.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 0.8f, center.transform.position.y);
                    clearGreen.SetActive(true);
                }
                if (PlayerPrefs.GetInt("PurpleDiamond") == 1)
                {
                    purpleGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 1.8f, center.transform.position.y + 1);
                    purpleGem.SetActive(true);
                }
                if (PlayerPrefs.GetInt("BlueDiamond") == 1)
                {
                    blueGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 0.8f, center.transform.position.y);
                    blueGem.SetActive(true);
                }
                if (PlayerPrefs.GetInt("GreenDiamond") == 1)
                {
                    greenGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x + 0.8f, center.transform.position.y);
                    greenGem.SetActive(true);
                }
                fullCrest = true;
            }
            // Red's slot sits on the upper row, 1.8 left of center, mirroring the purple slot on
            // the right.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1f), 0.05f);
            transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(transform.localScale.x, transform.localScale.y), 0.05f);

            if (leaveLevelTimer > 0)
            {
                    leaveLevelTimer --;
            }

            // Runs on every step once the count is spent, locating BlueHeadPlayer by name each
            // time; it assumes that object carries MyController.
            if (leaveLevelTimer <= 0)
            {
                    GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().bossDead = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if(target.gameObject.tag == "Player")
        {
            // The red pickup also sets StageSeven to 1; repeated contacts only rewrite both keys.
            PlayerPrefs.SetInt("RedDiamond", 1);
            PlayerPrefs.SetInt("StageSeven", 1);
            gotGem = true;

        }
    }
}
