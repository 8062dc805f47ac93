/*
 * Drives the purple gem pickup and works like the green gem's flow with different slots. The gem
 * idles by drifting toward a point 8 units right of center. A player touch saves PurpleDiamond and
 * opens the stage-select and first four stage flags. The following FixedUpdate steps spawn one
 * particle effect and build the crest once from the red, blue and green flags. They then move the
 * gem to its upper-right slot and run leaveLevelTimer down before setting bossDead on the player's
 * controller.
 */
using UnityEngine;




public class GemPurple : MonoBehaviour
{
    private Rigidbody2D myRB;
    public GameObject center;
    public GameObject newPartical;
    /// <summary>
    /// Flipped true only by the trigger; every FixedUpdate after that takes the collected branch.
    /// </summary>
    private bool gotGem;
    /// <summary>
    /// Keeps the crest layout to a single pass so placeholders and gems are positioned and
    /// activated once.
    /// </summary>
    private bool fullCrest;
    public GameObject deathBat;
    public GameObject clearRed;
    public GameObject clearGreen;
    public GameObject clearBlue;
    public GameObject gemAmulet;
    public GameObject redGem;
    public GameObject greenGem;
    public GameObject blueGem;
    /// <summary>
    /// Decremented once per collected fixed step; with 50 the boss flag is set on the 51st step
    /// after pickup.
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

            // At 0.05 units per step the gem closes an 8-unit gap in 160 steps, re-aiming each
            // step because center may move.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 8, center.transform.position.y), 0.05f);
        }

        if(gotGem == true)
        {
            if(partical == true)
            {
                // Fires once, since partical is cleared immediately after, at the gem's location
                // at the moment of pickup.
                Instantiate(newPartical, transform.position, Quaternion.identity);
                partical = false;
            }
            if(fullCrest == false)
            {
                gemAmulet.GetComponent<Transform>().position = new Vector2(center.transform.position.x, center.transform.position.y + 1);
                gemAmulet.SetActive(true);
                // Slots are fixed offsets from center: amulet at (0,+1), red at (-1.8,+1), blue at
                // (-0.8,0), green at (+0.8,0). A flag of 0, including a key never saved, shows the
                // clear placeholder, and 1 shows the gem. Purple is skipped because this gem takes
                // the (+1.8,+1) slot.
                if(PlayerPrefs.GetInt("RedDiamond") == 0)
                {
                    clearRed.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1);
                    clearRed.SetActive(true);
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
                if (PlayerPrefs.GetInt("RedDiamond") == 1)
                {
                    redGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1);
                    redGem.SetActive(true);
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
            // Purple's slot is on the upper row, 1.8 right of center, matching where the red and
            // green gem scripts place the purple piece.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 1.8f, center.transform.position.y + 1f), 0.05f);
            transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(transform.localScale.x, transform.localScale.y), 0.05f);


            if (leaveLevelTimer > 0)
            {
                    leaveLevelTimer --;
            }

            // After reaching zero this branch repeats each step and looks up BlueHeadPlayer by
            // name every time, so that object and its MyController must be present.
            if (leaveLevelTimer <= 0)
            {
                    GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().bossDead = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        // Besides its own flag, the purple pickup sets StageSelect and StageOne through StageFour
        // to 1 in the same touch. These writes happen again if the player re-enters the trigger,
        // with no further effect.
        if(target.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("PurpleDiamond", 1);
            PlayerPrefs.SetInt("StageSelect", 1);
            PlayerPrefs.SetInt("StageOne", 1);
            PlayerPrefs.SetInt("StageTwo", 1);
            PlayerPrefs.SetInt("StageThree", 1);
            PlayerPrefs.SetInt("StageFour", 1);
            gotGem = true;

        }
    }
}
