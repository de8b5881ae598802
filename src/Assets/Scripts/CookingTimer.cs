/*
 * Counts cookingTimer down only while the egg is inside a "Boiling"-tagged trigger, then spawns
 * boiledFood at the FoodSpawner point, sets madeBoiled on ListenerForU and destroys self. Leaving
 * the trigger keeps the remaining time, so 1.5 s inside plus 2.5 s more later completes the
 * default 4 s.
 */
using UnityEngine;

public class CookingTimer : MonoBehaviour
{
    public float cookingTimer = 4f;
    public bool isBoiling;
    public GameObject self, boiledFood;
    public Transform foodPos;

    void Start()
    {
        foodPos = GameObject.FindGameObjectWithTag("FoodSpawner").transform;
    }

    void Update()
    {
        if (isBoiling)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(boiledFood, foodPos.position, foodPos.rotation);
                FindObjectOfType<ListenerForU>().madeBoiled = true;
                Destroy(self);
            }
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Boiling")
        {
            isBoiling = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Boiling")
        {
            isBoiling = false;
        }
    }
}
