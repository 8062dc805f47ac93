// Stand-in for the Unity engine's networking: a networked script knows whether its player is the
// one this machine owns. Nothing of a network is built.
namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        /// <summary>Set by the host for the player this machine owns.</summary>
        public bool isLocalPlayer;
    }
}
