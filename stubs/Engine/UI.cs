// Stand-in for UnityEngine.UI: components that hold their state (no drawing, no input).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class UIBehaviour : Component { }

    public class Text : UIBehaviour
    {
        public string text = "";
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;

        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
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
