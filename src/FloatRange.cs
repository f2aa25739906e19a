/// <summary>
/// Min and Max bounds for a float value, such as an enemy's delays.
/// </summary>
[System.Serializable]
public class FloatRange
{
    public float Min;
    public float Max;
}
