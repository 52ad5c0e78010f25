// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): plain state, no drawing, no input. Not Unity.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            Action a;
            public void AddListener(Action call) => a += call;
            public void Invoke() => a?.Invoke();
        }
    }

    public class Dropdown : MonoBehaviour
    {
        int v;
        public DropdownEvent onValueChanged = new();

        public int value
        {
            get => v;
            // Any int is kept; Unity clamps to the options' range.
            set
            {
                if (v == value)
                    return;
                v = value;
                onValueChanged.Invoke(value);
            }
        }

        public class DropdownEvent
        {
            Action<int> a;
            public void AddListener(Action<int> call) => a += call;
            public void Invoke(int v) => a?.Invoke(v);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        /// <summary>
        /// Empty here; Unity runs the triggers registered for this event.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}
