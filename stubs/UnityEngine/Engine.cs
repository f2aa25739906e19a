// Stand-in for the Unity engine: the player loop that Unity runs for a scene. It calls the scripts'
// messages by name, as the engine does, one frame at a time.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();


        /// <summary>
        /// Destroys every object of the scene, as loading a new scene does.
        /// </summary>
        public static void LoadEmptyScene()
        {
            foreach (GameObject gameObject in s_objects)
            {
                Object.Destroy(gameObject);
            }

            s_objects.Clear();
        }


        /// <summary>
        /// Runs one frame: Awake on each script not yet awake, Start on each not yet started, then
        /// Update, then the renderer pass, which sends OnBecameVisible and OnBecameInvisible, then
        /// the gizmos.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            foreach (MonoBehaviour script in live<MonoBehaviour>())
            {
                if (!script.m_awake && runs(script))
                {
                    script.m_awake = true;
                    send(script, "Awake");
                }
            }

            foreach (MonoBehaviour script in live<MonoBehaviour>())
            {
                if (script.m_awake && !script.m_started && script.enabled && runs(script))
                {
                    script.m_started = true;
                    send(script, "Start");
                }
            }

            foreach (MonoBehaviour script in live<MonoBehaviour>())
            {
                if (script.m_started && script.enabled && runs(script))
                {
                    send(script, "Update");
                }
            }

            List<Camera> cameras = live<Camera>();
            foreach (Renderer renderer in live<Renderer>())
            {
                bool visible = renderer.enabled && cameras.Exists(camera => camera.enabled && camera.transform.InverseTransformPoint(renderer.transform.position).z > 0f);
                if (visible != renderer.isVisible)
                {
                    renderer.isVisible = visible;
                    foreach (MonoBehaviour script in renderer.gameObject.m_components.FindAll(component => component is MonoBehaviour))
                    {
                        send(script, visible ? "OnBecameVisible" : "OnBecameInvisible");
                    }
                }
            }

            foreach (MonoBehaviour script in live<MonoBehaviour>())
            {
                send(script, "OnDrawGizmos");
            }
        }


        /// <summary>
        /// The components of type T on the scene's objects that are active and not destroyed, as
        /// they are now.
        /// </summary>
        internal static List<T> live<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in s_objects)
            {
                foreach (Component component in gameObject.m_components)
                {
                    if (component is T match && runs(component))
                    {
                        found.Add(match);
                    }
                }
            }

            return found;
        }


        // Checked again before each call, since a script may destroy or hide an object mid-pass.
        static bool runs(Component component)
        {
            return !component.isDestroyed && component.gameObject.isActive;
        }


        static void send(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}
