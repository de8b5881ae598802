/*
 * Spawns the liquid prefab at its own pose as soon as it starts, then destroys itself after 10
 * seconds and leaves the liquid behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Milk : MonoBehaviour
{

    public GameObject liquid;

    // Use this for initialization
    void Start()
    {

        StartCoroutine(PourOver());

    }

    IEnumerator PourOver()
    {
        Instantiate(liquid, transform.position, transform.rotation);
        yield return new WaitForSeconds(10f);
        Destroy(gameObject);
    }
}
