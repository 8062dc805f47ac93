/*
 * Fires volleys of one lava ball and two splashes from ballSpot, timed by a countdown in
 * shotTimer. A plain volcano fires once after the player enters its trigger. A volcano named
 * VolcanoBoss or VolcanoBossLeft fires repeatedly while its matching skull mask exists and that
 * boss reports stageTwo. All modes share the same shotTimer, so if more than one is active the
 * timer counts down faster.
 */
using UnityEngine;

public class Volcano : MonoBehaviour {

    public Transform ballSpot;
    public GameObject lavaBall;
    public GameObject lavaSplash;

    /// <summary>
    /// Read only when the object's name selects the matching boss mode, so each boss volcano needs
    /// its own reference assigned.
    /// </summary>
    public EpicHeadRight rightBoss;
    public EpicHeadLeft leftBoss;

    /// <summary>
    /// Countdown in fixed steps; a volley fires when it equals 100, 55 or 10.
    /// </summary>
    public int shotTimer;

    bool startLava;
    bool volcanoBoss;
    bool volcanoBossLeft;
    bool bossesDead;

    // Use this for initialization
    void Start () {

        // The mode is chosen by the exact object name; any other name leaves both boss flags
        // false.
        if (gameObject.name == "VolcanoBoss") {
            volcanoBoss = true;
        }

        if (gameObject.name == "VolcanoBossLeft") {
            volcanoBossLeft = true;
        }

    }

    void FixedUpdate () {

        // bossesDead changes only when both masks are missing or both are present. With just one
        // mask left, it keeps its previous value, which starts as false.
        if (!GameObject.Find("SkullMaskLeft") && !GameObject.Find("SkullMaskRight"))
        {
            bossesDead = true;
        }

        if (GameObject.Find("SkullMaskLeft") && GameObject.Find("SkullMaskRight"))
        {
            bossesDead = false;
        }

        // The player-triggered mode fires once. The timer is clamped at zero and never reloaded,
        // so after three volleys it stays idle, and a starting value below 100 skips the earlier
        // volleys.
        if (startLava)
        {

            if (shotTimer > 0) {
                shotTimer--;
            }

            if (shotTimer == 100)
            {
                Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
            }

            if (shotTimer == 55)
            {
                Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
            }

            if (shotTimer == 10)
            {
                Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
            }

            if (shotTimer <= 0)
            {
                shotTimer = 0;
            }
        }

        if (!bossesDead)
        {
            // Find runs before stageTwo is read, so the boss reference is only touched while its
            // mask exists.
            if (volcanoBoss && GameObject.Find("SkullMaskRight") && rightBoss.stageTwo)
            {
                if (shotTimer > 0) {
                    shotTimer--;
                }

                if (shotTimer == 100)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                if (shotTimer == 55)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                if (shotTimer == 10)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                // Reloading to 120 gives a 120-step cycle, with volleys 20, 65 and 110 steps after
                // each reload. A starting value of 0 reloads on the first step.
                if (shotTimer <= 0)
                {
                    shotTimer = 120;
                }
            }

            if (volcanoBossLeft && GameObject.Find("SkullMaskLeft") && leftBoss.stageTwo)
            {
                if (shotTimer > 0) {
                    shotTimer--;
                }

                if (shotTimer == 100)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                if (shotTimer == 55)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                if (shotTimer == 10)
                {
                    Instantiate (lavaBall, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                    Instantiate (lavaSplash, ballSpot.position, Quaternion.identity);
                }

                if (shotTimer <= 0)
                {
                    shotTimer = 120;
                }
            }
        }

    }





    /// <summary>
    /// Any contact tagged Player arms the one-shot mode, and nothing clears it again.
    /// </summary>
    void OnTriggerEnter2D (Collider2D target) {

        if (target.gameObject.tag == "Player") {
            startLava = true;
        }
    }
}
