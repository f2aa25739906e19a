using UnityEngine;

/// <summary>
/// One night's settings. The enemies read its difficulty.
/// </summary>
[System.Serializable]
public class Level
{
    [Range(1, 100)]
    [Tooltip("How aggressive the enemies are on this night (1-100)")]
    public int level_Difficulty = 1;
}
