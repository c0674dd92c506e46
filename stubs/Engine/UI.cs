// Stand-in for Unity UI (UnityEngine.UI): Text, Image, Button and Slider as plain state.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Slider : Behaviour
    {
        // minValue stays 0: nothing sets it.
        float _value, _max = 1f;
        public float maxValue { get { return _max; } set { _max = value; this.value = _value; } }
        public float value { get { return _value; } set { _value = Mathf.Clamp(value, 0, _max); } }
    }
}
