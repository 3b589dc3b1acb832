// Stand-in for the Unity engine's player loop and scene files: the host (the example or a test)
// builds a scene's objects in code, runs frames over a span of time, enters triggers and
// gives focus. Awake, OnEnable/OnDisable, Start, Update, Invoke and coroutines run
// in the order Unity runs them; a scene load destroys the old scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Every frame advances time by this fixed step times Time.timeScale, unlike Unity, where frame
    /// times vary.
    /// </summary>
    public const float step = 0.02f;

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public double until;
    }

    class Invocation
    {
        public MonoBehaviour target;
        public string method;
        public double due;
        public float repeat;
    }

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static string scene = "";
    static readonly List<Invocation> invocations = new List<Invocation>();
    static readonly List<Routine> routines = new List<Routine>();
    static readonly List<AsyncOperation> requests = new List<AsyncOperation>();
    static int building, frame;

    /// <summary>Makes the named scene the active one and builds its objects; they wake, in the
    /// order they were made, once the build is done, as a loaded scene's objects do.</summary>
    public static void Load(string sceneName, Action build)
    {
        Change(sceneName);
        building++;
        try { build(); }
        finally { building--; }
        foreach (var go in objects.ToList())
            if (go.inScene && go.activeInHierarchy)
                foreach (var mb in go.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
                    Wake(mb);
    }

    /// <summary>A scene object with the component T. Its unset GameObject and component fields get
    /// new objects named after the fields, as a scene file would fill them.</summary>
    public static T Add<T>(string name = null) where T : Component
    {
        T component = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(component) != null || (f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType)))
                continue;
            var made = new GameObject(f.Name);
            f.SetValue(component, f.FieldType == typeof(GameObject) ? made
                : typeof(Transform).IsAssignableFrom(f.FieldType) ? made.transform : made.AddComponent(f.FieldType));
        }
        return component;
    }

    /// <summary>An object outside the scene; its copies are in the scene.</summary>
    public static GameObject Prefab(string name)
    {
        var go = new GameObject(name);
        go.prefab = true;
        return go;
    }

    public static void Run(float seconds)
    {
        for (int n = (int)Math.Ceiling(seconds / step - 1e-4); n > 0; n--)
            Frame();
    }

    /// <summary>
    /// Trigger entries happen only when the host calls this, since no overlap is ever detected.
    /// Only the trigger's object gets OnTriggerEnter, while Unity also messages the other
    /// collider's object.
    /// </summary>
    public static void Enter(GameObject trigger, GameObject other)
    {
        if (trigger.activeInHierarchy)
            trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
    }

    public static void Focus(bool hasFocus)
    {
        foreach (var mb in Behaviours())
            mb.Call("OnApplicationFocus", hasFocus);
    }

    /// <summary>A fresh start: no objects, saved state or pending calls, stand-ins as at launch.</summary>
    public static void Reset()
    {
        foreach (var go in objects.ToList())
            Destroy(go);
        invocations.Clear();
        routines.Clear();
        requests.Clear();
        PlayerPrefs.values.Clear();
        scene = "";
        Time.now = 0;
        Time.timeScale = 1;
        Physics.gravity = new Vector3(0, -9.81f, 0);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AudioListener.volume = 1;
        QualitySettings.SetQualityLevel(0);
        Social.scores.Clear();
        Social.achievements.Clear();
        Store.paid = false;
        AdNetwork.watchedToEnd = true;
    }

    static void Frame()
    {
        frame++;
        var load = requests.FirstOrDefault(r => r.allowSceneActivation);
        if (load != null)
        {
            Change(load.scene);
            load.isDone = true;
        }
        Time.deltaTime = step * Time.timeScale;
        Time.now += Time.deltaTime;
        foreach (var mb in Behaviours())
            if (!mb.started && Live(mb))
            {
                mb.started = true;
                mb.Call("Start", null);
            }
        foreach (var mb in Behaviours())
            if (mb.started && Live(mb))
                mb.Call("Update", null);
        foreach (var i in invocations.Where(i => i.due <= Time.now + 1e-6).ToList())
        {
            if (i.repeat < 0 || !i.target) invocations.Remove(i);
            else i.due += i.repeat;
            if (i.target) i.target.Call(i.method, null);
        }
        foreach (var r in routines.Where(r => r.frame < frame && r.until <= Time.now + 1e-6).ToList())
        {
            routines.Remove(r);
            Resume(r);
        }
    }

    static bool Live(MonoBehaviour mb) { return mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

    static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

    internal static List<GameObject> Active() { return objects.Where(g => g.inScene && g.activeInHierarchy).ToList(); }

    static void Change(string sceneName)
    {
        foreach (var go in objects.Where(g => g.inScene && !g.transform.root.gameObject.persistent).ToList())
            Destroy(go);
        requests.Clear();
        scene = sceneName;
    }

    internal static void Request(AsyncOperation operation) { requests.Add(operation); }

    internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
    {
        invocations.Add(new Invocation { target = target, method = method, due = Time.now + time, repeat = repeat });
    }

    internal static void Resume(Routine r)
    {
        if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext())
            return;
        r.frame = frame;
        // Any yielded value other than WaitForSeconds resumes on the next frame here, including an
        // AsyncOperation. Unity instead waits until that operation is done.
        r.until = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        routines.Add(r);
    }

    internal static void Wake(MonoBehaviour mb)
    {
        if (building > 0 || !mb.gameObject.inScene)
            return;
        if (!mb.awoken)
        {
            mb.awoken = true;
            mb.Call("Awake", null);
        }
        if (mb && mb.enabled)
            mb.Call("OnEnable", null);
    }

    internal static void Activate(GameObject go, bool on)
    {
        if (building > 0 || !go.inScene)
            return;
        foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
        {
            if (on) Wake(mb);
            else if (mb.awoken && mb.enabled) mb.Call("OnDisable", null);
        }
        foreach (var child in go.transform.children.ToList())
            if (child.gameObject.activeSelf)
                Activate(child.gameObject, on);
    }

    /// <summary>
    /// Destruction takes effect at once and calls neither OnDisable nor OnDestroy. Unity defers
    /// destruction to the end of the frame and calls both.
    /// </summary>
    internal static void Destroy(UnityEngine.Object obj)
    {
        if (obj is Component c)
        {
            c.gameObject.components.Remove(c);
            c.destroyed = true;
            return;
        }
        var go = (GameObject)obj;
        foreach (var child in go.transform.children.ToList())
            Destroy(child.gameObject);
        foreach (var component in go.components)
            component.destroyed = true;
        go.destroyed = true;
        objects.Remove(go);
        if (go.transform.parent)
            go.transform.parent.children.Remove(go.transform);
    }

    // Copies the object with its children and components; references inside the copied tree point
    // at the copies, as Unity's Instantiate does.
    internal static GameObject Clone(GameObject original)
    {
        var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
        GameObject copy = CloneTree(original, null, map);
        copy.name = original.name + "(Clone)";
        foreach (var c in map.Values.OfType<MonoBehaviour>())
            for (var type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is UnityEngine.Object o && map.TryGetValue(o, out var mapped))
                        f.SetValue(c, mapped);
        if (copy.activeInHierarchy)
            Activate(copy, true);
        return copy;
    }

    static GameObject CloneTree(GameObject original, Transform parent, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.parent = parent;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localScale = original.transform.localScale;
        copy.transform.rotation = original.transform.rotation;
        if (!original.activeSelf) copy.SetActive(false);
        map[original] = copy;
        map[original.transform] = copy.transform;
        foreach (var c in original.components.Where(c => !(c is Transform)))
        {
            var made = (Component)c.Copy();
            made.gameObject = copy;
            if (made is MonoBehaviour mb) mb.awoken = mb.started = false;
            copy.components.Add(made);
            map[c] = made;
        }
        foreach (var child in original.transform.children)
            CloneTree(child.gameObject, copy.transform, map);
        return copy;
    }
}
