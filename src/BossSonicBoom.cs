/*
 * Moves a boss sonic boom sideways, setting its velocity every frame to moveSpeed times that
 * frame's delta time, and destroys it 2 s after Start.
 */
using UnityEngine;

public class BossSonicBoom : MonoBehaviour {

    Rigidbody2D boomRB;

    public float moveSpeed;

    MyController playerScript;

    // Use this for initialization
    void Start ()
    {
        boomRB = GetComponent<Rigidbody2D>();

        playerScript = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();

        Destroy(this.gameObject, 2f);
    }

    private void Update()
    {
            boomRB.velocity = new Vector2(moveSpeed * Time.deltaTime, 0f);

    }

    private void OnTriggerEnter2D(Collider2D target)
    {
    }
}
