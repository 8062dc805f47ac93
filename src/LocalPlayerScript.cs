/*
 * Enables MyController only on the networked player this client owns, so input drives just that
 * instance.
 */
using UnityEngine;
using UnityEngine.Networking;

public class LocalPlayerScript : NetworkBehaviour {

	// Use this for initialization
	void Start () {
		if (isLocalPlayer)
        {
            GetComponent<MyController>().enabled = true;
        }
	}
}
