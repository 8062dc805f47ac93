/*
 * Destroys five kinds of player projectiles when they touch the vines; other tags, such as
 * TornadoBlast or PowerBlast, pass through untouched.
 */
using UnityEngine;

public class VinesPlatform : MonoBehaviour {

    // Use this for initialization

    private void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Each tag is checked on its own, and these contacts never change the platform itself.
    /// </summary>
    void OnTriggerEnter2D (Collider2D target) {

        if (target.gameObject.tag == "Lazer") {
            Destroy(target.gameObject);
        }

        if (target.gameObject.tag == "PowerLazer") {
            Destroy(target.gameObject);
        }

        if (target.gameObject.tag == "RegSonicBoom") {
            Destroy(target.gameObject);
        }

        if (target.gameObject.tag == "PowerSonicBoom") {
            Destroy(target.gameObject);
        }

        if (target.gameObject.tag == "ElectaLazer") {
            Destroy(target.gameObject);
        }

    }

}
