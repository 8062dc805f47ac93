using UnityEngine;
using UnityEngine.Networking;

public class LocalPlayerScript : NetworkBehaviour {

	// Use this for initialization
	void Start () {
		// Only the instance this client owns enables MyController, so each client drives just its
		// own player.
		if (isLocalPlayer)
        {
            GetComponent<MyController>().enabled = true;
        }
	}

    void UNetVersion()
    {

    }

    /// <summary>
    /// Writes nothing and reports no change to sync.
    /// </summary>
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        bool didWriteSomething = false;



        return didWriteSomething;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {

    }
}
