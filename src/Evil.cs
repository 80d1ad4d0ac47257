/*
 * Rates how hostile the opponent should be using fuzzy logic. initializeFuzzyModule defines the
 * input and output variables and nine rules. GetDesirability then feeds in total health and plant
 * count and reads back a crisp Evil score. The strings passed to Fuzzify and DeFuzzify must match
 * the names given to CreateFLV.
 */
using UnityEngine;

public class Evil : AI_Base {
    private string words = "";

    protected override void initializeFuzzyModule() {
        FuzzyVariable EvilFLV = m_FuzzyModule.CreateFLV("Evil");
        FzSet VeryEvil = EvilFLV.AddRightShoulderSet("VeryEvil", 50, 75, 100);
        FzSet Evil = EvilFLV.AddTriangularSet("mEvil", 25, 50, 75);
        FzSet NotEvil = EvilFLV.AddLeftShoulderSet("NotEvil", 0, 25, 50);

        FuzzyVariable healthFLV = m_FuzzyModule.CreateFLV("HealthBarTotal");
        FzSet VeryHealth = healthFLV.AddRightShoulderSet("VeryHealthy", 200, 300, 400);
        FzSet Healthy = healthFLV.AddTriangularSet("Healthy", 100, 200, 300);
        FzSet NotHealthy = healthFLV.AddLeftShoulderSet("NotHealthy", 0, 100, 200);

        FuzzyVariable plantFLV = m_FuzzyModule.CreateFLV("NumberOfPlants");
        FzSet VeryGood = plantFLV.AddRightShoulderSet("VeryGood", 5, 7, 10);
        FzSet Good = plantFLV.AddTriangularSet("Good", 2, 5, 7);
        FzSet Bad = plantFLV.AddLeftShoulderSet("Bad", 0, 2, 5);

        // One rule for each pairing of a health set with a plant set; lower health and fewer
        // plants push the result toward VeryEvil.
        m_FuzzyModule.AddRule(new FzAND(VeryHealth, VeryGood), NotEvil);
        m_FuzzyModule.AddRule(new FzAND(VeryHealth, Good), NotEvil);
        m_FuzzyModule.AddRule(new FzAND(VeryHealth, Bad), Evil);

        m_FuzzyModule.AddRule(new FzAND(Healthy, VeryGood), NotEvil);
        m_FuzzyModule.AddRule(new FzAND(Healthy, Good), Evil);
        m_FuzzyModule.AddRule(new FzAND(Healthy, Bad), VeryEvil);

        m_FuzzyModule.AddRule(new FzAND(NotHealthy, VeryGood), Evil);
        m_FuzzyModule.AddRule(new FzAND(NotHealthy, Good), VeryEvil);
        m_FuzzyModule.AddRule(new FzAND(NotHealthy, Bad), VeryEvil);
    }

    public override double[] GetDesirability(double HealthBarTotal, double NumberOfPlants) {
        double[] arr = new double[2];

        m_FuzzyModule.Fuzzify("HealthBarTotal", HealthBarTotal);
        m_FuzzyModule.Fuzzify("NumberOfPlants", NumberOfPlants);

        // Both inputs are fuzzified first so the rules see the current values; only arr[0] is
        // filled, and arr[1] keeps its default of 0.
        arr[0] = m_FuzzyModule.DeFuzzify("Evil", FuzzyModule.DefuzzifyMethod.max_av);

        return arr;
    }

    public string getWords() {
        return words;
    }
}
