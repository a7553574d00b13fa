// Stand-in for UnityEngine.UI's Image and Text: they hold their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
