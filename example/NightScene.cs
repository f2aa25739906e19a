/*
 * Builds a fresh night in code and returns its parts for Program and the tests to drive. Order
 * matters: the door and closet light exist before any route, since addRoute links them into
 * points, and the AI component exists before any enemy, since addEnemy adds to its list. Each
 * route is its rooms in a row at z = -15, behind the office, then one doorway point at z = 5, in
 * front of it.
 */
using UnityEngine;

/// <summary>
/// One night's scene, built in code as a scene file would hold it. The office camera looks out
/// through the doorway; the rooms lie behind it, and the monitor camera looks into them from the
/// far side of a wall that stands between them and the office.
/// </summary>
public class NightScene
{
    public GameController Game;
    public AIController AI;
    public DoorButton Door;
    public Light Light;

    public AIController.EnemyData Crawler;
    public AIController.EnemyData Watcher;
    public Route CrawlerRoute;
    public Route WatcherRoute;

    // Side by side along x, in this order.
    static readonly string[] s_rooms = { "Hall A", "Hall B", "Hall C", "Hall D", "Hall E", "Closet", "Stage" };


    public static NightScene Build()
    {
        // Marks every object of an earlier build destroyed, so a second Build in the same process
        // starts from an empty scene; Time.time is not reset.
        Engine.LoadEmptyScene();
        NightScene scene = new NightScene();

        GameObject game = new GameObject("Game");
        scene.Game = game.AddComponent<GameController>();
        scene.Game.CurrentLevel = new Level { level_Difficulty = 50 };
        scene.Game.OfficeCamera = addAt<Camera>("Office camera", new Vector3(0f, 0f, 0f));
        scene.Game.MonitorCamera = addAt<Camera>("Monitor camera", new Vector3(0f, 0f, -10f));
        // A yaw of 180 degrees turns this camera to face -z, so a room at z = -15 lies 5 units in
        // front of it; the unrotated office camera faces +z and has only the doorway in front.
        scene.Game.MonitorCamera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        scene.Game.cam_Buttons = new GameObject("Camera buttons");
        scene.Game.GlobalAudio = game.AddComponent<AudioSource>();

        scene.Door = new GameObject("Door").AddComponent<DoorButton>();
        scene.Light = new GameObject("Closet light").AddComponent<Light>();
        scene.Light.enabled = false;
        // Spans z = -8 to -2, so every segment from the office camera at the origin to a room
        // crosses it: the one to Hall A at (-6, 0, -15) passes about 1.9 from its centre.
        addAt<SphereCollider>("Wall", new Vector3(0f, 0f, -5f)).radius = 3f;

        scene.AI = new GameObject("AI").AddComponent<AIController>();
        scene.CrawlerRoute = scene.addRoute("Crawler", "Hall A", "Hall B", "Hall C", "Hall D", "Hall E");
        scene.Crawler = scene.addEnemy("Crawler", AIController.EnemyData.MovementType.teleportInSequence, AIController.EnemyData.MovementTrigger.notViewed, scene.CrawlerRoute);
        scene.WatcherRoute = scene.addRoute("Watcher", "Closet", "Stage", "Hall A");
        // Index 3 is the Watcher's doorway, after its three rooms; the Crawler's doorway keeps
        // canCancelAttack unset.
        scene.WatcherRoute.TeleportPoints[3].canCancelAttack = true;
        scene.Watcher = scene.addEnemy("Watcher", AIController.EnemyData.MovementType.teleportAnywhere, AIController.EnemyData.MovementTrigger.viewed, scene.WatcherRoute);
        return scene;
    }


    /// <summary>
    /// A route through the given rooms that ends at the doorway, the one attack point.
    /// </summary>
    Route addRoute(string enemyName, params string[] rooms)
    {
        Route route = new GameObject(enemyName + " route").AddComponent<Route>();
        // GetRand includes both ends, so forwards gives 1 or 2 and backwards always 1.
        route.ForwardsRange = new IntRange { Min = 1, Max = 2 };
        route.BackwardsRange = new IntRange { Min = 1, Max = 1 };
        route.TeleportPoints = new TeleportPoint[rooms.Length + 1];
        for (int i = 0; i < rooms.Length; i++)
        {
            // Closet, at index 5, gives x = 4 and Hall A gives -6; a name missing from s_rooms
            // gets index -1 and x = -8.
            float x = System.Array.IndexOf(s_rooms, rooms[i]) * 2f - 6f;
            route.TeleportPoints[i] = addPoint(enemyName, rooms[i], new Vector3(x, 0f, -15f));
            if (rooms[i] == "Closet")
            {
                route.TeleportPoints[i].LinkedLight = Light;
            }
        }

        TeleportPoint doorway = addPoint(enemyName, "Doorway", new Vector3(0f, 0f, 5f));
        doorway.canAttack = true;
        doorway.LinkedDoor = Door;
        route.TeleportPoints[rooms.Length] = doorway;
        return route;
    }


    AIController.EnemyData addEnemy(string name, AIController.EnemyData.MovementType movement, AIController.EnemyData.MovementTrigger trigger, Route route)
    {
        AIController.EnemyData enemy = new AIController.EnemyData
        {
            EnemyName = name,
            Movement_Routes = new[] { route },
            Movement = movement,
            Trigger = trigger,
            MovementDelay = new FloatRange { Min = 20f, Max = 30f },
            ViewedDelay = new FloatRange { Min = 2f, Max = 4f },
            NotViewedDelay = new FloatRange { Min = 4f, Max = 8f },
            AttackAnimator = new GameObject(name + " attack").AddComponent<Animator>(),
            sfx_Nearby = new AudioClip { name = name + " nearby" },
            sfx_Doorway = new AudioClip { name = name + " in the doorway" },
            sfx_Attack = new AudioClip { name = name + " attack" },
            VerboseLogging = true,
        };
        enemy.AttackAnimator.gameObject.SetActive(false);
        // Needs scene.AI to be set already, which Build does before its first addEnemy call.
        AI.allEnemies.Add(enemy);
        return enemy;
    }


    /// <summary>
    /// A point with the enemy's model as a child: a blank placeholder that TeleportPoint finds itself.
    /// </summary>
    static TeleportPoint addPoint(string enemyName, string pointID, Vector3 position)
    {
        TeleportPoint point = addAt<TeleportPoint>(enemyName + " at " + pointID, position);
        point.PointID = pointID;
        // Parented to the point, the model is destroyed and deactivated along with it.
        addAt<Renderer>(enemyName + " model", position).transform.parent = point.transform;
        return point;
    }


    static T addAt<T>(string name, Vector3 position) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }
}
