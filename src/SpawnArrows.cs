/*
 * Fires arrowObject prefabs from this position on a repeating timer once the player has entered
 * its trigger. ArrowSpawnersOne fires a single arrow whenever it is called, whether or not the
 * player has been seen.
 */
using UnityEngine;

public class SpawnArrows : MonoBehaviour {

    public GameObject arrowObject;
    public bool spotted;
    public int shootingArrowTimer;
    public int setShootTime;

    private void Start() {

    }

    private void FixedUpdate() {
        if (spotted){
            // The timer counts physics steps; when it reaches zero an arrow spawns and the timer
            // reloads from setShootTime, so a setShootTime of 0 fires every step.
            if (shootingArrowTimer > 0) {
                shootingArrowTimer--;
            }
            if(shootingArrowTimer <= 0) {
                Instantiate(arrowObject, transform.position, Quaternion.Euler(0, 0, 0));
                shootingArrowTimer = setShootTime;
            }
        }
    }
    public void ArrowSpawnersOne() {
        Instantiate(arrowObject, transform.position, Quaternion.Euler(0, 0, 0));
    }
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Player") {
            // Nothing clears spotted, so firing continues from the first player contact onward.
            spotted = true;
        }
    }
}
