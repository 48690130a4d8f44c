// Stand-in for the Unity engine, which can't be had here: scenes and the UI button.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;

        // host side: registers a scene in build order
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));

        /// <summary>
        /// This loads at once, while Unity's LoadScene finishes in the next frame.
        /// </summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in GameObject.all) Object.Destroy(g);
            GameObject.all.Clear();
            active = new Scene { name = scenes[index].name };
            scenes[index].build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }
}
