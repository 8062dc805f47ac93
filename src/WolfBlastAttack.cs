using UnityEngine;

public class WolfBlastAttack : MonoBehaviour {

    //The rigibody
    Rigidbody2D myRB;
    /// <summary>
    /// Fixed steps to hold still before moving.
    /// </summary>
    int startMovingTimer = 25;

    // Use this for initialization
    void Start () {

        //Self connect to the RG
        myRB = GetComponent<Rigidbody2D>();

        //Destory the self after time
        Destroy(gameObject, 5f);

	}
	
	void FixedUpdate () {


        if (startMovingTimer > 0)
        {
            startMovingTimer--;
        }
        if(startMovingTimer < 5 && startMovingTimer > 0)
        {
        }
        if (startMovingTimer <= 0)
        {
            // Inside FixedUpdate deltaTime equals the fixed step, so 0.02 s gives -6 units per
            // second.
            myRB.velocity = new Vector2(-300 * Time.deltaTime, 0);
            startMovingTimer = 0;
        }
    }
}
