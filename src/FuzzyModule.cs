/*
 * Fuzzy-logic engine used by AI_Base and Evil. Variables are kept by name; each rule raises its
 * consequence set's confidence to its antecedent's degree, and max_av defuzzifies to the
 * confidence-weighted mean of the output sets' representative values.
 */
using System;
using System.Collections.Generic;

public class FuzzyModule
{
    public enum DefuzzifyMethod { max_av }

    private readonly Dictionary<string, FuzzyVariable> variables = new Dictionary<string, FuzzyVariable>();
    private readonly List<(FuzzyTerm antecedent, FzSet consequence)> rules = new List<(FuzzyTerm, FzSet)>();

    public FuzzyVariable CreateFLV(string name)
    {
        variables[name] = new FuzzyVariable();
        return variables[name];
    }

    public void AddRule(FuzzyTerm antecedent, FzSet consequence)
    {
        rules.Add((antecedent, consequence));
    }

    public void Fuzzify(string name, double value)
    {
        foreach (FzSet set in variables[name].sets)
        {
            set.degree = set.Membership(value);
        }
    }

    public double DeFuzzify(string name, DefuzzifyMethod method)
    {
        List<FzSet> sets = variables[name].sets;
        foreach (FzSet set in sets)
        {
            set.confidence = 0;
        }
        foreach (var rule in rules)
        {
            rule.consequence.confidence = Math.Max(rule.consequence.confidence, rule.antecedent.Degree());
        }
        double weighted = 0, total = 0;
        foreach (FzSet set in sets)
        {
            weighted += set.confidence * set.representative;
            total += set.confidence;
        }
        return total == 0 ? 0 : weighted / total;
    }
}

public class FuzzyVariable
{
    internal readonly List<FzSet> sets = new List<FzSet>();

    public FzSet AddLeftShoulderSet(string name, double minBound, double peak, double maxBound)
    {
        return Add(new FzSet(-1, minBound, peak, maxBound, (minBound + peak) / 2));
    }

    public FzSet AddTriangularSet(string name, double minBound, double peak, double maxBound)
    {
        return Add(new FzSet(0, minBound, peak, maxBound, peak));
    }

    public FzSet AddRightShoulderSet(string name, double minBound, double peak, double maxBound)
    {
        return Add(new FzSet(1, minBound, peak, maxBound, (peak + maxBound) / 2));
    }

    private FzSet Add(FzSet set)
    {
        sets.Add(set);
        return set;
    }
}

public abstract class FuzzyTerm
{
    public abstract double Degree();
}

// One fuzzy set. shape: -1 left shoulder, 0 triangle, 1 right shoulder.
public class FzSet : FuzzyTerm
{
    private readonly int shape;
    private readonly double minBound, peak, maxBound;
    internal readonly double representative;
    internal double degree;
    internal double confidence;

    internal FzSet(int shape, double minBound, double peak, double maxBound, double representative)
    {
        this.shape = shape;
        this.minBound = minBound;
        this.peak = peak;
        this.maxBound = maxBound;
        this.representative = representative;
    }

    public override double Degree()
    {
        return degree;
    }

    internal double Membership(double x)
    {
        if (x == peak || (shape < 0 && x < peak) || (shape > 0 && x > peak))
        {
            return 1;
        }
        if (x <= minBound || x >= maxBound)
        {
            return 0;
        }
        return x < peak ? (x - minBound) / (peak - minBound) : (maxBound - x) / (maxBound - peak);
    }
}

public class FzAND : FuzzyTerm
{
    private readonly FuzzyTerm a, b;

    public FzAND(FuzzyTerm a, FuzzyTerm b)
    {
        this.a = a;
        this.b = b;
    }

    public override double Degree()
    {
        return Math.Min(a.Degree(), b.Degree());
    }
}
