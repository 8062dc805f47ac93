/*
 * Drives a green gem pickup. Until the player touches it, the gem drifts toward a point 8 units
 * right of the center object. On contact it records GreenDiamond in PlayerPrefs. FixedUpdate then
 * spawns one particle effect and lays out the amulet crest around center once from the saved
 * diamond flags. After that it glides the gem into its own slot and counts leaveLevelTimer down
 * before setting bossDead on the player's controller.
 */
using UnityEngine;




public class GemGreen : MonoBehaviour
{
    private Rigidbody2D myRB;
    public GameObject center;
    public GameObject newPartical;
    /// <summary>
    /// Set only by the trigger and never cleared; it switches FixedUpdate from the idle drift to
    /// the collected sequence.
    /// </summary>
    private bool gotGem;
    /// <summary>
    /// Guards the crest layout so it runs on the first collected step only; later steps just move
    /// the gem and tick the timer.
    /// </summary>
    private bool fullCrest;
    public GameObject bossFyler;
    public GameObject clearPurple;
    public GameObject clearRed;
    public GameObject clearBlue;
    public GameObject gemAmulet;
    public GameObject purpleGem;
    public GameObject redGem;
    public GameObject blueGem;
    /// <summary>
    /// Counted in fixed steps, not seconds: a value of 100 gives 100 collected FixedUpdate calls
    /// before bossDead is set, and 0 sets it on the first one.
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

            // MoveTowards caps each step at 0.05 units, so a gem 8 units from the target arrives
            // after 160 steps and then holds there; the target follows center as it moves.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 8, center.transform.position.y), 0.05f);
        }

        if(gotGem == true)
        {
            if(partical == true)
            {
                // partical starts true and is cleared at once, so exactly one effect spawns, at
                // the gem's position on its first collected step.
                Instantiate(newPartical, transform.position, Quaternion.identity);
                partical = false;
            }
            if(fullCrest == false)
            {
                gemAmulet.GetComponent<Transform>().position = new Vector2(center.transform.position.x, center.transform.position.y + 1);
                gemAmulet.SetActive(true);
                // Each other colour's slot gets its clear placeholder when its flag is 0, which
                // GetInt also returns for a key never set, or its gem when the flag is 1; any
                // other stored value leaves that slot empty. Green needs no check because this gem
                // fills the +0.8 slot itself.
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
                if (PlayerPrefs.GetInt("RedDiamond") == 0)
                {
                    clearRed.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1);
                    clearRed.SetActive(true);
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
                if (PlayerPrefs.GetInt("RedDiamond") == 1)
                {
                    redGem.GetComponent<Transform>().position = new Vector2(center.transform.position.x - 1.8f, center.transform.position.y + 1);
                    redGem.SetActive(true);
                }
                fullCrest = true;
            }
            // Green's slot is 0.8 right of center on the lower row, mirroring the blue slot at
            // -0.8.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(center.transform.position.x + 0.8f, center.transform.position.y), 0.05f);
            transform.localScale = Vector2.MoveTowards(transform.localScale, new Vector2(transform.localScale.x, transform.localScale.y), 0.05f);

            if (leaveLevelTimer > 0)
            {
                    leaveLevelTimer --;
            }

            // Once the counter hits zero this runs on every later step. It finds BlueHeadPlayer by
            // name each time, so that object must exist and carry MyController.
            if (leaveLevelTimer <= 0)
            {
                    GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().bossDead = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        // Only colliders tagged Player count; repeat touches rewrite the same flag and leave
        // gotGem true, so the sequence does not restart.
        if(target.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("GreenDiamond", 1);
            gotGem = true;

        }
    }
}
