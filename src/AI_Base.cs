/*
 * Abstract base for fuzzy-logic raters. Each subclass builds its rules in initializeFuzzyModule,
 * which Awake runs before any Start, then returns ratings from GetDesirability given a bar total
 * and a plant count.
 */
using UnityEngine;

public abstract class AI_Base : MonoBehaviour
{
    public FuzzyModule m_FuzzyModule = new FuzzyModule();

    // declare time next available
    protected double m_dTimeNextAvailable;
    // declare last desirability score
    protected double m_dLastDesirabilityScore;
    // declare idealRange to determin does score fall in the range
    protected double m_dIdealRange;

    protected abstract void initializeFuzzyModule();

    public abstract double[] GetDesirability(double HealthBarTotal, double NumberOfPlants);
    // Start is called before the first frame update
    void Awake()
    {
        initializeFuzzyModule();
    }
    // Update is called once per frame
    void Update()
    {

    }

   
}
