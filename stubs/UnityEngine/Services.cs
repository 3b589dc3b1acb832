// Stand-in for Unity's engine services (UnityEngine): PlayerPrefs kept in memory, Time, Physics
// with boxes, Input with no key down, Application, audio and quality settings, Debug
// and Gizmos, as much as the game's scripts call. Debug prints to standard output.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        /// <summary>
        /// The distance is internal here, so game code cannot read it, while Unity's
        /// RaycastHit.distance is public.
        /// </summary>
        internal float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // Casts against the enabled BoxColliders of active objects as axis-aligned boxes; a box the
        // ray starts in is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (var box in Host.Active().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled))
            {
                Vector3 c = box.transform.position + box.center;
                float near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z },
                    lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 },
                    hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                bool inside = o[0] > lo[0] && o[0] < hi[0] && o[1] > lo[1] && o[1] < hi[1] && o[2] > lo[2] && o[2] < hi[2];
                if (near <= far && !inside && near < hitInfo.distance)
                    hitInfo = new RaycastHit { transform = box.transform, distance = near };
            }
            return hitInfo.transform != null;
        }
    }

    public enum KeyCode { E, S }

    public static class Input
    {
        // The host has no keyboard: no key is ever down.
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// The URL is only logged, whereas Unity opens it in the browser or in the app that handles
        /// it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
    }

    // Gizmos are drawn only in the editor's scene view, which is not here.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }
}
