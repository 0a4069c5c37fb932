// Stand-ins for Unity's UI text and image (UnityEngine.UI) and for the scene-management namespace
// that some scripts import: values only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by level scripts that call nothing in it.</summary>
    public static class SceneManager { }
}
