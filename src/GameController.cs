using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's one controller, reached through instance: the pause, the current level, the office
/// and monitor cameras and the global sound.
/// </summary>
public class GameController : MonoBehaviour
{
    void Awake()
    {
        instance = this;

        // The night starts in the office with the camera monitor down.
        MonitorCamera.enabled = false;
        cam_Buttons.SetActive(false);
        setCamera(OfficeCamera);
    }


    /// <summary>
    /// Raises or lowers the camera monitor, and looks through the monitor or the office camera.
    /// </summary>
    public void ToggleCamMonitor()
    {
        cam_IsOn = !cam_IsOn;
        cam_Buttons.SetActive(cam_IsOn);
        setCamera(cam_IsOn ? MonitorCamera : OfficeCamera);
    }


    public void ResetCamera()
    {
        setCamera(OfficeCamera);
    }


    public void RegisterVisibilityController(VisibilityController controller)
    {
        m_visibilityControllers.Add(controller);
    }


    /// <summary>
    /// Plays the clip on the global AudioSource, unless the same clip was played less than seconds
    /// ago. A wait of 0 always plays.
    /// </summary>
    public void PlayGlobalSound(AudioClip clip, float seconds)
    {
        float lastPlayed;
        if (m_lastPlayed.TryGetValue(clip, out lastPlayed) && Time.time - lastPlayed < seconds)
        {
            return;
        }

        m_lastPlayed[clip] = Time.time;
        GlobalAudio.PlayOneShot(clip);
    }


    /// <summary>
    /// An enemy's attack has begun and the night is lost, so nothing moves on.
    /// </summary>
    public void AttackStarted()
    {
        GameIsPaused = true;
    }


    void setCamera(Camera newCamera)
    {
        if (CurrentCamera == newCamera)
        {
            return;
        }

        // Only the current camera is enabled.
        if (CurrentCamera != null)
        {
            CurrentCamera.enabled = false;
        }

        CurrentCamera = newCamera;
        CurrentCamera.enabled = true;

        for (int i = 0; i < m_visibilityControllers.Count; i++)
        {
            m_visibilityControllers[i].CameraSwitched();
        }
    }


    List<VisibilityController> m_visibilityControllers = new List<VisibilityController>();
    Dictionary<AudioClip, float> m_lastPlayed = new Dictionary<AudioClip, float>();

    public bool GameIsPaused;
    public Level CurrentLevel;

    [Header("Cameras")]
    public Camera OfficeCamera;
    public Camera MonitorCamera;

    [Tooltip("The camera monitor's buttons, shown only while the monitor is up")]
    public GameObject cam_Buttons;

    [Tooltip("Plays the sounds that are heard anywhere in the office")]
    public AudioSource GlobalAudio;

    [HideInInspector]
    public bool cam_IsOn;

    public Camera CurrentCamera { get; private set; }

    public static GameController instance;
}
