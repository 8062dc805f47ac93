/*
 * Drives a boss orb that grows from a speck, bounces vertically within six units of the camera's
 * height and, once it touches the player, sticks to them. Start caches the orb, camera, player and
 * boss references and picks an up or down launch. Each physics step then applies the stage-one
 * bounce and, if set, the stage-two follow. The follow runs last, so it overrides the bounce
 * velocity, since stageOne is never cleared. Contact with FinalBossFour while its dashStart is
 * true removes the orb.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class OrbPurpleBoss : MonoBehaviour
{
    Rigidbody2D myRB;
    Rigidbody2D cameraRB;
    Rigidbody2D playerRB;
    MyController playerScript;
    LevelFourFinalBoss bossScript;

    bool stageOne;
    bool stageTwo;
    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();
        cameraRB = GameObject.Find("Main Camera").GetComponent<Rigidbody2D>();
        playerRB = GameObject.Find("BlueHeadPlayer").GetComponent<Rigidbody2D>();
        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
        bossScript = GameObject.Find("FinalBossFour").GetComponent<LevelFourFinalBoss>();

        myRB.transform.localScale = new Vector2(0.01f, 0.01f);

        // Random.Range with integer bounds excludes the upper one, so this yields 0 or 1 and the
        // orb launches up or down at 5 with equal odds.
        switch (Random.Range(0, 2))
           {

           case 0:
            myRB.velocity = new Vector2(0, 5);

            stageOne = true;
            break;
            case 1:
            myRB.velocity = new Vector2(0, -5);

            stageOne = true;
            break;
       }
    }

    void FixedUpdate()
    {
    // Moves a tenth of the remaining way toward 0.4 on each step, so it approaches 0.4 without
    // reaching it; for example, 0.01 becomes 0.049 after one step.
    myRB.transform.localScale = Vector2.Lerp(myRB.transform.localScale, new Vector2(.4f, .4f),.1f);

    if (stageOne == true) 
    {
        if (cameraRB.velocity.x == 0)
        {
            if (myRB.transform.position.y > cameraRB.transform.position.y + 6)
            {

            myRB.velocity = new Vector2(-2, -5);

            }
            if (myRB.transform.position.y < cameraRB.transform.position.y - 6)
            {
            myRB.velocity = new Vector2(-2, 5);
                         
            }
        }
        else
        {
               // While the camera moves, an orb outside the band turns back with no drift.
               if (myRB.transform.position.y > cameraRB.transform.position.y + 6)
            {

            myRB.velocity = new Vector2(-0, -5);

            }
            if (myRB.transform.position.y < cameraRB.transform.position.y - 6)
            {
            myRB.velocity = new Vector2(-0, 5);
                         
            }
        }
    }

    if (stageTwo == true) {

        myRB.transform.position = new Vector2(playerRB.transform.position.x, playerRB.transform.position.y);
        myRB.velocity = new Vector2(playerRB.velocity.x, playerRB.velocity.y);


    }

    Destroy(this.gameObject, 9);
        
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Player") 
        {

            stageTwo = true;
            playerScript.caught = true;

        }
            if (target.gameObject.name == "FinalBossFour")
       {

            if (bossScript.dashStart == true) 
            {

        Destroy(this.gameObject);

            }
       }
    }
}
