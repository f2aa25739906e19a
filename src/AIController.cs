/*
 * Runs the enemy AI for a scene from one shared instance. While the game is unpaused and no
 * power-out attack is pending, it ticks every EnemyData each frame. Once StartPowerOutAttack
 * schedules one, enemy updates stop until that attack fires. Each enemy is a timer-driven state
 * machine that sits on a TeleportPoint of a Route, moves when its general, viewed or not-viewed
 * timer expires, and counts down from attack points to a delayed attack. Timers use -1 for off, a
 * positive value while counting and exactly 0 once expired, so tests against 0 mark the frame when
 * work is due.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Keeps the first AIController as the static instance; any later one destroys its own
    /// GameObject and returns before it can overwrite instance.
    /// </summary>
    void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("There should only be one AIController per game scene. Destroying duplicate.");
            Destroy(gameObject);
            return;
        }

        instance = this;
    }


    void Start()
    {
        // Each enemy picks a random route here and takes that route's first point, so every enemy
        // needs at least one entry in Movement_Routes.
        for(int i = 0; i < allEnemies.Count; i++)
        {
            allEnemies[i].Start(this);
        }
    }


    void Update()
    {
        // Nothing advances while paused, including the power-out countdown; doPowerOutAttack sets
        // this pause itself.
        if (!GameController.instance.GameIsPaused)
        {
            // m_attackDelay selects the mode. Above 0 the power-out countdown runs, below 0 (the
            // -1 default) the enemies run, and at exactly 0 after firing neither branch runs, so
            // enemies stay frozen from StartPowerOutAttack onward.
            if(m_attackDelay > 0f)
            {
                // Clamping to 0 instead of going negative lets the equality test below fire on
                // exactly one frame; e.g. 0.01 left minus a 0.016 frame becomes 0, not -0.006.
                m_attackDelay = Mathf.Clamp(m_attackDelay - Time.deltaTime, 0f, float.MaxValue);

                if(m_attackDelay == 0f)
                {
                    doPowerOutAttack();
                }
            }
            else if (m_attackDelay < 0f)
            {
                for (int i = 0; i < allEnemies.Count; i++)
                {
                    allEnemies[i].Update();
                }
            }
        }

    }


    /// <summary>
    /// Returns false when any enemy, the caller included, sits on a point with the same non-empty
    /// PointID, or when the point's linked light is on, or when the point lies in front of the
    /// current camera with nothing else in the way; otherwise true.
    /// </summary>
    public bool IsTeleportPointAvailable(TeleportPoint pointToCheck)
    {
        for (int i = 0; i < allEnemies.Count; i++)
        {
            // An empty PointID never matches, so points without an ID never count as occupied.
            if(string.IsNullOrEmpty(allEnemies[i].CurrentPoint.PointID))
            {
                continue;
            }
            
            if (allEnemies[i].CurrentPoint.PointID == pointToCheck.PointID)
            {
                return false;
            }
        }

        if(pointToCheck.LinkedLight != null && pointToCheck.LinkedLight.enabled)
        {
            return false;
        }

        RaycastHit rayHit = new RaycastHit();
        // When the line to the point hits anything other than the point itself, the point counts as
        // hidden and is free, and the facing test below is skipped.
        if (Physics.Linecast(GameController.instance.CurrentCamera.transform.position, pointToCheck.transform.position, out rayHit))
        {
            if(rayHit.transform != pointToCheck.transform)
            {
                return true;
            }
        }

        // InverseTransformPoint gives the point in camera space, where positive z is in front;
        // e.g. a point 3 units behind the camera has z = -3 and falls through to true.
        if (GameController.instance.CurrentCamera.transform.InverseTransformPoint(pointToCheck.transform.position).z > 0f)
        {
            return false;
        }

        
        return true;
    }


    /// <summary>
    /// Schedules the power-out attack 5 to 20 seconds ahead; Update counts it down and stops
    /// updating enemies meanwhile. Calling it again replaces the remaining time, even after the
    /// attack has fired.
    /// </summary>
    public void StartPowerOutAttack()
    {
        m_attackDelay = Random.Range(5f, 20f);
    }

    /// <summary>
    /// True while the power-out countdown or any enemy's delayed-attack countdown is strictly
    /// between 0 and 2 seconds, e.g. 1.5 left; an expired (0) or idle (-1) countdown does not
    /// count.
    /// </summary>
    public bool CheckSavedByTheBellAchievement()
    {
        bool inAttackRange = (m_attackDelay > 0f && m_attackDelay < 2f);

        if (!inAttackRange)
        {
            for (int i = 0; i < allEnemies.Count; i++)
            {
                if (allEnemies[i].AttackDelay > 0f && allEnemies[i].AttackDelay < 2f)
                {
                    inAttackRange = true;
                    break;
                }
            }
        }
        
        return inAttackRange;
    }


    /// <summary>
    /// Pausing the game first halts this controller's Update and all enemy updates. The method then
    /// shows the animator's object if hidden, fires its jump trigger, resets the camera and plays
    /// the power-out sound.
    /// </summary>
    void doPowerOutAttack()
    {
        GameController.instance.GameIsPaused = true;

        if (PowerOutAttackAnimator != null)
        {
            if(!PowerOutAttackAnimator.gameObject.activeSelf)
            {
                PowerOutAttackAnimator.gameObject.SetActive(true);
            }

            PowerOutAttackAnimator.SetTrigger("jump");
        }

        GameController.instance.ResetCamera();
       
        GameController.instance.PlayGlobalSound(PowerOutAttackSound, 0f);
    }


    /// <summary>
    /// -1 means no power-out is scheduled, a positive value is seconds left, and 0 means it has
    /// fired.
    /// </summary>
    float m_attackDelay = -1f;

    public List<EnemyData> allEnemies = new List<EnemyData>();
    public Animator PowerOutAttackAnimator;

    public AudioClip PowerOutAttackSound;

    /// <summary>
    /// Set by Awake to the surviving controller.
    /// </summary>
    public static AIController instance;

    /// <summary>
    /// Per-enemy settings edited in the Inspector plus the runtime state machine; AIController
    /// calls Start once and Update on each frame the enemies are active.
    /// </summary>
    [System.Serializable]
    public class EnemyData
    {
        public string EnemyName;

        [Header("Routes")]
        [Tooltip("The possible routes this enemy can take")]
        public Route[] Movement_Routes;


        [Header("Movement")]
        [Space]
        public MovementType Movement;
        /// <summary>
        /// Chooses which of the viewed and not-viewed timers may move the enemy; the general
        /// MovementDelay timer applies under both.
        /// </summary>
        public MovementTrigger Trigger;
        public FloatRange MovementDelay;

        /// <summary>
        /// Random ranges in seconds for how long the current point must stay seen (ViewedDelay) or
        /// unseen (NotViewedDelay) before that trigger timer expires.
        /// </summary>
        public FloatRange ViewedDelay;
        public FloatRange NotViewedDelay;


        [Space]
        public Animator AttackAnimator;

        [Header("Sound Effects")]
        
        public AudioClip sfx_Nearby;
        public AudioClip sfx_Doorway;
        public AudioClip sfx_Attack;

        public bool VerboseLogging;


        /// <summary>
        /// All five timers share one rule: -1 is off, a positive value counts down, and 0 means
        /// expired and waiting to be handled or reset.
        /// </summary>
        float m_moveTimer = -1f;
        float m_viewedTimer = -1f;
        float m_notViewedTimer = -1f;
        float m_attackTimer = -1f;
        /// <summary>
        /// Seconds until a readied attack lands, started by AttackReady;
        /// CheckSavedByTheBellAchievement also reads it.
        /// </summary>
        float m_attackDelay = -1f;

        /// <summary>
        /// Set while on an attack point with an attack pending; updateAttack acts only while it is
        /// set.
        /// </summary>
        bool m_inAttackPosition;
        /// <summary>
        /// Set when the enemy should leave but its point is being watched; the move happens on the
        /// first frame the point is unseen.
        /// </summary>
        bool m_delayedTeleport;
        bool m_delayedAttack;
        /// <summary>
        /// Camera monitor state from the previous frame, used to detect the frame the monitor is
        /// lowered.
        /// </summary>
        bool m_cameraWasUp;
        
        Route m_currentRoute;
        AIController controller;



        public TeleportPoint CurrentPoint { get; private set; }
        public float AttackDelay { get { return m_attackDelay; } }

        


        /// <summary>
        /// Stores the owning controller, which doTeleport needs for availability checks, then
        /// places the enemy on the first point of a random route.
        /// </summary>
        public void Start(AIController controller)
        {
            this.controller = controller;

            startRoute(getRandomRoute());
        }

        /// <summary>
        /// Visibility and timers are refreshed first so the checks below see this frame's expired
        /// timers. A pending attack (m_attackDelay 0 or more) takes priority over moving. It lands
        /// when the camera monitor is lowered or when its delay reaches 0, unless the point's door
        /// is closed; a closed door cancels it and sets a fresh short attack timer instead.
        /// </summary>
        public void Update()
        {
            updateViewedState();
            updateTimers();

            if (m_attackDelay >= 0f)
            {
                // Lowering the monitor (on last frame, off now) lands the attack at once instead
                // of waiting out the delay.
                if(m_cameraWasUp && !GameController.instance.cam_IsOn)
                {
                    if(CurrentPoint.LinkedDoor != null && !CurrentPoint.LinkedDoor.isOpen)
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Door closed. Disabling attack timer");
                        }

                        m_attackDelay = -1f;
                        // Short attack timer of 2 to 2 + 100/level_Difficulty seconds; e.g.
                        // difficulty 25 gives 2 to 6 seconds.
                        m_attackTimer = Random.Range(2f, 2f + (100f / GameController.instance.CurrentLevel.level_Difficulty));
                        m_inAttackPosition = true;
                    }
                    else
                    {
                        doAttack();
                    }
                }

                // If the block above already attacked or cancelled, m_attackDelay is -1 here, so
                // one frame never handles the attack twice.
                if (m_attackDelay == 0f)
                {
                    if (CurrentPoint.LinkedDoor != null && !CurrentPoint.LinkedDoor.isOpen)
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Door closed. Disabling attack timer");
                        }

                        m_attackDelay = -1f;
                        m_attackTimer = Random.Range(2f, 2f + (100f / GameController.instance.CurrentLevel.level_Difficulty));
                        m_inAttackPosition = true;
                    }
                    else
                    {
                        doAttack();
                    }
                }
            }
            else
            {
                // The else-if chain handles at most one movement cause per frame, checking the
                // general move timer first.
                if (m_moveTimer == 0f)
                {
                    // A watched point cannot be left in plain view: the monitor is toggled and the
                    // move is deferred until the point is unseen.
                    if(CurrentPoint.isVisible)
                    {
                        // The flag stops the expired timer from toggling the monitor again on
                        // every later frame while the move waits.
                        if (!m_delayedTeleport)
                        {
                            if (VerboseLogging)
                            {
                                Debug.Log(EnemyName + ": Forcing move due to general timer");
                            }

                            GameController.instance.ToggleCamMonitor();
                            delayedTeleport();
                        }
                    }
                    else
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Moving due to general timer");
                        }
                        
                        doTeleport();
                    }
                }
                else if(Trigger == MovementTrigger.notViewed && m_notViewedTimer == 0f)
                {
                    if (!CurrentPoint.isVisible)
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Moving due to NotViewed Timer");
                        }
                        
                        doTeleport();
                    }
                }
                else if (Trigger == MovementTrigger.viewed && m_viewedTimer == 0f)
                {
                    // Viewed trigger: after being watched long enough the enemy leaves, but never
                    // from attack position, and only once its point goes out of view.
                    if (CurrentPoint.isVisible && !m_inAttackPosition && !m_delayedTeleport)
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Moving due to Viewed Timer");
                        }

                        delayedTeleport();
                    }
                }


                // A pending delayed move suspends attack handling until doTeleport runs on the
                // first unseen frame.
                if (m_delayedTeleport)
                {
                    if (!CurrentPoint.isVisible)
                    {
                        doTeleport();
                    }
                }
                else
                {
                    updateAttack();
                }
            }

            // Recorded last so the next frame can compare against it.
            m_cameraWasUp = GameController.instance.cam_IsOn;
        }


        /// <summary>
        /// Keeps the model in step with the point's linked light, shown only while the light is on,
        /// and arms the timer that matches whether the point is seen. A timer is armed only from
        /// -1. An expired viewed timer (0) is therefore not restarted until the point has gone
        /// unseen and been seen again.
        /// </summary>
        void updateViewedState()
        {
            if (CurrentPoint.LinkedLight != null)
            {
                if (CurrentPoint.CharacterModel.enabled && !CurrentPoint.LinkedLight.enabled)
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Turning off model due to linked light");
                    }

                    CurrentPoint.CharacterModel.enabled = false;
                }

                if (!CurrentPoint.CharacterModel.enabled && CurrentPoint.LinkedLight.enabled)
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Turning on model due to linked light");
                    }

                    CurrentPoint.CharacterModel.enabled = true;
                }
            }


            if (CurrentPoint.isVisible)
            {
                if (m_viewedTimer == -1f)
                {
                    m_viewedTimer = Random.Range(ViewedDelay.Min, ViewedDelay.Max);
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Viewed Timer reset to " + m_viewedTimer);
                    }

                    if (m_attackTimer > 0f)
                    {
                        // Being spotted while an attack timer is running plays the doorway sound.
                        GameController.instance.PlayGlobalSound(sfx_Doorway, 10f);
                    }
                }

                // Seeing the point clears the unseen timer, so a not-viewed move needs one
                // unbroken unseen stretch.
                if (m_notViewedTimer >= 0f)
                {
                    m_notViewedTimer = -1f;
                }
            }
            else
            {
                if (m_viewedTimer >= 0f)
                {
                    m_viewedTimer = -1f;
                }

                if (m_notViewedTimer == -1f)
                {
                    m_notViewedTimer = Random.Range(NotViewedDelay.Min, NotViewedDelay.Max);
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": NotViewed Timer reset to " + m_notViewedTimer);
                    }
                }
            }
        }


        /// <summary>
        /// Counts each running timer down by the frame time and clamps at 0 so expired timers read
        /// exactly 0; off (-1) and expired timers are left untouched. The upper clamp to each
        /// range's Max matters only if a timer starts above it.
        /// </summary>
        void updateTimers()
        {
            if (m_moveTimer > 0f)
            {
                m_moveTimer = Mathf.Clamp(m_moveTimer - Time.deltaTime, 0f, MovementDelay.Max);
            }

            if (m_viewedTimer > 0f)
            {
                m_viewedTimer = Mathf.Clamp(m_viewedTimer - Time.deltaTime, 0f, ViewedDelay.Max);
            }

            if (m_notViewedTimer > 0f)
            {
                m_notViewedTimer = Mathf.Clamp(m_notViewedTimer - Time.deltaTime, 0f, NotViewedDelay.Max);
            }

            if (m_attackTimer > 0f)
            {
                m_attackTimer = Mathf.Clamp(m_attackTimer - Time.deltaTime, 0f, float.MaxValue);
            }

            if (m_attackDelay > 0f)
            {
                m_attackDelay = Mathf.Clamp(m_attackDelay - Time.deltaTime, 0f, float.MaxValue);
            }
        }


        /// <summary>
        /// Runs only in attack position. A linked door pauses the attack timer while closed,
        /// setting it to -1 even if it had just expired, and restarts a short one when reopened.
        /// When the timer expires the enemy leaves attack position and readies the attack, or on a
        /// point that allows cancelling may give up and leave instead.
        /// </summary>
        void updateAttack()
        {
            if(m_inAttackPosition)
            {
                if (CurrentPoint.LinkedDoor != null)
                {
                    if (m_attackTimer >= 0f && !CurrentPoint.LinkedDoor.isOpen) //door is closed and there is an attack counter going
                    {
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Door closed. Disabling attack timer");
                        }

                        m_attackTimer = -1f;
                    }
                    else if (m_attackTimer == -1f && CurrentPoint.LinkedDoor.isOpen) // door is open and there is no attack timer
                    {
                        m_attackTimer = Random.Range(2f, 2f + (100f / GameController.instance.CurrentLevel.level_Difficulty));
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Door re-opened. Short attack timer set to " + m_attackTimer);
                        }
                    }
                }
                

                if (m_attackTimer == 0f)
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Attack is ready");
                    }

                    m_attackTimer = -1f;
                    m_inAttackPosition = false;

                    if (CurrentPoint.canCancelAttack)
                    {
                        // Random.Range with ints excludes the max, so the roll is 1 to 99; e.g.
                        // difficulty 30 lets 29 of 99 rolls proceed and the rest cancel.
                        if (Random.Range(1, 100) < GameController.instance.CurrentLevel.level_Difficulty)
                        {
                            AttackReady();
                        }
                        else
                        {
                            if (VerboseLogging)
                            {
                                Debug.Log(EnemyName + ": Attack Canceled");
                            }

                            // Cancelled attacks turn into a move once the point is out of view.
                            delayedTeleport();
                        }
                    }
                    else
                    {
                        AttackReady();
                    }
                }
            }
        }

        

        /// <summary>
        /// Uniform pick; Movement_Routes must hold at least one route.
        /// </summary>
        Route getRandomRoute()
        {
            return Movement_Routes[Random.Range(0, Movement_Routes.Length)];
        }


        void startRoute(Route newRoute)
        {
            m_currentRoute = newRoute;
            setTeleportPoint(m_currentRoute.TeleportPoints[0]);
        }


        /// <summary>
        /// Picks a candidate point by movement type, then steps along the current route until an
        /// available point is found.
        /// </summary>
        void doTeleport()
        {
            // Placing the enemy at the route start here also resets its timers through
            // setTeleportPoint.
            if(CurrentPoint == null)
            {
                setTeleportPoint(m_currentRoute.TeleportPoints[0]);
            }

            TeleportPoint newPoint = null;
            // teleportAnywhere: from a non-attack point, a 1 to 99 roll below difficulty picks a
            // random attack point, otherwise a random patrol point; from an attack point, the
            // enemy switches to a random route's patrol point.
            if (Movement == MovementType.teleportAnywhere)
            {
                if (!CurrentPoint.canAttack)
                {
                    if(Random.Range(1, 100) < GameController.instance.CurrentLevel.level_Difficulty)
                    {
                        newPoint = m_currentRoute.GetRandomAttackPoint();
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Picked Random Attack Point");
                        }
                    }
                    else
                    {
                        newPoint = m_currentRoute.GetRandomPatrolPoint();
                        if (VerboseLogging)
                        {
                            Debug.Log(EnemyName + ": Picked Random Patrol Point");
                        }
                    }
                }
                else
                {
                    m_currentRoute = getRandomRoute();
                    newPoint = m_currentRoute.GetRandomPatrolPoint();
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Picked Random Patrol Point");
                    }
                }
            }
            else
            {
                // teleportInSequence: after an attack point the enemy restarts at index 0 of a
                // random route; otherwise it steps along the route with Route.GetNextRoutePoint.
                if (CurrentPoint.canAttack)
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Returning to start of route");
                    }

                    m_currentRoute = getRandomRoute();
                    newPoint = m_currentRoute.TeleportPoints[0];
                }
                else
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": Choosing next point on route");
                    }

                    newPoint = m_currentRoute.GetNextRoutePoint();
                }
            }


            // Each rejected point is replaced by another step along the current route. After 31
            // replacements the loop logs an error and gives up, and setTeleportPoint receives the
            // last candidate even though it failed the check.
            int cancelCounter = 0;
            while (!controller.IsTeleportPointAvailable(newPoint))
            {
                
                if (cancelCounter > 30)
                {
                    Debug.LogError("Could not find an unoccupied Teleport Point for " + EnemyName + ". Check your setup?");
                    break;
                }

                newPoint = m_currentRoute.GetNextRoutePoint();
                cancelCounter++;
            }


            setTeleportPoint(newPoint);
        }


        /// <summary>
        /// Moves the model from the old point to the new one, restarts the general move timer and
        /// clears the seen and unseen timers so updateViewedState re-arms them next frame. Attack
        /// points start the attack countdown; other points drop all attack state. Every move passes
        /// through here, which is why the delayed-teleport flag is cleared at the end.
        /// </summary>
        void setTeleportPoint(TeleportPoint newPoint)
        {
            if (VerboseLogging)
            {
                Debug.Log(EnemyName + ": Teleport point set to '" + newPoint.RouteIndex + "'");
            }

            if (CurrentPoint != null && CurrentPoint.CharacterModel != null)
            {
                CurrentPoint.CharacterModel.enabled = false;
            }

            CurrentPoint = newPoint;
            if (CurrentPoint.CharacterModel != null)
            {
                // The model is shown even when the point's linked light is off; updateViewedState
                // hides it again on the next frame.
                CurrentPoint.CharacterModel.enabled = true;
            }

            m_moveTimer = Random.Range(MovementDelay.Min, MovementDelay.Max);
            if (VerboseLogging)
            {
                Debug.Log(EnemyName + ": General Move TImer set to " + m_moveTimer);
            }


            m_viewedTimer = -1f;
            m_notViewedTimer = -1f;
            if (CurrentPoint.canAttack)
            {
                startAttackCountdown();
            }
            else
            {
                m_attackTimer = -1f;
                m_inAttackPosition = false;
            }

            // Plays the nearby sound on the last five points of the route; e.g. with 10 points,
            // indices 5 to 9 pass because they exceed 10 - 6 = 4.
            if(newPoint.RouteIndex > (m_currentRoute.TeleportPoints.Length - 6))
            {
                GameController.instance.PlayGlobalSound(sfx_Nearby, 15f);
            }

            m_delayedTeleport = false;
        }


        void delayedTeleport()
        {
            if (VerboseLogging)
            {
                Debug.Log(EnemyName + ": Starting delayed teleport");
            }

            m_delayedTeleport = true;
        }


        /// <summary>
        /// Sets attack position and the first attack timer. A seen point gets the short 2 to 2 +
        /// 100/difficulty seconds, unless its door is closed, which leaves the timer off until
        /// updateAttack sees the door open. An unseen point gets the longer 4 to 4 +
        /// 100/difficulty; e.g. difficulty 50 gives 2 to 4 or 4 to 6 seconds.
        /// </summary>
        void startAttackCountdown()
        {
            if (VerboseLogging)
            {
                Debug.Log(EnemyName + ": Starting Attack Countdown");
            }

            m_inAttackPosition = true;

            if (CurrentPoint.isVisible)
            {
                if (CurrentPoint.LinkedDoor == null || CurrentPoint.LinkedDoor.isOpen)
                {                    
                    m_attackTimer = Random.Range(2f, 2f + (100f / GameController.instance.CurrentLevel.level_Difficulty));
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": is visible. Setting short attack timer to " + m_attackTimer);
                    }
                }
                else
                {
                    if (VerboseLogging)
                    {
                        Debug.Log(EnemyName + ": door is closed. disabling timer");
                    }

                    m_attackTimer = -1f;
                }
            }
            else
            {
                m_attackTimer = Random.Range(4f, 4f + (100f / GameController.instance.CurrentLevel.level_Difficulty));
                if (VerboseLogging)
                {
                    Debug.Log(EnemyName + ": Setting long attack timer to " + m_attackTimer);
                }
            }
        }


        /// <summary>
        /// Starts the 5 to 15 second delay that Update counts down to doAttack; lowering the camera
        /// monitor can cut it short.
        /// </summary>
        void AttackReady()
        {
            if (VerboseLogging)
            {
                Debug.Log(EnemyName + ": Starting delayed attack");
            }

            m_attackDelay = Random.Range(5f, 15f);
        }


        /// <summary>
        /// Lands the attack: notifies the game controller, hides the model and sets every timer to
        /// -1. It then closes the camera monitor if the monitor or its buttons are up, resets the
        /// camera, and plays the attack animation and sound.
        /// </summary>
        void doAttack()
        {
            GameController.instance.AttackStarted();

            if (CurrentPoint != null && CurrentPoint.CharacterModel != null)
            {
                CurrentPoint.CharacterModel.enabled = false;
            }

            m_attackDelay = -1f;
            m_attackTimer = -1f;
            m_moveTimer = -1f;
            m_viewedTimer = -1f;
            m_notViewedTimer = -1f;

            if (GameController.instance.cam_IsOn || GameController.instance.cam_Buttons.activeSelf)
            {
                GameController.instance.ToggleCamMonitor();
            }

            GameController.instance.ResetCamera();

            if (AttackAnimator != null)
            {
                if (!AttackAnimator.gameObject.activeSelf)
                {
                    AttackAnimator.gameObject.SetActive(true);
                }

                AttackAnimator.SetTrigger("jump");
            }

            GameController.instance.PlayGlobalSound(sfx_Attack, 0f);
        }






        /// <summary>
        /// teleportAnywhere jumps between random patrol and attack points; teleportInSequence steps
        /// through the route's order.
        /// </summary>
        public enum MovementType
        {
            teleportAnywhere,
            teleportInSequence,
        }

        public enum MovementTrigger
        {
            notViewed,
            viewed
        }
    }
}
