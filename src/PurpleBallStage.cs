/*
 * Pulses a sprite that starts opaque magenta: each step eases the colour 5% toward dark purple
 * while reduceTime is above 50, then 5% toward transparent magenta, restarting from maxReduceTime
 * at zero.
 */
using UnityEngine;

public class PurpleBallStage : MonoBehaviour
{

    public int reduceTime;
    public int maxReduceTime;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
      
    }

    private void FixedUpdate()
    {


        if (reduceTime > 50)
        {
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, new Color(88 / 255f, 0, 78 / 255f, 1), .05f);
            reduceTime--;
        }

        // At 51 both blocks run in one step, taking reduceTime to 49.
        if (reduceTime <= 50)
        {
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, new Color(1, 0, 1, 0), .05f);
            reduceTime--;
        }

        if(reduceTime <= 0)
        {
            reduceTime = maxReduceTime;
        }
    }
}
