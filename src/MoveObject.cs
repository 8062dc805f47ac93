/*
 * Moves a boss health bar's RectTransform down into view once the main camera passes a marker
 * object, then destroys the marker so the drop happens only once. The boss fields only act as
 * flags set in the inspector: whichever are assigned choose the marker and the offset that apply.
 * The level-six bar instead waits for the boss object named SandBossBigGuy to be gone. TimerUp is
 * set high on the level-five drop and then counts down by one each physics step.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {
	public float bossHBmove;
	private Rigidbody2D barRB;
	private Rigidbody2D cameraRB;
	private Transform barT;
	private Transform cameraT;
	public GameObject dropSpot;
	public GameObject dropSpotTwo;
	public GameObject dropSpotAgain;
	private RectTransform barREC;
    public int TimerUp;
    public GameObject levelOneBoss;
    public GameObject levelTwoBoss;
    public GameObject levelThreeBoss;
    public GameObject levelFiveBoss;
    public GameObject levelSixBoss;
    public GameObject levelNineBoss;
    public GameObject levelElevenBoss;
    public GameObject ramBoss;

    // Use this for initialization
    void Start () {

		barRB = GetComponent<Rigidbody2D> ();
		barT = GetComponent<Transform> ();
		barREC = GetComponent<RectTransform> ();
		cameraT = GameObject.Find ("Main Camera").GetComponent<Transform> ();

	}
	
	void FixedUpdate () {

		// The generic drop is skipped for levels five, six and eleven, which use their own
		// branches below.
		if (dropSpot && !levelFiveBoss && !levelSixBoss && !levelElevenBoss) {
			if (cameraT.position.x >= dropSpot.transform.position.x) 
			{
				// Lerp with t of 1 returns the target, so the bar jumps straight down 60 units
				// instead of sliding.
				barREC.position = Vector3.Lerp (barREC.position, new Vector3 (barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
				Destroy (dropSpot);
			}
				
		}

		if (dropSpotAgain && !ramBoss) {
			if (cameraT.position.x >= dropSpotAgain.transform.position.x) 
			{
				barREC.position = Vector3.Lerp (barREC.position, new Vector3 (barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
				Destroy (dropSpotAgain);
			}

		}

		// The level-six bar removes itself two seconds after the sand boss's health reaches zero
		// or less.
		if (this.gameObject.name == "BossHealthBarSIX" && GameObject.Find("SandBossBigGuy").GetComponent<SandBoss>().health <= 0) 
		{
			Destroy (this.gameObject, 2f);
		}
        // The level-six drop waits for the boss object to leave the scene instead of following the
        // camera.
        if (dropSpotTwo && levelSixBoss && !GameObject.Find("SandBossBigGuy")) 
		{

			barREC.position = Vector3.Lerp (barREC.position, new Vector3 (barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
			Destroy (dropSpotTwo);

		}
        if (dropSpotTwo && levelNineBoss)
        {
            // At level nine only the bar tagged EpicHeadLeft drops.
            if (cameraT.position.x >= dropSpotTwo.transform.position.x && this.gameObject.tag == "EpicHeadLeft")
            {
                barREC.position = Vector3.Lerp(barREC.position, new Vector3(barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
                Destroy(dropSpotTwo);
            }
        }

        if (dropSpot && levelElevenBoss)
        {
            if (cameraT.position.x >= dropSpot.transform.position.x)
            {
                barREC.position = Vector3.Lerp(barREC.position, new Vector3(barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
                Destroy(dropSpot);
            }
        }

        if (dropSpot && levelFiveBoss)
        {
            if (cameraT.position.x >= dropSpot.transform.position.x)
            {
                // The three level-five bars drop by different amounts, 60, 100 or 140 units, so
                // each ends at a different height.
                if (this.gameObject.tag == "BlueBoss")
                {
                    barREC.position = Vector3.Lerp(barREC.position, new Vector3(barREC.position.x, barREC.position.y - 60, barREC.position.z), 1f);
                    TimerUp = 100000;
                }
                if (this.gameObject.tag == "GreenBoss")
                {
                    barREC.position = Vector3.Lerp(barREC.position, new Vector3(barREC.position.x, barREC.position.y - 100, barREC.position.z), 1f);
                    TimerUp = 100000;
                }

                if (this.gameObject.tag == "PurpleBoss")
                {
                    barREC.position = Vector3.Lerp(barREC.position, new Vector3(barREC.position.x, barREC.position.y - 140, barREC.position.z), 1f);
                    TimerUp = 100000;
                }

                // The marker is destroyed even if no tag matched, so a bar with any other tag
                // never drops.
                Destroy(dropSpot);
            }

        }


        // Starting from 100000, TimerUp reaches zero after 100000 physics steps.
        if(TimerUp > 0)
        {
            TimerUp--;
        }
    }


}
