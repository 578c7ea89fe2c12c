// Stand-in for the Unity engine's UI, scene and event namespaces (not Unity's code): the members
// that the game's scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex => Host.scene;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }
}

namespace UnityEngine.EventSystems { }
