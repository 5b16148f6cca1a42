// Stand-in of the Unity engine, written for this project: the host's side, which holds the scene's
// objects, loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        private static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<Routine> s_routines = new List<Routine>();
        private static readonly Dictionary<Object, float> s_destroyAt = new Dictionary<Object, float>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        private static string s_nextScene;

        /// <summary>
        /// The objects of the loaded scene.
        /// </summary>
        public static IReadOnlyList<GameObject> objects
        {
            get { return s_objects; }
        }

        public static string sceneName { get; private set; }

        /// <summary>
        /// Seconds since the start.
        /// </summary>
        public static float time { get; private set; }

        /// <summary>
        /// Names the code that builds a scene's objects.
        /// </summary>
        public static void AddScene(string name, Action builder)
        {
            s_builders[name] = builder;
        }

        /// <summary>
        /// Starts afresh, as a new run of the game, with the scene built and no frame run yet.
        /// </summary>
        public static void Start(string firstScene)
        {
            time = 0;
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.isQuitting = false;
            Screen.SetResolution(1920, 1080, false);
            Input.Reset();
            Advertisement.Reset();
            Load(firstScene);
            LoadNextScene();
        }

        internal static void Load(string name)
        {
            s_nextScene = name;
        }

        private static void LoadNextScene()
        {
            // Every object of the old scene goes
            s_objects.Clear();
            s_routines.Clear();
            s_destroyAt.Clear();
            Physics.Reset();

            sceneName = s_nextScene;
            s_nextScene = null;
            s_builders[sceneName]();
        }

        /// <summary>
        /// Runs one frame of dt seconds.
        /// </summary>
        public static void Step(float dt)
        {
            if (s_nextScene != null)
            {
                LoadNextScene();
            }

            time += dt;
            Time.deltaTime = dt;

            // Start once, before a behaviour's first other message
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (!behaviour.m_started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.m_started = true;
                    Send(behaviour, "Start", null);
                }
            }

            SendAll("FixedUpdate");
            Physics.Step();
            SendAll("Update");

            // Coroutines whose wait is over
            foreach (Routine routine in new List<Routine>(s_routines))
            {
                if (routine.owner.gameObject.activeInHierarchy && time >= routine.resumeAt)
                {
                    Resume(routine);
                }
            }

            SendAll("LateUpdate");
            SendAll("OnDrawGizmos");

            // Objects whose time to go has come
            foreach (KeyValuePair<Object, float> marked in new List<KeyValuePair<Object, float>>(s_destroyAt))
            {
                if (time >= marked.Value)
                {
                    s_destroyAt.Remove(marked.Key);
                    Remove(marked.Key);
                }
            }

            Input.EndFrame();
        }

        internal static void Add(GameObject gameObject)
        {
            s_objects.Add(gameObject);
        }

        internal static void MarkDestroyed(Object obj, float delay)
        {
            // Destroyed in this frame at the earliest
            s_destroyAt[obj] = Math.Min(time + delay, s_destroyAt.GetValueOrDefault(obj, float.PositiveInfinity));
        }

        private static void Remove(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.Remove(component);
                return;
            }

            GameObject gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            RemoveTree(gameObject.transform);
            s_routines.RemoveAll(routine => !s_objects.Contains(routine.owner.gameObject));
        }

        /// <summary>
        /// Takes the object and all its children, active or not, out of the scene.
        /// </summary>
        private static void RemoveTree(Transform node)
        {
            s_objects.Remove(node.gameObject);

            for (int i = 0; i < node.childCount; ++i)
            {
                RemoveTree(node.GetChild(i));
            }
        }

        /// <summary>
        /// The components of type T on the scene's active objects.
        /// </summary>
        internal static List<T> Active<T>()
        {
            List<T> found = new List<T>();

            foreach (GameObject gameObject in s_objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.GetComponents())
                    {
                        if (component is T match)
                        {
                            found.Add(match);
                        }
                    }
                }
            }

            return found;
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (behaviour.m_started && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, null);
                }
            }
        }

        /// <summary>
        /// Calls the message on each behaviour of an active object.
        /// </summary>
        internal static void Send(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.GetComponents())
            {
                if (component is MonoBehaviour behaviour && gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, argument);
                }
            }
        }

        /// <summary>
        /// Finds the method by name, private ones too, and calls it when the script has one.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            (Type, string) key = (behaviour.GetType(), message);

            if (!s_methods.TryGetValue(key, out MethodInfo method))
            {
                method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                s_methods[key] = method;
            }

            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            s_routines.Add(routine);

            // It runs at once up to its first yield
            Resume(routine);
        }

        private static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                s_routines.Remove(routine);
                return;
            }

            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = time + (wait == null ? 0 : wait.m_seconds);
        }
    }
}
