// Stand-in for Unity's engine core (UnityEngine): objects, components and the MonoBehaviour
// lifecycle as the engine runs them, driven by the host in Host.cs. Nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // Unity's null check: a destroyed object tests false and equals null.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : IsNull(this) && other == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, because a component fails the cast. Unity's
            // Instantiate instead clones the component's GameObject and returns the copy's
            // component.
            return (T)(Object)Host.Clone((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Host.Clone((GameObject)(Object)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        /// <summary>
        /// Only a GameObject is accepted, and a component fails the cast. Unity also takes a
        /// component and keeps its GameObject's hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).transform.root.gameObject.persistent = true; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, persistent;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        // Every object here carries a RectTransform, so UI and scene objects are one kind.
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.Activate(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Host.Wake(mb);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Calls the named method, private ones too, on every MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= mb.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only whole names are matched here, while Unity's GameObject.Find also takes a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            gameObject.SendMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    mb.Call(value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }

        // Runs the routine to its first yield at once, as Unity does; the host resumes it.
        public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, body = routine }); }

        public static void print(object message) { Debug.Log(message); }

        internal bool Call(string methodName, object value)
        {
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (m == null) continue;
                try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (System.Reflection.TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return true;
            }
            return false;
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        // A world position is the parent's position plus the local one; rotation and scale stay local.
        public Vector3 position
        {
            get { return _parent ? _parent.position + localPosition : localPosition; }
            set { localPosition = _parent ? value - _parent.position : value; }
        }

        // Setting the parent keeps the world position, as Unity's does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent) _parent.children.Remove(this);
                _parent = value;
                if (value) value.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return _parent ? _parent.root : this; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        /// <summary>
        /// Only direct children with an exact name are found. Unity's Transform.Find also follows
        /// paths such as a/b through the hierarchy.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Animator : Behaviour { }

    public class Sprite : Object { }

    public class HideInInspector : System.Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
