/*
 * Each physics step gives this body cameraGO's horizontal Rigidbody2D velocity and zero vertical
 * speed, so it tracks the camera sideways; its Animator starts disabled.
 */
using UnityEngine;

public class SharkBat : MonoBehaviour
{
    public int health;
    Rigidbody2D myRB;
    Animator myAnim;
    public GameObject cameraGO;
    public int moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        myAnim = GetComponent<Animator>();
        myAnim.enabled = false;
    }

    void FixedUpdate()
    {
        myRB.velocity = new Vector2(cameraGO.GetComponent<Rigidbody2D>().velocity.x, 0f);
    }
}
