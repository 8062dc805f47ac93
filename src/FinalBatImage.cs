using UnityEngine;

public class FinalBatImage : MonoBehaviour
{
    private Rigidbody2D myRB;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        // Set once. In Start, deltaTime is the frame time, so the speed depends on the frame rate
        // at spawn.
        myRB.velocity = new Vector2(200 * Time.deltaTime, 0);
        // Removed after 65 s.
        Destroy(gameObject, 65f);
    }

    private void FixedUpdate()
    {
        
    }
}
