// Stand-in for Unity's UI and events: Button (onClick), Image, Text, RawImage, AspectRatioFitter,
// UnityEvent and UnityAction. Nothing is drawn; the host reads their fields.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text;
    }

    public class RawImage : Component
    {
        public Texture texture;
        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
    }

    public class AspectRatioFitter : Component
    {
        public float aspectRatio = 1f;
    }
}
