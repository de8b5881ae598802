/*
 * Turns a broken egg into a finished dish once it has stayed long enough in the right mix of
 * triggers. Trigger enter and exit keep three flags for Cooker, Oil and Milk contact. Update runs
 * the shared cookingTimer down, then spawns the dish at the FoodSpawner point, tells ListenerForU
 * which dish was made and destroys self.
 */
using UnityEngine;

public class BrokenEggCooker : MonoBehaviour
{
    public float cookingTimer = 4f;
    public bool isCooking, isBoiling, isMilky;
    public GameObject self, cookedFood, boiledFood, ommyFood;
    public Transform foodPos;

    void Start()
    {
        foodPos = GameObject.FindGameObjectWithTag("FoodSpawner").transform;
    }
    void Update()
    {

        // The four conditions exclude one another, so at most one branch runs per frame. Cooker
        // alone gives cookedFood. Oil without milk gives boiledFood whether or not the cooker flag
        // is set. Milk, with or without oil, gives ommyFood.
        if (isCooking && !isBoiling && !isMilky)
        {
            // The timer is never reset between cases, so time spent under one case carries over
            // into another.
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(cookedFood, foodPos.position, foodPos.rotation);
                FindObjectOfType<ListenerForU>().madeScram = true;
                Destroy(self);
            }
        }

        if (isBoiling && !isMilky)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(boiledFood, foodPos.position, foodPos.rotation);
                FindObjectOfType<ListenerForU>().madeFried = true;
                Destroy(self);
            }
        }

        if (isMilky && !isBoiling)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(ommyFood, foodPos.position, foodPos.rotation);
                FindObjectOfType<ListenerForU>().madeOmelette = true;
                Destroy(self);
            }
        }

        if (isBoiling && isMilky)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(ommyFood, foodPos.position, foodPos.rotation);
                FindObjectOfType<ListenerForU>().madeOmelette = true;
                Destroy(self);
            }
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Cooker")
        {
            isCooking = true;
        }

        if (col.tag == "Oil")
        {
            isBoiling = true;
        }

        if (col.tag == "Milk")
        {
            isMilky = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Each flag is a plain bool, not a count, so leaving any one collider of a tag clears it
        // even if another collider of that tag still overlaps.
        if (col.tag == "Cooker")
        {
            isCooking = false;
        }

        if (col.tag == "Oil")
        {
            isBoiling = false;
        }

        if (col.tag == "Milk")
        {
            isMilky = false;
        }
    }
}
