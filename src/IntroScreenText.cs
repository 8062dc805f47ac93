/*
 * Fades a UI Text in and out and then destroys its object, with all timing counted in fixed steps.
 * The object named ThisIsTheStory starts at once. The one named FourDiamonds runs the same
 * sequence only after its thisIsTheStory reference is gone, so the two texts show one after the
 * other. fadeInSpeed is the Lerp fraction used for both fades.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScreenText : MonoBehaviour {

    private Text myText;

    private bool fadeIn = true;

    public float fadeInSpeed;

    private bool fadeOut;

    public int fadeOutTimer;

    public int destroyTimer;

    public GameObject thisIsTheStory;

    // Use this for initialization
    void Start() {

        myText = GetComponent<Text>();
    }

    void FixedUpdate() {

        if (name == "ThisIsTheStory") {
            if (fadeIn == true) {
                myText.color = Color.Lerp(myText.color, new Color(myText.color.r, myText.color.g, myText.color.b, 1), fadeInSpeed);

                if (fadeOutTimer > 0) {
                    fadeOutTimer--;
                }
                // When the count reaches zero, the fade-out block below also runs in this same
                // step.
                if (fadeOutTimer <= 0) {
                    fadeIn = false;
                    fadeOut = true;
                }
            }

            if (fadeOut == true) {
                myText.color = Color.Lerp(myText.color, new Color(myText.color.r, myText.color.g, myText.color.b, 0), fadeInSpeed);

                if (destroyTimer > 0) {
                    destroyTimer--;
                }
                if (destroyTimer <= 0) {
                    // destroyTimer only starts counting after fadeOutTimer has run out, so the
                    // object lives for roughly fadeOutTimer plus destroyTimer steps.
                    Destroy(gameObject);
                }
            }
        }

        // A destroyed Unity object tests false, so this becomes true once ThisIsTheStory destroys
        // itself, or if the field is left empty.
        if (!thisIsTheStory) {
            if (name == "FourDiamonds") {

                if (fadeIn == true) {
                    myText.color = Color.Lerp(myText.color, new Color(myText.color.r, myText.color.g, myText.color.b, 1), fadeInSpeed);

                    if (fadeOutTimer > 0) {
                        fadeOutTimer--;
                    }
                    if (fadeOutTimer <= 0) {
                        fadeIn = false;
                        fadeOut = true;
                    }
                }

                if (fadeOut == true) {
                    myText.color = Color.Lerp(myText.color, new Color(myText.color.r, myText.color.g, myText.color.b, 0), fadeInSpeed);

                    if (destroyTimer > 0) {
                        destroyTimer--;
                    }
                    if (destroyTimer <= 0) {
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
