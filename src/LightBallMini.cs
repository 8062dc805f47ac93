/*
 * Glowing ball that moves each step toward a point distance units right of "CenterScreen" by the
 * fraction travelSpeed. It also fades its alpha toward full and removes itself 2 s after Start.
 */
using UnityEngine;

public class LightBallMini : MonoBehaviour {
	private Color origColor;

	// Use this for initialization
	void Start () {

        mySR = GetComponent<SpriteRenderer>();
        origColor = new Color(mySR.color.r, mySR.color.g, mySR.color.b, 1f);
        Destroy(gameObject, 2f);
    }
	
	void FixedUpdate () {

        // LerpUnclamped lets a travelSpeed above 1 overshoot the target; with 0.1 the ball covers
        // a tenth of the remaining gap per step.
        gameObject.transform.position = Vector2.LerpUnclamped(gameObject.transform.position,
            new Vector2(GameObject.Find("CenterScreen").transform.position.x + distance,
            GameObject.Find("CenterScreen").transform.position.y), travelSpeed);

        // Halves the gap to full alpha each step, so 0 becomes 0.5 and then 0.75.
        mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g,
            mySR.color.b, 1f), 0.5f);
	}

    bool intro = true;

    SpriteRenderer mySR;

    public int distance;
    public float travelSpeed;
}
