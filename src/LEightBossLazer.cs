/*
 * Each fixed step draws debug lines from this object: a red five-unit ray along its local negative
 * x, and a white three-unit line to the world left.
 */
using UnityEngine;

public class LEightBossLazer : MonoBehaviour {

    RaycastHit hit;
    float theDistance;


    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {

        Vector2 forward = transform.TransformDirection(-5, 0, 0);
        Debug.DrawRay(transform.position, forward, Color.red);
        Debug.DrawLine(transform.position, new Vector2(transform.position.x - 3, transform.position.y));

    }

}
