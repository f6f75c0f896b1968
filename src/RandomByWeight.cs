using UnityEngine;
using Core.Util;

/// <summary>
/// Picks an index, each one with the chance of its weight in the total.
/// </summary>
public class RandomByWeight : MonoBehaviour
{
    public int RandomTwoSetElement(float weight0, float weight1)
    {
        return Utils.RollChance(weight0, weight1);
    }

    public int RandomThreeSetElement(float weight0, float weight1, float weight2)
    {
        return Utils.RollChance(weight0, weight1, weight2);
    }

    public int RandomFourElement(float weight0, float weight1, float weight2, float weight3)
    {
        return Utils.RollChance(weight0, weight1, weight2, weight3);
    }
}
