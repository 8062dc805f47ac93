/*
 * Keeps the skip button hidden for showSkipTimer physics steps, then shows it and pins the timer
 * at zero so it stays visible.
 */
using UnityEngine;

public class StoryIntroScript : MonoBehaviour
{
    public int showSkipTimer;

    public GameObject buttonSkip;
    public GameObject test;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if(showSkipTimer > 0)
        {
            buttonSkip.SetActive(false);
            showSkipTimer--;
        }

        if(showSkipTimer <= 0)
        {
            buttonSkip.SetActive(true);
            showSkipTimer = 0;
        }
    }
}
