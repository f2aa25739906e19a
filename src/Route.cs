/*
 * Holds an ordered list of teleport points and the rules for picking the next one. Start sorts the
 * points into attack and patrol lists, gives each its RouteIndex and adds a VisibilityController
 * to each point's model, so every point needs a CharacterModel. GetNextRoutePoint keeps its
 * position in m_routeIndex between calls and moves it forward or back by a random step, clamped to
 * the array.
 */
using System.Collections.Generic;
using UnityEngine;

public class Route : MonoBehaviour
{
    public TeleportPoint[] TeleportPoints;

    /// <summary>
    /// Random.Range(1, 100) rolls 1 to 99, and the step goes backward when the roll is at least
    /// this weight; e.g. 70 sends 30 of 99 rolls backward.
    /// </summary>
    [Range(1, 100)]
    [Tooltip("How likely it is that this enemy will move forward on the patrol route (0-100)")]
    public int ForwardMoveWeight = 70;

    [Tooltip("The range of how far to move forward when moving in sequence")]
    public IntRange ForwardsRange;

    [Tooltip("The range of how far to move backward when moving in sequence")]
    public IntRange BackwardsRange;




    void Awake()
    {
        m_attackPoints = new List<TeleportPoint>();
        m_patrolPoints = new List<TeleportPoint>();
    }

    void Start()
    {
        for(int i = 0; i < TeleportPoints.Length; i++)
        {
            if (TeleportPoints[i].canAttack)
            {
                m_attackPoints.Add(TeleportPoints[i]);
            }
            else
            {
                m_patrolPoints.Add(TeleportPoints[i]);
            }


            TeleportPoints[i].RouteIndex = i;
            VisibilityController visibilityController = TeleportPoints[i].CharacterModel.gameObject.AddComponent<VisibilityController>();
            visibilityController.teleportPoint = TeleportPoints[i];
        }
    }




    public TeleportPoint GetRandomAttackPoint()
    {
        return m_attackPoints[Random.Range(0, m_attackPoints.Count)];
    }


    public TeleportPoint GetRandomPatrolPoint()
    {
        return m_patrolPoints[Random.Range(0, m_patrolPoints.Count)];
    }


    public TeleportPoint GetNextRoutePoint()
    {
        if (Random.Range(1, 100) >= ForwardMoveWeight) //backward
        {
            m_routeIndex -= BackwardsRange.GetRand();
            if(m_routeIndex < 0)
            {
                m_routeIndex = 0;
            }
        }
        else //forward
        {
            m_routeIndex += ForwardsRange.GetRand();
            if (m_routeIndex >= TeleportPoints.Length)
            {
                m_routeIndex = TeleportPoints.Length - 1;
            }
        }

        return TeleportPoints[m_routeIndex];
    }

    List<TeleportPoint> m_attackPoints;
    List<TeleportPoint> m_patrolPoints;
    /// <summary>
    /// Starts at 0 and is changed only by GetNextRoutePoint, so sending an enemy to
    /// TeleportPoints[0] elsewhere does not reset it.
    /// </summary>
    int m_routeIndex;
}
