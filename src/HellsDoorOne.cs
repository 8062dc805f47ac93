using UnityEngine;

/// <summary>
/// Only caches its own body, the Main Camera's body and an assigned rise point. It moves nothing.
/// </summary>
public class HellsDoorOne : MonoBehaviour {
	private Rigidbody2D myRB;
	private Rigidbody2D cameraRB;
	public Transform rise;
	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		cameraRB = GameObject.Find ("Main Camera").GetComponent<Rigidbody2D> ();
	}

	// Update is called once per frame
	void Update () {
	}


}
