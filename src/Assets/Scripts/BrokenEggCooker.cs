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

        if (isCooking)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(cookedFood, foodPos.position, foodPos.rotation);
                Destroy(self);
            }
        }

        if (isBoiling)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(boiledFood, foodPos.position, foodPos.rotation);
                Destroy(self);
            }
        }

        if (isMilky)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(ommyFood, foodPos.position, foodPos.rotation);
                Destroy(self);
            }
        }

        if (isBoiling && isMilky)
        {
            cookingTimer -= Time.deltaTime;
            if (cookingTimer <= 0f)
            {
                Instantiate(ommyFood, foodPos.position, foodPos.rotation);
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
        isCooking = false;
        isBoiling = false;
        isMilky = false;
    }
}
