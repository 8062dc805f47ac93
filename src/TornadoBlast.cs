/*
 * Moves a player blast horizontally for 0.7 s and then deactivates it, so the same object can be
 * enabled again later. Each time it is enabled, it takes its velocity from moveSpeed and schedules
 * its own hiding. When it touches any of a long list of enemy, boss or breakable tags, it pulls up
 * to two inactive spark objects from the shared pool on PRESPAWNOBJECTS and places them on the
 * side the blast is travelling toward.
 */
using UnityEngine;

public class TornadoBlast : MonoBehaviour {

    Rigidbody2D myRB;
    /// <summary>
    /// Pool owner, looked up by object name in Start; only the trigger handler reads it.
    /// </summary>
    PRESPAWNOBJECTS preSPAWNOBJECTS;
    /// <summary>
    /// OnEnable multiplies this by the fixed timestep to get the horizontal speed; a negative value
    /// sends the blast left.
    /// </summary>
    public int moveSpeed;

    void Start () {
        preSPAWNOBJECTS = GameObject.Find("PRESPAWNOBJECTS").GetComponent<PRESPAWNOBJECTS>();
    }

    void FixedUpdate () {

    }

    private void OnEnable ()
    {
        // Fetched on every enable, not in Start, because OnEnable runs before Start on a new
        // instance and runs again each time the blast is reactivated.
        myRB = GetComponent<Rigidbody2D>();
        myRB.velocity = new Vector2 (moveSpeed * Time.fixedDeltaTime, 0f);
        // Hides the blast 0.7 s later by deactivating it, which leaves the object in the scene so
        // it can be enabled again.
        Invoke("HideSonicBoom", .7f);
    }

    void HideSonicBoom ()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable ()
    {
        // Drops a pending HideSonicBoom when the blast is turned off early, so an old timer cannot
        // hide it after a later re-enable.
        CancelInvoke();
    }

    void OnTriggerEnter2D(Collider2D target) {
		// Any of these tags counts as a hit. The blast is not deactivated here, so it can strike
		// several targets during its 0.7 s life.
		if (target.gameObject.tag == "Enemy" || target.gameObject.tag == "Mole" || target.gameObject.tag == "Sheild" || target.gameObject.tag == "BreakableEnvironment" || target.gameObject.tag == "FallingFB" || target.gameObject.tag == "Boss5Ship" || target.gameObject.tag == "Boss3" || target.gameObject.tag == "Boss2" || target.gameObject.tag == "Boss1" || target.gameObject.tag == "PurpleObject" || target.gameObject.tag == "GreenBossObject" || target.gameObject.tag == "BlueBossObject" || target.gameObject.tag == "PurpleBoss" || target.gameObject.tag == "GreenBoss" || target.gameObject.tag == "BlueBoss"){
            // Spark placement depends on the exact clone name. This name puts sparks 0 to 2 units
            // to the right, the Left variant puts them 0 to 2 units to the left, and any other
            // name spawns none.
            if (gameObject.name == "TornadoBlast(Clone)") {
                // Takes the first inactive spark in the pool and places it with up to 1 unit of
                // vertical jitter. If every spark is active, nothing appears.
                for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) {
                    if (preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy == false) {
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2 (transform.position.x + Random.Range (0f, 2f), transform.position.y + Random.Range (-1f, 1f));
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);
                        break;
                    }
                }
                // This second pass yields a second spark, because the one just activated no longer
                // counts as inactive. If only one spark was free, this pass finds nothing.
                for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) {
                    if (preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy == false) {
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2 (transform.position.x + Random.Range (0f, 2f), transform.position.y + Random.Range (-1f, 1f));
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);
                        break;
                    }
                }
            }
            if (gameObject.name == "TornadoBlastLeft(Clone)") {
                for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) {
                    if (preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy == false) {
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2 (transform.position.x + Random.Range (-2f, 0f), transform.position.y + Random.Range (-1f, 1f));
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);
                        break;
                    }
                }
                for (int i = 0; i < preSPAWNOBJECTS.powerHitSparkList.Count; i++) {
                    if (preSPAWNOBJECTS.powerHitSparkList[i].activeInHierarchy == false) {
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.position = new Vector2 (transform.position.x + Random.Range (-2f, 0f), transform.position.y + Random.Range (-1f, 1f));
                        preSPAWNOBJECTS.powerHitSparkList[i].transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
                        preSPAWNOBJECTS.powerHitSparkList[i].SetActive(true);
                        break;
                    }
                }
            }
		}
	}
}
