/*
 * Drives an intro backdrop. Awake starts two repeating timers that each drop a sparkRed copy near
 * this object: one first fires after 1 s and then every 4 s, the other after 2 s and then every 6
 * s. Each fixed step counts fadeScreenTimer down. Once it reaches zero, the fadeScreen sprite's
 * alpha eases toward 0 by 0.5% of the remaining gap per step. Electric spawns five bolts from one
 * of two prefabs picked at random.
 */
using UnityEngine;

public class IntroGateWay : MonoBehaviour {

    public GameObject fadeScreen;

    public GameObject sparkRed;

    public int fadeScreenTimer;

    public GameObject electric;
    public GameObject electricFlip;

    private void Awake() {
        InvokeRepeating("SparkRed", 1, 4);
        InvokeRepeating("SparkRedAgain", 2, 6);
    }

    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {

        if (fadeScreenTimer > 0) {
            fadeScreenTimer--;
        }
        if (fadeScreenTimer <= 0) {
            fadeScreen.GetComponent<SpriteRenderer>().color = Color.Lerp(fadeScreen.GetComponent<SpriteRenderer>().color, new Color(fadeScreen.GetComponent<SpriteRenderer>().color.r, fadeScreen.GetComponent<SpriteRenderer>().color.g, fadeScreen.GetComponent<SpriteRenderer>().color.b, 0), .005f);
            fadeScreenTimer = 0;
        }

    }

    void SparkRed() {
        // The integer overload of Random.Range excludes its maximum, so rand is always 0 and the
        // spawn always runs.
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                // The x offset is an integer from -2 to 1, and the y offset is a float from -3 to
                // 6.
                Instantiate(sparkRed, new Vector2(transform.position.x + Random.Range(-2, 2), transform.position.y + Random.Range(-3f, 6)), Quaternion.identity);
                break;
        }
    }

    void SparkRedAgain() {
        int rand = Random.Range(0, 1);
        switch (rand) {
            case 0:
                Instantiate(sparkRed, new Vector2(transform.position.x + Random.Range(-2, 2), transform.position.y + Random.Range(-3f, 6)), Quaternion.identity);
                break;
        }
    }

    void Electric() {
        GameObject bolt;
        switch (Random.Range(0, 2)) {
            case 0:
                bolt = electric;
                break;
            case 1:
                bolt = electricFlip;
                break;
            default:
                return;
        }

        for (int i = 0; i < 5; i++) {
            Instantiate(bolt, new Vector2(transform.position.x + Random.Range(-.5f, 1f), transform.position.y + Random.Range(-3, 6)), Quaternion.identity);
        }
    }
}
