/*
 * A script component whose Start and Update bodies are empty, so attaching it does nothing.
 */
using UnityEngine;

public class IntroDeathBat : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }
}
