// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load is carried out by the
// host at the start of the next frame; an async load waits there until its activation is allowed.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Host.scene }; }
        public static void LoadScene(string sceneName) { Host.Request(new AsyncOperation(sceneName)); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation(sceneName);
            Host.Request(operation);
            return operation;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal readonly string scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        internal AsyncOperation(string scene) { this.scene = scene; }
    }
}
