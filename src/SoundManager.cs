using UnityEngine;

/// <summary>
/// Both callbacks have empty bodies, so this component adds no runtime behaviour.
/// </summary>
public class SoundManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
