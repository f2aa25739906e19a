/*
 * Marks a spot an enemy can occupy, with its settings for attacking, cancelling, lights and doors.
 * Awake looks up the renderer and audio source on this object or its children when they are
 * unassigned, then disables both, so each point starts hidden until an enemy is placed there.
 */
using UnityEngine;

public class TeleportPoint : MonoBehaviour
{
    [Tooltip("The identifier for this teleport point. If it shares an ID with another teleport point then only one of them can be occupied at a time.")]
    public string PointID;

    [Tooltip("The character object to make visible for this Teleport point")]
    public Renderer CharacterModel;

    [Tooltip("The character object to make visible for this Teleport point")]
    public AudioSource CharacterSound;

    [Tooltip("If the enemy can attack from this position")]
    public bool canAttack;

    [Tooltip("If true, the enemy has a random chance to cancel their attack from this position")]
    public bool canCancelAttack;

    [Tooltip("If this point should be in the dark, this should be set to the player controlled light that illuminates it")]
    public Light LinkedLight;

    [Tooltip("If this point can be blocked by a door, set this to the DoorButton that controls it")]
    public DoorButton LinkedDoor;

    /// <summary>
    /// Index in the owning Route's array, written by Route.Start.
    /// </summary>
    [HideInInspector]
    public int RouteIndex;

    /// <summary>
    /// Written by VisibilityController when the model leaves view, or enters view with a clear line
    /// from the camera.
    /// </summary>
    [HideInInspector]
    public bool isVisible;


    void Awake()
    {
        if (CharacterModel == null)
        {
            CharacterModel = GetComponentInChildren<Renderer>();
        }

        if (CharacterSound == null)
        {
            CharacterSound = GetComponentInChildren<AudioSource>();
        }

        if (CharacterModel != null)
        {
            CharacterModel.enabled = false;
        }

        if(CharacterSound != null)
        {
            CharacterSound.enabled = false;
        }
    }
}
