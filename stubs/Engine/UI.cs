// Stand-in for UnityEngine.UI: components that hold their state (no drawing, no input).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class UIBehaviour : Behaviour { }

    public class Graphic : UIBehaviour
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
        public float fillAmount = 1;

        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition = 1;

        public void StopMovement() { }
    }
}
