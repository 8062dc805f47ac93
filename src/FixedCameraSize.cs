using UnityEngine;

/// <summary>
/// Has no fields, and Start and Update have empty bodies.
/// </summary>
public class FixedCameraSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
