// Stand-in for Unity's UnityEngine.SceneManagement (Unity is the host and is not on these
// machines). There are no scene files: a load empties the scene and runs the builder that the host
// registered under that name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Host: the scene builders by scene name. A name with none loads an empty scene.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Asked for inside a frame, the load happens at the frame's end. The new scene wakes once its
        /// builder returns and starts before its first frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            active = new Scene { name = pending };
            pending = null;
            Engine.Clear();
            Engine.building = true;
            if (builders.TryGetValue(active.name, out Action build))
            {
                build();
            }
            Engine.building = false;
            foreach (GameObject gameObject in Engine.Objects.ToArray())
            {
                Engine.Wake(gameObject);
            }
            Engine.StartAll();
        }
    }
}
