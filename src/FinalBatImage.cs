using UnityEngine;

public class FinalBatImage : MonoBehaviour
{
    private Rigidbody2D myRB;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        // Set once, from the fixed step: 200 × 0.02 = 4 units per second at any frame rate.
        myRB.velocity = new Vector2(200 * Time.fixedDeltaTime, 0);
        // Removed after 65 s.
        Destroy(gameObject, 65f);
    }

    private void FixedUpdate()
    {
        
    }
}
