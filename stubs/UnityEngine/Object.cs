// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts, the example and the tests call. Objects form a hierarchy under scene roots and
// EngineHost runs their lifecycle in simulated time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int _lastInstanceID;
        readonly int _instanceID = ++_lastInstanceID;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return _instanceID;
        }

        /// <summary>
        /// There is one scene here and it is never unloaded, so nothing is to be kept.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;

        /// <summary>
        /// Every object here is a UI object, so its transform is a RectTransform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            this.transform = new RectTransform();
            this.transform.gameObject = this;
            this.components.Add(this.transform);
            EngineHost.roots.Add(this.transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            EngineHost.Awaken(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            EngineHost.components.Add(component);
            EngineHost.Awaken(transform);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.RepeatingCall { owner = this, methodName = methodName, dueTime = Time.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(call => call.owner == this && call.methodName == methodName);
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        readonly List<Transform> _children = new List<Transform>();

        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        List<Transform> Siblings
        {
            get { return _parent == null ? EngineHost.roots : _parent._children; }
        }

        public int GetSiblingIndex()
        {
            return Siblings.IndexOf(this);
        }

        /// <summary>
        /// Moves this transform to the end of the new parent's children (null makes it a scene root).
        /// </summary>
        public void SetParent(Transform parent)
        {
            Siblings.Remove(this);
            _parent = parent;
            Siblings.Add(this);
            EngineHost.Awaken(this);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings;
            siblings.Remove(this);
            siblings.Insert(System.Math.Max(0, System.Math.Min(index, siblings.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        /// <summary>
        /// "a/b" is searched below this transform, "/a/b" from the scene roots; null when missing.
        /// Inactive objects are found too.
        /// </summary>
        public Transform Find(string path)
        {
            List<Transform> level = path.StartsWith("/") ? EngineHost.roots : _children;
            Transform found = null;
            foreach (string part in path.TrimStart('/').Split('/'))
            {
                found = level.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null)
                    return null;
                level = found._children;
            }
            return found;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }
}
