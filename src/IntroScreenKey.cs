/*
 * Fades a sprite in after a delay. While startFadeTimer is set, each fixed step counts
 * fadeStartTimer down; at zero it switches to startFade, after which the alpha moves 1% of the way
 * toward 1 every step.
 */
using UnityEngine;

public class IntroScreenKey : MonoBehaviour {

    private SpriteRenderer mySR;

    public bool startFade;

    public bool startFadeTimer = true;
    public int fadeStartTimer;

    // Use this for initialization
    void Start() {

        mySR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate() {

        if (startFadeTimer == true) {
            if (fadeStartTimer > 0) {
                fadeStartTimer--;
            }
            if (fadeStartTimer <= 0) {
                startFadeTimer = false;
                startFade = true;
            }
        }

        if (startFade == true) {
            mySR.color = Color.Lerp(mySR.color, new Color(mySR.color.r, mySR.color.g, mySR.color.b, 1), .01f);
        }

        
    }
}
