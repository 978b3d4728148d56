// Stand-in for the Unity engine's SceneManager and NavMeshAgent. A scene load happens at the end of
// the frame (StandIn.Host): it destroys every root object not kept by DontDestroyOnLoad and makes
// the scene active. The scenes' contents are the host's part.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => Host.sceneToLoad == null;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static List<string> buildList = new List<string>();
        static Scene active;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = buildList[sceneBuildIndex];
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation(); }

        internal static void Activate(string name) => active = new Scene { name = name, buildIndex = buildList.IndexOf(name) };
        internal static void Reset() { buildList = new List<string>(); active = default; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its transform straight toward its destination at its speed each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool hasPath;
        public Vector3 destination { get => hasPath ? target : transform.position; set { target = value; hasPath = true; } }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public Vector3 velocity { get; private set; }

        internal void Step()
        {
            Vector3 from = transform.position;
            if (hasPath) transform.position = Vector3.MoveTowards(from, target, speed * Time.deltaTime);
            velocity = Time.deltaTime > 0f ? (transform.position - from) / Time.deltaTime : Vector3.zero;
        }
    }
}
