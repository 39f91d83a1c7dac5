// Stand-in for Unity's scene manager: the active scene's name and the list of its objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static string active = "";

        /// <summary>Makes it the active scene and drops the old scene's objects; the host builds the new one.</summary>
        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            active = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
