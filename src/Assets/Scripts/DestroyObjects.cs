/*
 * Removes its own object when a "BleepBloop"-tagged collider enters its trigger.
 */
using UnityEngine;

public class DestroyObjects : MonoBehaviour {
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "BleepBloop")
        {
            Destroy(this.gameObject); 
        }
    }
}
