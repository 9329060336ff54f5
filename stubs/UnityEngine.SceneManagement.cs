// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a scene is built by the builder that the
// example registered under its name, at the end of the frame in which it was asked for. Statics live on.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string requested;

        /// <summary>Names the code that builds a scene, as a scene file does in Unity.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static void LoadScene(string sceneName) => requested = sceneName;

        /// <summary>Builds the scene asked for, if any; says whether it did.</summary>
        internal static bool FinishFrame()
        {
            if (requested == null)
            {
                return false;
            }
            var build = builders[requested];
            requested = null;
            Engine.Clear();
            build();
            return true;
        }
    }
}
