// Stand-in for the Unity engine's player loop, which can't be had here: the host program registers a
// builder for each scene, loads one, presses keys and runs frames of 1/60 s. Behaviours get OnEnable,
// Start, Update, their coroutines, LateUpdate and OnDisable by name, as Unity calls them; a callback
// that throws is logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string pendingScene;
        static bool building;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Destroys every object of the current scene and builds the named one; its objects get
        /// OnEnable once all of them are wired, as after a scene load.
        /// </summary>
        public static void Load(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.Log("Error: scene '" + sceneName + "' couldn't be loaded because it is not in the build settings");
                return;
            }
            foreach (GameObject root in Roots())
            {
                Destroy(root);
            }
            scene = sceneName;
            building = true;
            scenes[sceneName]();
            building = false;
            foreach (GameObject root in Roots())
            {
                Refresh(root);
            }
        }

        /// <summary>
        /// The key reads as pressed during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
        }

        /// <summary>
        /// Each frame here is exactly timeScale/60 seconds and FixedUpdate is never called, while
        /// Unity measures real frame time and runs FixedUpdate on its fixed step.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabledNow && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            Each("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.wait -= Time.deltaTime;
                if (coroutine.wait <= 0 && coroutines.Contains(coroutine))
                {
                    Step(coroutine);
                }
            }
            Each("LateUpdate");
            keysDown.Clear();
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                Load(sceneName);
            }
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabledNow && behaviour.started)
                {
                    Call(behaviour, method);
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static GameObject[] Roots()
        {
            return objects.Where(o => o.transform.parent == null).ToArray();
        }

        internal static void Step(Coroutine coroutine)
        {
            bool running = false;
            try
            {
                running = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Log(coroutine.owner, "coroutine", e);
            }
            if (!running)
            {
                coroutines.Remove(coroutine);
                return;
            }
            // Any yield but WaitForSeconds, a yielded Coroutine included, resumes on the next
            // frame here, whereas Unity waits for a yielded Coroutine to finish.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.wait = wait == null ? 0 : wait.seconds;
        }

        /// <summary>
        /// Brings each behaviour of the object and its children in line with activeInHierarchy.
        /// </summary>
        internal static void Refresh(GameObject gameObject)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Switch(behaviour, gameObject.activeInHierarchy && !behaviour.destroyed);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Switch(MonoBehaviour behaviour, bool enable)
        {
            if (behaviour.enabledNow == enable)
            {
                return;
            }
            behaviour.enabledNow = enable;
            if (!enable)
            {
                coroutines.RemoveAll(c => c.owner == behaviour);
            }
            // No behaviour is ever sent Awake or OnDestroy here, unlike Unity, which calls Awake
            // when a component is created and OnDestroy when it is destroyed.
            Call(behaviour, enable ? "OnEnable" : "OnDisable");
        }

        internal static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
            Refresh(gameObject);
            foreach (GameObject dead in objects.Where(o => IsWithin(o, gameObject)).ToArray())
            {
                dead.destroyed = true;
                objects.Remove(dead);
            }
        }

        static bool IsWithin(GameObject gameObject, GameObject root)
        {
            return gameObject == root || (gameObject.transform.parent != null && IsWithin(gameObject.transform.parent.gameObject, root));
        }

        internal static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            string key = behaviour.GetType().FullName + "." + method;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = info;
            }
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Log(behaviour, method, e.InnerException);
            }
        }

        static void Log(MonoBehaviour behaviour, string method, Exception e)
        {
            Debug.Log(e.GetType().Name + " in " + behaviour.GetType().Name + "." + method + ": " + e.Message);
        }
    }
}
