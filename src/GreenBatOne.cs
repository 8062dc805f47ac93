using UnityEngine;

/// <summary>
/// Level-two boss on "GreenBat". HurtBoss takes its health and destroys it, GreenBatTele moves it
/// to a left corner; this script fires its sonic boom from where it stands every 200 physics
/// steps while it lives.
/// </summary>
public class GreenBatOne : MonoBehaviour
{
    public int health;
    public GameObject sonicBoom;

    private float sonicBoomCounter = 200;

    void FixedUpdate()
    {
        if (health > 0)
        {
            sonicBoomCounter--;

            if (sonicBoomCounter <= 0)
            {
                Instantiate(sonicBoom, transform.position, Quaternion.identity);
                sonicBoomCounter = 200;
            }
        }
    }
}
