// The stand-in for Unity: scene loading. No scene is written; a load destroys the old scene's objects
// and raises sceneLoaded, where the host builds the new scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static string active = "";

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            loading.Add(op);
            return op;
        }

        /// <summary>
        /// The operation is never queued, so it never finishes and removes nothing, unlike Unity,
        /// which unloads the scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => new AsyncOperation { scene = sceneName };

        internal static void Step()
        {
            foreach (AsyncOperation op in loading.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                loading.Remove(op);
                foreach (GameObject o in Engine.objects.ToArray()) if (o.transform.parent == null) o.Remove();
                op.progress = 1f;
                op.isDone = true;
                active = op.scene;
                sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            loading.Clear();
            active = "";
        }
    }
}
