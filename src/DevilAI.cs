/*
 * Sets the evil health bar from a fuzzy rating of the player's state, at most once per second.
 * Each run sums the four player bar sliders and counts the occupied plant spaces directly under
 * row1. It passes both to the Evil component's GetDesirability and writes the first returned value
 * into the evil bar slider. The Sleep coroutine then clears fuzzifyInUse a second later so the
 * next frame runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DevilAI : MonoBehaviour
{
    public bool fuzzifyInUse;
    public int counter;
    public GameObject container;
    private BallBounce tempScript;
    public Evil evl;
    public GameObject HealthBar;
    public GameObject PerseveranceHB;
    public GameObject HumilityHB;
    public GameObject GratitudeHB;
    public GameObject EvilHB;
    public GameObject row1;
    private double tempHb;
    private double tempPhb;
    private double tempHhb;
    private double tempGhb;
    private double HBTotal;
    public double[] tempDouble = new double[2];
    void Awake()
    {
        fuzzifyInUse = false;
        counter = 0;
        evl = container.GetComponent<Evil>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //every frame, the evil DevilBrain will get health bar values, apply them to the fuzzy model, then set its own health bar to match.
        if(fuzzifyInUse == false)
        {
            tempHb = HealthBar.GetComponent<Slider>().value;
            tempPhb = PerseveranceHB.GetComponent<Slider>().value;
            tempHhb = HumilityHB.GetComponent<Slider>().value;
            tempGhb = GratitudeHB.GetComponent<Slider>().value;
            // Example: sliders at 50, 40, 30 and 20 give a total of 140, which with 3 occupied
            // spaces is rated by GetDesirability(140, 3).
            HBTotal = tempHb + tempPhb + tempHhb + tempGhb;
            foreach (Transform child in row1.transform)
            {
                if(child.GetComponent<PlantSpaceScript>().getOccupied() == true)
                {
                    counter++;
                }
            }
            fuzzifyInUse = true;
            tempDouble = evl.GetDesirability(HBTotal, counter);
            EvilHB.GetComponent<Slider>().value = (float)tempDouble[0];
            // Resetting here keeps the next count from adding to this one.
            counter = 0;
            HBTotal = 0;
            StartCoroutine("Sleep");
        }
        

    }
    public void setFuzzifyInUse(bool use)
    {
        fuzzifyInUse = use;
    }
    public bool getFuzzifyInUse()
    {
        return fuzzifyInUse;
    }
    public double[] getTempDouble()
    {
        return tempDouble;
    }
    IEnumerator Sleep()
    {
        yield return new WaitForSeconds(1);
        fuzzifyInUse = false;
    }
}
