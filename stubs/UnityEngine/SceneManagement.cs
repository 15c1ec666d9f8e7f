// Stand-in for the Unity engine (UnityEngine.SceneManagement): the one scene that holds the live objects.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return "Main"; } }
        /// <summary>The live root objects (objects without a parent), in the order they were made.</summary>
        public GameObject[] GetRootGameObjects()
        {
            return Engine.sceneObjects.Where(g => !g.m_destroyed && g.transform.m_parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
