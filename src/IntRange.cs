using UnityEngine;

[System.Serializable]
public class IntRange
{
    public int Min;
    public int Max;


    /// <summary>
    /// A whole number from Min to Max, both included.
    /// </summary>
    public int GetRand()
    {
        return Random.Range(Min, Max + 1);
    }
}
