/*
 * Flies a spawned object around the camera in one pass. Start launches it diagonally up-left or
 * down-left. FixedUpdate turns it straight left once it is more than 3 units above or below the
 * camera, and 10 units left of the camera sends it back toward the camera's height, then right.
 * The bool fields are phases, each set once and cleared when its target is reached.
 */
using UnityEngine;

public class FINALbatWINGS : MonoBehaviour
{
    private Rigidbody2D myRB;
    public Rigidbody2D cameraRB;
    private bool moveUp;
    private bool moveDown;
    private bool topArea;
    private bool bottomArea;
    private bool justSpawn;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        

        // The launch uses the fixed step that FixedUpdate sees, not the frame time of Start.
        int randomPos = Random.Range(0, 2);

        // Random.Range with int bounds excludes the top value, so this picks 0 or 1. At a 0.02 s
        // fixed step each launch moves 2 units/s on both axes.
        switch (randomPos)
        {
            case 0:
                myRB.velocity = new Vector2(-100 * Time.fixedDeltaTime, 100 * Time.fixedDeltaTime);
                justSpawn = true;
                break;
            case 1:
                myRB.velocity = new Vector2(-100 * Time.fixedDeltaTime, -100 * Time.fixedDeltaTime);
                justSpawn = true;
                break;
        }
    }

    void FixedUpdate()
    {
        if(justSpawn)
        {
            if(myRB.transform.position.y < cameraRB.transform.position.y - 3)
            {
                myRB.velocity = new Vector2(-100 * Time.deltaTime, 0);

                // Passing 10 units left of the camera ends the spawn phase, and the band it flew
                // through decides whether it turns down or up.
                if(myRB.transform.position.x <= cameraRB.transform.position.x - 10)
                {
                    justSpawn = false;
                    moveUp = true;
                    bottomArea = true;
                }
            }

            if (myRB.transform.position.y > cameraRB.transform.position.y + 3)
            {
                myRB.velocity = new Vector2(-100 * Time.deltaTime, 0);

                if (myRB.transform.position.x <= cameraRB.transform.position.x - 10)
                {
                    justSpawn = false;
                    moveDown = true;
                    topArea = true;
                }
            }
        }


        if(topArea)
        {
            if(moveDown)
            {
                // The camera's x velocity keeps the wing moving with the view, and clearing the
                // flag makes this vertical launch happen only once.
                myRB.velocity = new Vector2(cameraRB.velocity.x, -100 * Time.deltaTime);
                moveDown = false;
            }

            if(myRB.transform.position.y <= cameraRB.transform.position.y)
            {
                myRB.velocity = new Vector2(200 * Time.deltaTime, 0);
                topArea = false;
            }
        }

        if(bottomArea)
        {
            if(moveUp)
            {
                myRB.velocity = new Vector2(cameraRB.velocity.x, 100 * Time.deltaTime);
                moveUp = false;
            }

            if(myRB.transform.position.y >= cameraRB.transform.position.y)
            {
                myRB.velocity = new Vector2(200 * Time.deltaTime, 0);
                bottomArea = false;
            }
        }
    }
}
