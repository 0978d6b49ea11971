// Stand-in for Unity's UI package (UnityEngine.UI): only the members the project calls; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
    }

    public class ScrollRect : Behaviour
    {
    }
}
