using UnityEngine;

/// <summary>
/// Only sets onPlayer on contact with the player.
/// </summary>
public class PurpleBatMiniBottom : MonoBehaviour
{
    public float moveXSpeed;
    public float moveYSpeed;

    Transform miniT;

    Rigidbody2D miniRB;

    SpriteRenderer miniSR;

    public int timeToMove;
    public int timeToMoveCounter;
    public int goBackTimer;

    public bool leftSide;
    public bool rightSide;

    public bool rightSideHitPlayer;

    public bool onPlayer;
    public bool leftSideStop;

    Transform leftCorner;
    Transform leftBCorner;
    Transform centerScreen;

    Transform playerT;
    Rigidbody2D playerRB;
    // Start is called before the first frame update
    void Start()
    {

    
    }

    void FixedUpdate()
    {
    
    
    }


    void OnTriggerEnter2D(Collider2D target)
    {

       if (target.gameObject.tag == "Player") 
        {

       
            // Nothing clears this flag, so it stays true after the first contact.
            onPlayer = true;
           
       


            
        }
        }
}
