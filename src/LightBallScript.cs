/*
 * Light ball that starts fully opaque and, once the player passes bossIntroSpot, drifts toward a
 * red tint and is removed after 10 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LightBallScript : MonoBehaviour {
	private Color origColor;

	void Start () {
        mySR = GetComponent<SpriteRenderer>();
        origColor = mySR.color;
        mySR.color = new Color(origColor.r, origColor.g, origColor.b, 1f);
    }
	
	void FixedUpdate () {

        if (bossIntroSpot)
        {
            if (player.transform.position.x > bossIntroSpot.transform.position.x)
            {
                // Moves 0.8% of the way each step, keeping the original red and fading green and
                // blue out.
                mySR.color = Color.Lerp(mySR.color, new Color(origColor.r, 0, 0,
                    1), 0.008f);
                // Called each step while the player is past the marker; the first call's timer
                // decides when the ball goes.
                Destroy(gameObject, 10f);
            }
        }
    }

    SpriteRenderer mySR;
    public GameObject player;
    public GameObject bossIntroSpot;
}
