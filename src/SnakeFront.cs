/*
 * Drives an enemy that patrols left and right between two corner markers until the player enters
 * its trigger, then chases the player horizontally and bites when close. Start finds the player,
 * the corner markers and a top marker by object name and starts a leftward patrol. Update runs in
 * three stages that share the Animator's "Bite" flag as state: chase while seeking, patrol while
 * not seeking, and the bite sequence. The bite sequence rises to the top marker, holds for
 * biteTimer frames, then drops back one unit and resumes moving left.
 */
using UnityEngine;

public class SnakeFront : MonoBehaviour {
    public Material material;
    public Material spriteMaterial;
    public int health;
    Rigidbody2D myRB;
    public int biteTimer;
    GameObject playerObject;
    Transform rightSide, leftSide;
    Animator myAnim;
    Transform cameraT;
    bool facingLeft;
    public bool seekingNow;
    Transform top, bottom;

    private void Start() {
        seekingNow = false;
        facingLeft = true;
        myRB = GetComponent<Rigidbody2D>();
        playerObject = GameObject.Find("BlueHeadPlayer");
        cameraT = GameObject.Find("Main Camera").GetComponent<Transform>();
        rightSide = GameObject.Find("RightBCorner").GetComponent<Transform>();
        leftSide = GameObject.Find("LeftBCorner").GetComponent<Transform>();
        top = GameObject.Find("Top").GetComponent<Transform>();
        bottom = GameObject.Find("Bottom").GetComponent<Transform>();
        myAnim = GetComponent<Animator>();
        // Starts moving left to match facingLeft being true, so the sprite and the direction agree
        // from the first frame.
        myRB.velocity = new Vector2(-4f, 0);
    }

    private void Update() {
        // Chasing is skipped while a bite is in progress, so the snake does not turn mid-bite.
        if (seekingNow && !myAnim.GetBool("Bite")) {
            if (playerObject.transform.position.x > transform.position.x && facingLeft) {
                Flip();
                myRB.velocity = new Vector2(9, 0);
            }
            if (playerObject.transform.position.x < transform.position.x && !facingLeft) {
                Flip();
                myRB.velocity = new Vector2(-7, 0);
            }
            // Bites only inside an open band one unit either side of the player: with the player
            // at x = 5, a snake at 4.5 bites, but one at exactly 4 or 6 does not.
            if (transform.position.x < playerObject.transform.position.x + 1) {
                if (transform.position.x > playerObject.transform.position.x - 1) {
                    myAnim.SetBool("Bite", true);
                    // biteTimer counts Update frames, not seconds, so the hold at the top depends
                    // on frame rate.
                    biteTimer = 200;
                }
            }
        }
        // At each corner the patrol reverses and turns the sprite; any bite still active there is
        // cancelled and the one-unit lift is undone.
        if (!seekingNow) {
            if (transform.position.x >= rightSide.position.x) {
                myRB.velocity = new Vector2(-4, 0);
                if (!facingLeft)
                    Flip();
                if (myAnim.GetBool("Bite")) {
                    transform.position = new Vector2(transform.position.x, transform.position.y - 1);
                    myAnim.SetBool("Bite", false);
                }
            }
            if (transform.position.x <= leftSide.position.x) {
                myRB.velocity = new Vector2(5, 0);
                if (facingLeft) {
                    Flip();
                }
                if (myAnim.GetBool("Bite")) {
                    transform.position = new Vector2(transform.position.x, transform.position.y - 1);
                    myAnim.SetBool("Bite", false);
                }
            }
        }
        if (myAnim.GetBool("Bite")) {
            // Seeking is cleared every frame of a bite, so a new chase starts only when the player
            // enters the trigger again.
            seekingNow = false;
            if (transform.position.y < top.position.y) {
                myRB.velocity = new Vector2(0, 4f);
            }
            // Once at or above the top marker the snake stands still until the timer runs out,
            // then heads left, facing left.
            if (transform.position.y >= top.position.y) {
                if (biteTimer > 0) {
                    biteTimer--;
                    myRB.velocity = Vector2.zero;
                }
                if (biteTimer <= 0) {
                    myRB.velocity = new Vector2(-4, 0);
                    if (!facingLeft) {
                        Flip();
                    }
                    // Moves down one unit as the bite ends.
                    transform.position = new Vector2(transform.position.x, transform.position.y - 1);
                    myAnim.SetBool("Bite", false);

                }
            }
        }
    }


    /// <summary>
    /// Mirrors the sprite by negating the x scale and keeps facingLeft in step with it; it does not
    /// change velocity.
    /// </summary>
    void Flip() {
        facingLeft = !facingLeft;
        Vector3 thescale = transform.localScale;
        thescale.x *= -1;
        transform.localScale = thescale;
    }
    

    public void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            // Only the Player tag starts the chase; the empty stay and exit handlers never stop
            // it.
            seekingNow = true;
        }
    }
    public void OnTriggerStay2D(Collider2D target) {

    }
    public void OnTriggerExit2D(Collider2D target) {

    }
}
