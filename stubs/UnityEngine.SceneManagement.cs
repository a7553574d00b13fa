// Stand-in for Unity's SceneManager: a scene is the root object of that name.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The root named sceneName becomes active and every other root inactive.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null))
            {
                root.SetActive(root.name == sceneName);
            }
        }
    }
}
