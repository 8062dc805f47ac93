/*
 * While levelSixObject is set, moves the sprite's alpha 0.1% of the way to zero each frame, a slow
 * fade tied to frame rate.
 */
using UnityEngine;

public class BlackFadeIn : MonoBehaviour {
	private SpriteRenderer screen;

	public GameObject levelSixObject;

    // Use this for initialization
    void Start()
    {
		screen = GetComponent<SpriteRenderer>();
    }

	void Update () 
	{
		if (levelSixObject)
		{
			screen.color = Color.Lerp(screen.color, new Color(screen.color.r, screen.color.g, screen.color.b, 0f), 0.001f);
		}
	}
}
