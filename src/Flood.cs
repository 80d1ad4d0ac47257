/*
 * Runs a timed flood adversary that reads the evil meter slider each frame and sorts its value
 * into a low, medium or high band. On a band change it sets its first child's y scale to 1, 2 or 3
 * and the emission rate to 10, 30 or 50. Each band also starts one-second coroutines that pass 1,
 * 5 or 10 to every occupied plant under Rows; they re-arm onceCoroutine, so the value is re-sent
 * about once a second. A pause skips the band logic, disables the child's animator, sends 0 once
 * and lasts 10 seconds. After 30 seconds the flood stops its sound, restores the meter sprite,
 * sends 1 and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Flood : MonoBehaviour
{
    public Vector3 startPosition;
    public Vector3 endPosition;

    //stuff for damge
    private GameObject rows;

    
    private GameObject container;
    private GameObject EvilHBMeter;
    private GameObject rainGO;
    private Slider slider;
    private float tempEvilVal;
    public ParticleSystem FloodPS;
    private ParticleSystem rain;
    public bool once;
    public bool onceCoroutine;
    private GameObject flood;
    private string state;
    private ParticleSystem ps;
    /// <summary>
    /// Unity's module structs write through to their particle system, so setting rateOverTime on
    /// this copy changes ps.
    /// </summary>
    private ParticleSystem.EmissionModule rate;
    private GameObject EMHealthBarSprite;
    private Image image;
    private Sprite FloodText;
    private Sprite regularText;
    private ContainerSoundFX csFX;
    private bool pause;
    private bool oncePause;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        pause = false;
        oncePause = true;
        rows = GameObject.Find("Rows");
        container = GameObject.Find("Container");
        csFX = container.GetComponent<ContainerSoundFX>();
        csFX.PlayFX("Sea", true, "adversaryFX");
        EvilHBMeter = GameObject.Find("Canvas").transform.GetChild(0).GetChild(4).gameObject;
        EMHealthBarSprite = EvilHBMeter.transform.GetChild(1).gameObject;
        FloodText = Resources.Load<Sprite>("AdversaryFloodEM");
        regularText = Resources.Load<Sprite>("healthBar");
        Debug.Log(FloodText);
        image = EMHealthBarSprite.GetComponent<Image>();
        image.sprite = FloodText;

        slider = EvilHBMeter.GetComponent<HealthBarScript>().GetSlider();
        once = true;
        // Starting from "start" makes whichever band is hit first count as a change, so its scale
        // and rate are applied.
        state = "start";
        flood = transform.GetChild(0).gameObject;
        ps = GetComponent<ParticleSystem>();
        rate = ps.emission;
        onceCoroutine = true;
        StartCoroutine("DestroySelf");
        animator = transform.GetChild(0).GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!pause)
        {
            tempEvilVal = slider.value;
            // Bands: below 33 is low, above 32 and below 60 is medium, and everything else is
            // high, including 60 and above.
            if (tempEvilVal < 33) //low
        {
                if (onceCoroutine)
                {
                    StartCoroutine("LowDecrease");  
                    onceCoroutine = false;
                }
                //one time run check
                if (state == "start" || state == "medium" || state == "high")
                {
                    once = true;
                    onceCoroutine = true;
                    state = "low";
                }
                // once limits the scale and rate writes to the first frame after a band change.
                if (once)
                {
                    flood.transform.localScale = new Vector3(2, 1, 1);
                    rate.rateOverTime = 10;
                    once = false;
                }
            }
            else if (tempEvilVal > 32 && tempEvilVal < 60)//medium
            {
                if (onceCoroutine)
                {
                    StartCoroutine("MediumDecrease");
                    onceCoroutine = false;
                }
                if (state == "start" || state == "low" || state == "high")
                {
                    once = true;
                    onceCoroutine = true;
                    state = "medium";
                }
                if (once)
                {
                    flood.transform.localScale = new Vector3(2, 2, 1);
                    rate.rateOverTime = 30;
                    once = false;
                }
            }
            else //high
            {
                if (onceCoroutine)
                {
                    StartCoroutine("HighDecrease");
                    onceCoroutine = false;
                }
                if (state == "start" || state == "medium" || state == "low")
                {
                    once = true;
                    onceCoroutine = true;
                    state = "high";
                }
                if (once)
                {
                    flood.transform.localScale = new Vector3(2, 3, 1);
                    rate.rateOverTime = 50;
                    
                    once = false;
                }
            }
        }
        // UnPauseFlood clears the pause after 10 seconds and turns the animator back on.
        if (pause && oncePause)
        {
            animator.enabled = false;
            oncePause = false;
            StartCoroutine("UnPauseFlood");
            StartCoroutine("NoDecrease");
        }
    }

    private IEnumerator NoDecrease()
    {
        yield return new WaitForSeconds(1f);
        setPlantDamage(0);
        onceCoroutine = true;
    }

    private IEnumerator LowDecrease()
    {
        yield return new WaitForSeconds(1f);
        setPlantDamage(1);
        onceCoroutine = true;
    }

    private IEnumerator MediumDecrease()
    {
        yield return new WaitForSeconds(1f);
        setPlantDamage(5);
        onceCoroutine = true;
    }

    private IEnumerator HighDecrease()
    {
        yield return new WaitForSeconds(1f);
        setPlantDamage(10);
        onceCoroutine = true;
    }

    private IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(30f);
        csFX.StopFX("Sea", "adversaryFX");
        //resetting healtbar at end of level
        image.sprite = regularText;
        setPlantDamage(1);
        Destroy(gameObject);
    }

    private IEnumerator UnPauseFlood()
    {
        yield return new WaitForSeconds(10f);
        pause = false;
        oncePause = true;
        animator.enabled = true;
    }

    public void SetPause(bool val)
    {
        pause = val;
    }

    /// <summary>
    /// Each child of Rows must carry a PlantSpaceScript. Only occupied spaces that return a plant
    /// receive val.
    /// </summary>
    public void setPlantDamage(int val)
    {
        foreach (Transform child in rows.transform)
        {
            var occupied = child.gameObject.GetComponent<PlantSpaceScript>().getOccupied();
            var plant = child.gameObject.GetComponent<PlantSpaceScript>().getPlant();
            if (occupied && plant != null)
            {
                plant.GetComponent<PlantParent>().setDamage(val);
            }
        }
    }
}
