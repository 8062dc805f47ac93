/*
 * Medalion display whose behaviour depends on its object name. A copy not named
 * "PlayerHasMedalion" sets its four gems once at Start from the saved RedDiamond, GreenDiamond,
 * PurpleDiamond and BlueDiamond keys. The copy named "PlayerHasMedalion" checks the object named
 * "BlueHeadPlayer" every step and shows its owned gems only while that player's MyController.power
 * is true. Any copy touched by a Player or Collect tagged object spawns a spark and is destroyed.
 */
using UnityEngine;

public class Medalion : MonoBehaviour {

    private void Start()
    {

        if (gameObject.name != "PlayerHasMedalion")
        {
            // A saved 1 shows a gem and a 0 hides it. PlayerPrefs.GetInt returns 0 for a missing
            // key, so unsaved gems are hidden, while any other value leaves the gem as set in the
            // scene.
            if (PlayerPrefs.GetInt("RedDiamond") == 1) { redGem.SetActive(true); }
            if (PlayerPrefs.GetInt("GreenDiamond") == 1) { greenGem.SetActive(true); }
            if (PlayerPrefs.GetInt("PurpleDiamond") == 1) { purpleGem.SetActive(true); }
            if (PlayerPrefs.GetInt("BlueDiamond") == 1) { blueGem.SetActive(true); }

            if (PlayerPrefs.GetInt("RedDiamond") == 0) { redGem.SetActive(false); }
            if (PlayerPrefs.GetInt("GreenDiamond") == 0) { greenGem.SetActive(false); }
            if (PlayerPrefs.GetInt("PurpleDiamond") == 0) { purpleGem.SetActive(false); }
            if (PlayerPrefs.GetInt("BlueDiamond") == 0) { blueGem.SetActive(false); }
        }
    }

    private void FixedUpdate()
    {
        if (gameObject.name == "PlayerHasMedalion")
        {
            if (GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().power)
            {
                if (PlayerPrefs.GetInt("RedDiamond") == 1) { redGem.SetActive(true); }
                if (PlayerPrefs.GetInt("GreenDiamond") == 1) { greenGem.SetActive(true); }
                if (PlayerPrefs.GetInt("PurpleDiamond") == 1) { purpleGem.SetActive(true); }
                if (PlayerPrefs.GetInt("BlueDiamond") == 1) { blueGem.SetActive(true); }
            }

            if (!GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().power)
            {
                // Gems not yet owned are left untouched in both branches.
                if (PlayerPrefs.GetInt("RedDiamond") == 1) { redGem.SetActive(false); }
                if (PlayerPrefs.GetInt("GreenDiamond") == 1) { greenGem.SetActive(false); }
                if (PlayerPrefs.GetInt("PurpleDiamond") == 1) { purpleGem.SetActive(false); }
                if (PlayerPrefs.GetInt("BlueDiamond") == 1) { blueGem.SetActive(false); }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player" || target.gameObject.tag == "Collect")
        {
            // The spark appears where the medalion was, before it is destroyed.
            Instantiate(medalionSpark, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    public GameObject medalionSpark;
    public GameObject redGem;
    public GameObject greenGem;
    public GameObject purpleGem;
    public GameObject blueGem;
}
