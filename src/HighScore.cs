/*
 * Holds two Text fields for score and points; Score has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
    public Text score;
    public Text points;

    public void Score()
    {
    }
}
