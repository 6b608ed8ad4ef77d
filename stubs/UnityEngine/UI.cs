// Stand-in for the Unity engine, not Unity itself: the UI, event-system and event types that the
// game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public bool raycastTarget = true;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries no data in this stub, whereas Unity's PointerEventData holds the pointer's position,
    /// delta and button.
    /// </summary>
    public class PointerEventData { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only the namespace is used by the game's scripts.
    public static class SceneManager { }
}
