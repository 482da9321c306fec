// Stands in for the Unity engine: UnityEngine.UI controls (Selectable, Button, Toggle, Slider,
// InputField, ColorBlock, LayoutElement). A tap is onClick.Invoke(); setting InputField.text raises onValueChanged as Unity's does.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public struct ColorBlock { }

    public class Selectable : UIBehaviour
    {
        Image targetImage;
        public bool interactable { get; set; } = true;
        public Image image { get { return targetImage != null ? targetImage : targetImage = GetComponent<Image>(); } }
        public virtual void Select() { EventSystem.current.currentSelectedGameObject = gameObject; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string current = "";
        bool focused;
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public string text { get { return current; } set { value = value ?? ""; if (current == value) return; current = value; onValueChanged.Invoke(value); } }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public bool isFocused { get { return focused; } }
        public override void Select() { base.Select(); focused = true; }
        public void ActivateInputField() { Select(); }
        public void MoveTextEnd(bool shift) { }
        // A key press types its character at the end of the text (the caret sits there).
        public bool ProcessEvent(Event e)
        {
            if (e.type != EventType.KeyDown || e.character == '\0') return false;
            text = current + e.character;
            return true;
        }
    }

    public class LayoutElement : UIBehaviour { }
}
