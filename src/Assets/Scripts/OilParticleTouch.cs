/*
 * When touching a "Cooker"-tagged collider, spawns oilTrigger at the first "Oil"-tagged object
 * found at Start, then removes itself.
 */
using UnityEngine;

public class OilParticleTouch : MonoBehaviour {

    public GameObject oilTrigger;

    public Transform oilPos;

    // Use this for initialization
    void Start () {
        oilPos = GameObject.FindGameObjectWithTag("Oil").transform;
    }
	
	void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Cooker")
        {
            Instantiate(oilTrigger, oilPos.position, oilPos.rotation);
            Destroy(gameObject);
        }
    }
}
