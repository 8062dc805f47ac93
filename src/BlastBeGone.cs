/*
 * Holds the animator's Gone bool false for 230 physics steps (about 4.6 s at a 0.02 s step), then
 * sets it true.
 */
using UnityEngine;

public class BlastBeGone : MonoBehaviour
{
    Animator myAnim;

    private int timeToLeave = 230;

    // Use this for initialization
    void Start ()
    {
        myAnim = GetComponent<Animator>();
	}

    private void FixedUpdate()
    {
        if (timeToLeave > 0)
        {
            timeToLeave--;
            myAnim.SetBool("Gone", false);
        }
        if (timeToLeave <= 0)
        {
            myAnim.SetBool("Gone", true);
            timeToLeave = 0;
        }
    }
}
