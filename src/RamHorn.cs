using UnityEngine;

public class RamHorn : MonoBehaviour {
    private Rigidbody2D myRB;
    private Rigidbody2D purpleRam;

	// Use this for initialization
	void Start ()
    {
        myRB = GetComponent<Rigidbody2D>();
        purpleRam = GameObject.Find("MonsterRamPurple").GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Copies MonsterRamPurple's velocity every frame so the horn moves with it. That object
        // must exist when Start runs.
        myRB.velocity = new Vector2(purpleRam.velocity.x, purpleRam.velocity.y);
    }
}
