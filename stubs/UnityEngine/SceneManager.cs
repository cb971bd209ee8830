// Stand-in for the Unity engine, not the engine: scene loading. Scenes are not in the project, so
// the host registers how to build each one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string name, Action build)>();
        static int next = -1;

        public static void Add(int index, string name, Action build)
        {
            scenes[index] = (name, build);
        }

        /// <summary>
        /// The load happens at the end of the frame, as in Unity.
        /// </summary>
        public static void LoadScene(int index)
        {
            next = index;
        }

        public static void LoadScene(string name)
        {
            next = scenes.First(scene => scene.Value.name == name).Key;
        }

        internal static void Finish()
        {
            if (next < 0)
            {
                return;
            }
            foreach (GameObject obj in GameObject.all.Where(obj => obj.transform.parent == null).ToList())
            {
                Object.Destroy(obj);
            }
            Application.loadedLevelName = scenes[next].name;
            Action build = scenes[next].build;
            next = -1;
            build();
        }
    }
}
