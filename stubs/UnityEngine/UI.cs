// Stand-in for Unity's UI components (UnityEngine.UI: Text, Image, Button): they hold what they
// show; the player's `show` command prints the active texts.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public sealed class Text : Graphic
    {
        public string text = "";
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public sealed class Button : Behaviour { }
}
