/*
 * A projectile that moves horizontally and removes itself once it is 15 units to the left of the
 * main camera. As it is created, it also spawns a warning object at the camera's x plus
 * warningDis, at its own height.
 */
using UnityEngine;

public class REDBlast : MonoBehaviour {
    private Rigidbody2D myRB;
    public int moveSpeed;
    private GameObject cameraSpot;
    public GameObject warning;
    public int warningDis;

    private void Awake()
    {
        // Awake runs before Start, so the warning appears the moment the blast is instantiated.
        // The warning is placed 0.1 units below the blast.
        Instantiate(warning, new Vector2(GameObject.Find("Main Camera").transform.position.x + warningDis, transform.position.y - 0.1f), Quaternion.identity);
    }
    void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();
        cameraSpot = GameObject.Find("Main Camera");
        // The velocity is set once, scaled by the Time.deltaTime of the Start frame. After that it
        // stays constant, so the actual speed depends on that frame's delta time.
        myRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0);
    }

    void FixedUpdate ()
    {		
		if(transform.position.x < cameraSpot.transform.position.x - 15)
        {
            Destroy(gameObject);
        }
	}
}
