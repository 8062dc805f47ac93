/*
 * Moves a key up and down between the heights of origTUP and origTDOWN, starting in a random
 * direction. Each crest or horns object is shown only while the matching SpecialDiamond object
 * exists in the scene.
 */
using UnityEngine;

public class BossKey : MonoBehaviour {

    Rigidbody2D myRB;

    Transform myT;

    public Transform origTUP;
    public Transform origTDOWN;

    public int moveSpeed;

    public GameObject purpleCrest;
    public GameObject redCrest;
    public GameObject greenCrest;

    public GameObject blueHorns;

    /// <summary>
    /// On the first enable, OnEnable runs before Start, so myRB is still unset and the method
    /// returns. On later re-enables the key picks a fresh random direction.
    /// </summary>
    void OnEnable()
    {
        if (myRB == null)
        {
            return;
        }

        // Integer Random.Range excludes its upper bound, so randNum is 0 (down) or 1 (up).
        int randNum = Random.Range(0, 2);

        switch (randNum)
        {
            case 0:
                myRB.velocity = new Vector2(0f, -moveSpeed * Time.deltaTime);
                break;
            case 1:
                myRB.velocity = new Vector2(0f, moveSpeed * Time.deltaTime);
                break;
        }
    }

    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();

        myT = GetComponent<Transform>();

        int randNum = Random.Range(0, 2);

        switch (randNum)
        {
            case 0:
                myRB.velocity = new Vector2(0f, -moveSpeed * Time.deltaTime);
                break;
            case 1:
                myRB.velocity = new Vector2(0f, moveSpeed * Time.deltaTime);
                break;
        }
    }

    void FixedUpdate()
    {
        // Reverses at the bounds: at or above origTUP it heads down, and at or below origTDOWN it
        // heads up. In FixedUpdate, deltaTime is the fixed step, so a moveSpeed of 100 at 0.02 s
        // gives 2 units/s.
        if (myT.position.y >= origTUP.position.y)
        {
            myRB.velocity = new Vector2(0f, -moveSpeed * Time.deltaTime);
        }
        if (myT.position.y <= origTDOWN.position.y)
        {
            myRB.velocity = new Vector2(0f, moveSpeed * Time.deltaTime);
        }

        // Visibility follows presence: each diamond is looked up by name every step, and Find sees
        // only active objects.
        if (GameObject.Find("SpecialDiamondPurple"))
        {
            purpleCrest.SetActive(true);
        }
        else
        {
            purpleCrest.SetActive(false);
        }

        if (GameObject.Find("SpecialDiamondRed"))
        {
            redCrest.SetActive(true);
        }
        else
        {
            redCrest.SetActive(false);
        }

        if (GameObject.Find("SpecialDiamondGreen"))
        {
            greenCrest.SetActive(true);
        }
        else
        {
            greenCrest.SetActive(false);
        }

        if (GameObject.Find("SpecialDiamondBlue"))
        {
            blueHorns.SetActive(true);
        }
        else
        {
            blueHorns.SetActive(false);
        }
    }
}
