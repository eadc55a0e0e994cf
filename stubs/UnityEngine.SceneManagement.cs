// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement). Scene files don't
// exist here: a loaded scene starts empty and the host builds what it holds.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        internal readonly List<GameObject> objects = new List<GameObject>();

        internal Scene(string name) => this.name = name;

        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");

        public static Scene GetActiveScene() => active;

        /// <summary>The named scene becomes the active one; the old scene's objects are gone.</summary>
        public static void LoadScene(string sceneName) => active = new Scene(sceneName);
    }
}
