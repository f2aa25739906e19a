using UnityEngine;

/// <summary>
/// A door the player opens and shuts. The enemies read isOpen at the points it guards.
/// </summary>
public class DoorButton : MonoBehaviour
{
    [Tooltip("If the door is open. Doors start open")]
    public bool isOpen = true;
}
