/*
 * Lightning flash that holds its colour for fade physics steps, then fades toward transparent
 * black by 5% of the gap per step and is destroyed about a second later.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {

	void Start () {
        mySR = GetComponent<SpriteRenderer>();
    }
	
	void FixedUpdate () {

        if (fade > 0) { fade--; }
        if (fade <= 0)
        {
            mySR.color = Color.Lerp(mySR.color, new Color(0f, 0f, 0f, 0f), 0.05f);
            Destroy(gameObject, 1f);
            fade = 0;
        }
	}

    SpriteRenderer mySR;
    public int fade;
}
