/*
 * When touching a "Cooker"-tagged collider, spawns milkTrigger at the first "Milk"-tagged object
 * found at Start, then removes itself.
 */
using UnityEngine;

public class MilkParticleTouchSurface : MonoBehaviour
{

    public GameObject milkTrigger;

    public Transform milkPos;

    // Use this for initialization
    void Start()
    {
        // The position is looked up once and is not refreshed if that object moves.
        milkPos = GameObject.FindGameObjectWithTag("Milk").transform;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Cooker")
        {
            Instantiate(milkTrigger, milkPos.position, milkPos.rotation);
            Destroy(gameObject);
        }
    }
}
