// Stand-in for the Unity engine's networking: a networked script knows whether its player is the
// one this machine owns. Nothing of a network is built; serializing writes and reads nothing.
namespace UnityEngine.Networking
{
    public class NetworkWriter { }

    public class NetworkReader { }

    public class NetworkBehaviour : MonoBehaviour
    {
        /// <summary>Set by the host for the player this machine owns.</summary>
        public bool isLocalPlayer;

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;
        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
    }
}
