// Stand-in, not Unity: scenes are built by code that the host registers for each build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int pending = -1;

        // Host side: the code that builds the scene of a build index.
        public static void AddScene(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        // At the end of the frame, every live object is destroyed and the scene is built.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }
    }
}
