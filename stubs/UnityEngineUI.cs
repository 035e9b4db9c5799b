// Stand-in for the Unity engine's UI and scene manager.
namespace UnityEngine.UI
{
    public class Slider
    {
        public float value;
    }

    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
    }
}
