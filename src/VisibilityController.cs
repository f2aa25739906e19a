using UnityEngine;

/// <summary>
/// Marks a point as visible only when it is on screen and the line from the current camera reaches
/// this object without being blocked.
/// </summary>
public class VisibilityController : MonoBehaviour
{
    public TeleportPoint teleportPoint;
    public bool debugRay;


    void Start()
    {
        GameController.instance.RegisterVisibilityController(this);
    }

    void OnBecameVisible()
    {
        checkRayVisibility();
    }


    void OnBecameInvisible()
    {
        teleportPoint.isVisible = false;
    }


    void checkRayVisibility()
    {
        teleportPoint.isVisible = false;
        if (GameController.instance.CurrentCamera == null)
        {
            return;
        }

        RaycastHit rayHit = new RaycastHit();
        if (Physics.Linecast(GameController.instance.CurrentCamera.transform.position, transform.position, out rayHit))
        {
            // Hitting anything other than this object means something is in the way, so the point
            // stays marked not visible.
            if (rayHit.transform != transform)
            {
                return;
            }
        }

        teleportPoint.isVisible = true;
    }


    /// <summary>
    /// Points whose model is on screen are checked again from the new camera, since Unity calls
    /// OnBecameVisible only when a model comes on screen. Others wait for that call.
    /// </summary>
    public void CameraSwitched()
    {
        if (teleportPoint.CharacterModel.isVisible)
        {
            checkRayVisibility();
        }
    }


    void OnDrawGizmos()
    {
        if (debugRay && GameController.instance.CurrentCamera != null)
        {
            Gizmos.DrawLine(GameController.instance.CurrentCamera.transform.position, transform.position);
        }
    }
}
