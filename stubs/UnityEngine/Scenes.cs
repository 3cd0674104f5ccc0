// A stand-in for part of the Unity engine, not the engine: UI Text, and SceneManager over the scenes
// that the host registers. A load is carried out at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            string sceneName = pending;
            pending = null;
            if (sceneName != null)
                Load(sceneName);
        }

        internal static void Load(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
                return;
            }
            PlayerLoop.Clear();
            Debug.Print("scene " + sceneName);
            PlayerLoop.Build(build);
        }
    }
}
