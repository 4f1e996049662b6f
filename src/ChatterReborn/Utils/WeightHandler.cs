/*
 * Picks one value at random, with probability proportional to its weight. It rolls a number in [0,
 * total) and subtracts weights in order until the roll goes negative. Example: with weights 0 and
 * 1 the total is 1; any roll minus 0 stays non-negative and minus 1 goes negative, so the second
 * value always wins.
 */
using System;
using System.Collections.Generic;

namespace ChatterReborn.Utils;

public class WeightHandler<T>
{
    private readonly List<WeightValue> m_values = new List<WeightValue>();

    public readonly record struct WeightValue(T Value, float Weight);

    public static WeightHandler<T> CreateWeightHandler()
    {
        return new WeightHandler<T>();
    }

    public void AddValue(T value, float weight)
    {
        m_values.Add(new WeightValue(value, weight));
    }

    public bool TryToGetBestValue(out WeightValue bestValue)
    {
        bestValue = default;
        float totalWeight = 0f;
        foreach (var weightValue in m_values)
        {
            totalWeight += weightValue.Weight;
        }

        float roll = (float)Random.Shared.NextDouble() * totalWeight;
        foreach (var weightValue in m_values)
        {
            // If the roll never goes negative, as when every weight is zero, the last value is
            // kept. The result is false only when the list is empty.
            bestValue = weightValue;
            roll -= weightValue.Weight;
            if (roll < 0f)
            {
                break;
            }
        }
        return m_values.Count > 0;
    }
}
