/*
 * Caches its own Transform in Start and holds explosion and camera references; its fixed step has
 * an empty body.
 */
using UnityEngine;

public class LevelThirteenExplosions : MonoBehaviour {

    private Transform myT;

    public GameObject explosion;

    public GameObject cameraGO;

    // Use this for initialization
    void Start() {

        myT = GetComponent<Transform>();
    }

    void FixedUpdate() {
        

    }
}
