// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes by build index, built by
// the host's registered builders; LoadSceneAsync reports progress and holds activation at 0.9
// until allowSceneActivation is set.
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly int handle;
        readonly string sceneName;
        internal Scene(int handle, string name) { this.handle = handle; sceneName = name; }
        public string name { get { return sceneName; } }
        public int buildIndex { get { return handle < 0 ? -1 : handle; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return EngineHost.ActiveScene(); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { EngineHost.QueueLoad(sceneBuildIndex, true); }
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(EngineHost.SceneIndex(sceneName), mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return EngineHost.QueueLoad(sceneBuildIndex, false); }
    }
}
