/*
 * Deactivates its object howMuchTime seconds after each enable. Disabling it early cancels the
 * pending call.
 */
using UnityEngine;


public class DisableTimer : MonoBehaviour
{
    public float howMuchTime;

    void OnEnable()
    {
        Invoke("HideSpark", howMuchTime);
    }

    void HideSpark()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

}
