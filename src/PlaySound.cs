using UnityEngine;

/// <summary>
/// No behaviour; only empty Unity message methods.
/// </summary>
public class PlaySound : MonoBehaviour
{
    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
