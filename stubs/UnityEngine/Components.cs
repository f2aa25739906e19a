// Stand-in for the Unity engine: the built-in components that the scripts use. The sound device
// and the animation system are not rebuilt: a call to either prints one line saying what it was given.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Set by the engine's renderer pass: enabled, active and in front of an enabled camera.
        /// </summary>
        public bool isVisible { get; internal set; }
    }


    public class Camera : Behaviour
    {
    }


    public class Light : Behaviour
    {
    }


    public class AudioClip : Object
    {
    }


    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("[sound] " + gameObject.name + " plays '" + clip.name + "'");
        }
    }


    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            System.Console.WriteLine("[animation] " + gameObject.name + " trigger '" + name + "'");
        }
    }


    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }


    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }


    public static class Physics
    {
        /// <summary>
        /// True when the segment from start to end enters a SphereCollider of an active object; the
        /// hit is the nearest one. A collider that holds start is not hit.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            System.Numerics.Vector3 segment = end.m_value - start.m_value;
            float nearest = float.MaxValue;
            foreach (SphereCollider collider in Engine.live<SphereCollider>())
            {
                // Solves |start + t * segment - centre| = radius for the entry point t in 0..1.
                System.Numerics.Vector3 fromCentre = start.m_value - collider.transform.position.m_value;
                float a = segment.LengthSquared();
                float b = 2f * System.Numerics.Vector3.Dot(fromCentre, segment);
                float c = fromCentre.LengthSquared() - collider.radius * collider.radius;
                float discriminant = b * b - 4f * a * c;
                if (discriminant < 0f)
                {
                    continue;
                }

                float t = (-b - System.MathF.Sqrt(discriminant)) / (2f * a);
                if (t >= 0f && t <= 1f && t < nearest)
                {
                    nearest = t;
                    hitInfo.transform = collider.transform;
                }
            }

            return nearest <= 1f;
        }
    }
}
