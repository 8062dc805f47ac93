using UnityEngine;

/// <summary>
/// No behaviour; only empty Unity message methods.
/// </summary>
public class PowerSourceScript : MonoBehaviour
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
