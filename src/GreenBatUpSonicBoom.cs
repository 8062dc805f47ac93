/*
 * Each Update drives a spawned shot along the y axis at moveSpeed scaled by the frame time, and
 * the shot is removed two seconds after Start.
 */
using UnityEngine;

public class GreenBatUpSonicBoom : MonoBehaviour {
	private Rigidbody2D boomRB;
	public float moveSpeed;
	private MyController playerScript;
	private float timeToBreak;
	// Use this for initialization
	void Start () {
		boomRB = GetComponent<Rigidbody2D> ();
		playerScript = GameObject.Find ("BlueHeadPlayer").GetComponent<MyController> ();
		Destroy (gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {

		boomRB.velocity = new Vector2 (0, moveSpeed * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D target)
	{
			
	}
}
