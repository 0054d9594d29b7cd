// Stand-in for Unity's UI and event system: the widgets and the selection that the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Selectable : Behaviour
    {
        public Image image;
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        // The click handler that a scene wires, as the Inspector does.
        public Action onClick;
    }

    public class Slider : Selectable { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}
