/*
 * Reads the saved Kills count from PlayerPrefs on every physics step and compares it with 500.
 */
using UnityEngine;
using UnityEngine.UI;

public class DarkBatMeterImage : MonoBehaviour
{

    public int Timer = 4;
    void Start()
    {

    }


    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("Kills") >= 500)
        {
        }
    }
}
