// Stands in for TMPro (TextMesh Pro): TMP_Text and TextMeshProUGUI keep their text.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
        public void SetText(string sourceText) { text = sourceText; }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
