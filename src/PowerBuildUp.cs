/*
 * Rides along with the camera by copying the Main Camera's Rigidbody2D velocity each physics step,
 * and spawns one ultimateBall at its own position once createTimer has counted down.
 */
using UnityEngine;

public class PowerBuildUp : MonoBehaviour
{

    Rigidbody2D myRB;
    public bool create;
    public bool createOne = true;
    public int createTimer;

    public GameObject ultimateBall;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
       
    }

    private void FixedUpdate()
    {
        myRB.velocity = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>().velocity;

        if(createTimer > 0)
        {
            createTimer--;
        }

        if(createTimer <= 0)
        {
            create = true;
            createTimer = 0;
        }

        // createOne limits the spawn to a single ball; afterwards create stays true and the timer
        // stays pinned at zero.
        if(create && createOne)
        {
            Instantiate(ultimateBall, transform.position, Quaternion.identity);
            createOne = false;
        }
    }

    
}
