// Stands in for the Unity engine: UnityEngine.UI graphics (Graphic, Image, Text). They keep what
// the scripts set; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : MaskableGraphic
    {
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
        public int fontSize { get; set; } = 14;
    }
}
