// Stand-in for the Unity engine: scene loading, where a scene is only its name (no scene files).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();

        public static int sceneCount => loaded.Count;

        public static Scene GetSceneAt(int index)
        {
            return new Scene { name = loaded[index] };
        }

        // Single unloads the other scenes and destroys every object that DontDestroyOnLoad did not mark
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                loaded.Clear();
                foreach (GameObject o in Engine.objects)
                {
                    if (!o.kept)
                    {
                        Object.Destroy(o);
                    }
                }
            }
            // The scene list changes at once, while Unity completes the load next frame.
            loaded.Add(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    // GameManager.cs says `using UnityEngine.UI;` and uses nothing from it
    internal class Unused
    {
    }
}
