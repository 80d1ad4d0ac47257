using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class PlantParent : MonoBehaviour
{
    //Plant type, enemy needs this for correct loot
    public string plantType;

    //care items for plants
    public GameObject fertilizer;
    public GameObject water;

    // new health system
    public Slider slider;
    public Gradient gradient;
    public Image fill;
    public int currentHealth;
    public int maxHealth;
    public int damage;
    private float waitTime;

    private bool waterActive;
    private bool soilActive;
    
    private bool once;

    //associated square for enemies
    public GameObject PlantSquare;

    //Prefab that plants will telegraph to
    public GameObject JAGardener;

    public Canvas HealthCanvas;

    //grabs what's needed; each kind's Start sets plantType, then calls this one
    protected void Start()
    {
        water.SetActive(true);
        fertilizer.SetActive(true);
        once = true;

        Physics2D.queriesHitTriggers = true;

        StartCoroutine("WaterTimer");

        maxHealth = 100;
        currentHealth = maxHealth;
        damage = 1;
        SetMaxHealth(maxHealth);
        SetHealth(currentHealth);
        waitTime = 2f;

        waterActive = water.activeSelf;
        soilActive = fertilizer.activeSelf;

        JAGardener = GameObject.Find("JAGardener");
    }
    protected void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift))
        {
            if (!HealthCanvas.gameObject.activeSelf)
            {
                HealthCanvas.gameObject.SetActive(true);
            }
        }
        if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
        {
            HealthCanvas.gameObject.SetActive(false);
        }
    }

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
        fill.color = gradient.Evaluate(1f);
    }

    public void SetHealth(int health)
    {
        slider.value = health;
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }

    // new health code
    IEnumerator WaterTimer()
    {
        yield return new WaitForSeconds(waitTime);
        
        currentHealth -= damage;
        SetHealth(currentHealth);

        if (once)
        {
            once = false;
            //60% chance water is needed
            if (Random.Range(0f, 100f) <= 60)
            {
                if (currentHealth < maxHealth)
                {
                    water.SetActive(true);
                    fertilizer.SetActive(false);
                    waterActive = true;
                    soilActive = false;
                }
            }
            //40% chance fertilizer is needed
            else
            {
                if(currentHealth < maxHealth)
                {
                    water.SetActive(false);
                    fertilizer.SetActive(true);
                    soilActive = true;
                    waterActive = false;
                }
            }
        }
        
        //checks if out of health to free up plant square & delete plant
        if (currentHealth <= 0)
        {
            PlantSquare.GetComponent<PlantSpaceScript>().setOccupied(false);
            Destroy(gameObject);
        }

        StartCoroutine("WaterTimer");
    }

    //needed for other classes to access
    public void setPlantSquare(GameObject square)
    {
        PlantSquare = square;
    }

    //changes damage to handle fertilizer
    public void setDamage(int val)
    {
        damage = val;
    }

    public int getHealth()
    {
        return currentHealth;
    }

    public void setHealth(int val)
    {
        currentHealth = val;
    }

    public void setOnce(bool val)
    {
        once = val;
    }

    //resets back to default
    public void resetWaterSoil()
    {
        fertilizer.SetActive(false);
        water.SetActive(false);
    }

    //checks if there is water
    public bool returnWater()
    {
        return water.activeSelf;
    }

    //checks if there is fertilizer
    public bool returnSoil()
    {
        return fertilizer.activeSelf;
    }

}
