// Stand-in for the Unity engine's object model (UnityEngine), which can't be had here: a plain
// replacement with only the members that the game's scripts and the example host use. Objects live in
// one scene; Host runs their frames as Unity would.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once here, while Unity delays it until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                Host.Destroy(gameObject);
            }
            else
            {
                ((Component)obj).gameObject.Remove((Component)obj);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Like Unity's default, only objects active in the hierarchy are searched.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        /// <summary>
        /// A tag that no active object carries gives null here, even one never defined, for which
        /// Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the named method on each behaviour of this object; the host delivers physics events
        /// this way.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no behaviour handles is silently dropped here, whereas Unity's
            // SendMessage logs an error by default when nothing receives it.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.enabledNow)
                {
                    Host.Call(behaviour, methodName, value);
                }
            }
        }

        internal void Remove(Component component)
        {
            components.Remove(component);
            component.destroyed = true;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Host.Switch(behaviour, false);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool enabledNow, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            Host.Step(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wait;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            // A null parent throws here, while Unity moves the object to the scene root; position
            // is a plain field that reparenting never changes.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                value.children.Add(this);
                Host.Refresh(gameObject);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 angles = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
        }
    }
}
