/*
 * Handles a spike enemy and its color changes. Once the camera passes each marker object, the
 * sprite fades toward a fixed color and the marker is removed eight seconds later. Only the object
 * named "SpikeMouthFirstMove" gets a Rigidbody2D and moving behavior: it shows itself as the
 * camera nears, bounces up and down around a center marker, and hides once the camera has passed
 * it.
 */
using UnityEngine;

public class SpikeMouth : MonoBehaviour {
    Rigidbody2D myRB;
    Animator myAnim;
    SpriteRenderer mySR;
    public GameObject cameraObject;
    public bool firstSpike;
    GameObject top, bottom;
    public GameObject colorChange, changeBack, centerScreen;

    private void Start() {
        myAnim = GetComponent<Animator>();
        mySR = GetComponent<SpriteRenderer>();

        if(gameObject.name == "SpikeMouthFirstMove") {
            myRB = GetComponent<Rigidbody2D>();
            firstSpike = true;
            // The first move is up or down at random; Time.deltaTime here is the frame time at
            // Start.
            switch (Random.Range(0, 2)) {
                case 0:
                    myRB.velocity = new Vector2(0, 100 * Time.deltaTime);
                    break;
                case 1:
                    myRB.velocity = new Vector2(0, -100 * Time.deltaTime);
                    break;
            }
        }

    }

    private void FixedUpdate() {
        if(colorChange != null) {
            if (cameraObject.transform.position.x >= colorChange.transform.position.x) {
                // Moves the color 8% toward the target each step until the marker is destroyed,
                // after which the lerp stops.
                mySR.color = Color.Lerp(mySR.color, new Color(0, 12 / 255f, 1, 1), 0.08f);
                Destroy(colorChange, 8f);
            }
        }
        if (changeBack != null) {
            if (cameraObject.transform.position.x >= changeBack.transform.position.x) {
                mySR.color = Color.Lerp(mySR.color, new Color(1, 0, 174 / 255f, 1), 0.08f);
                Destroy(changeBack, 8f);
            }
        }

        if (firstSpike) {
            // Becomes visible and animated once the camera is within 12 units to its left.
            if (cameraObject.transform.position.x >= transform.position.x - 12) {
                mySR.enabled = true;
                myAnim.enabled = true;
            }
            if (transform.position.x <= cameraObject.transform.position.x - 13) {
                mySR.enabled = false;
                myAnim.enabled = false;
                // Clearing firstSpike ends this whole block, so the spike stays hidden and keeps
                // whatever velocity it last had.
                firstSpike = false;
            }
            // Reverses at 1.5 above and 2.8 below the center marker, giving a bounce between those
            // bounds.
            if(transform.position.y >= centerScreen.transform.position.y + 1.5f) {
                myRB.velocity = new Vector2(0, -125 * Time.deltaTime);
            }
            if (transform.position.y <= centerScreen.transform.position.y -2.8) {
                myRB.velocity = new Vector2(0, 125 * Time.deltaTime);
            }
        }
    }

}
