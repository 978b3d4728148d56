// Stand-in for Unity's UI (UnityEngine.UI): plain holders for Text, Image, Slider, Button,
// Dropdown and InputField. The Video, UIElements and TMPro namespaces exist only because files
// import them.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f;
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.Video { internal static class Namespace { } }
namespace UnityEngine.UIElements { internal static class Namespace { } }
namespace TMPro { internal static class Namespace { } }
