/*
 * In scenes without an active "MainArea" object, this object snaps to the player's position and
 * copies its scale every physics step. Where one exists, it only sets growing.
 */
using UnityEngine;

public class WorldWindScript : MonoBehaviour
{
    Rigidbody2D myRB;
    Transform myT;

    public Rigidbody2D playerRB;
    public Transform playerT;

    bool mainArea;
    bool facingLeft;
    bool growing;

    /// <summary>
    /// Awake runs before Start, so mainArea is already known when Start decides whether to fetch
    /// components.
    /// </summary>
    void Awake()
    {
        if (GameObject.Find("MainArea"))
        {
            mainArea = true;
        }
    }
    void Start()
    {
        if (!mainArea)
        {
            myRB = GetComponent<Rigidbody2D>();
            myT = GetComponent<Transform>();
            myRB.transform.position = playerRB.transform.position;
        }
        if (mainArea)
        {
            growing = true;
        }

    }
    void FixedUpdate()
    {
        if (!mainArea)
        {
            myRB.transform.position = playerRB.transform.position;
            myT.localScale = playerT.localScale;
        }
    }
}
