// Stand-in for the Unity engine: the console, time, gizmos and the inspector's attributes. The
// gizmo renderer is not rebuilt: DrawLine prints one line saying what it was given.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }


    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            System.Console.WriteLine("[gizmo] line from " + from + " to " + to);
        }
    }


    /// <summary>
    /// Set by the engine at the start of each frame.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }


    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SpaceAttribute : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspectorAttribute : System.Attribute
    {
    }
}
