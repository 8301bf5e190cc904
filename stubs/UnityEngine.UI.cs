// Stand-in for the Unity engine's UI and pointer input (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events): not the engine, a plain replacement written from what the scripts and the
// start call. A pointer reaches the first handler on the object or above it, only while it is
// active, no CanvasGroup on the way blocks raycasts and the EventSystem is there and enabled.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        // Each call keeps its target, as the scene's persistent calls do, so a copy calls the copies.
        readonly List<KeyValuePair<Object, Action<Object>>> calls = new List<KeyValuePair<Object, Action<Object>>>();

        public void AddListener<T>(T target, Action<T> call) where T : Object
        {
            calls.Add(new KeyValuePair<Object, Action<Object>>(target, o => call((T)o)));
        }

        public void Invoke()
        {
            calls.ToList().ForEach(c => c.Value(c.Key));
        }

        internal UnityEvent Copy(Func<Object, Object> map)
        {
            var copy = new UnityEvent();
            copy.calls.AddRange(calls.Select(c => new KeyValuePair<Object, Action<Object>>(map(c.Key), c.Value)));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            onClick.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left
        }

        public InputButton button = InputButton.Left;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake()
        {
            current = this;
        }

        // Sends a press (down), a release (up), or both and a click; returns why nothing took it, or null.
        internal static string Pointer(GameObject target, bool down, bool up)
        {
            if (current == null || !current.enabled || !current.gameObject.activeInHierarchy)
            {
                return "input is blocked";
            }
            if (!target.activeInHierarchy)
            {
                return "it is not shown";
            }
            for (var t = target.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts)
                {
                    return "it does not take clicks now";
                }
            }
            var data = new PointerEventData(current);
            bool taken = (down && Deliver<IPointerDownHandler>(target, h => h.OnPointerDown(data)))
                | (up && Deliver<IPointerUpHandler>(target, h => h.OnPointerUp(data)))
                | (down && up && Deliver<IPointerClickHandler>(target, h => h.OnPointerClick(data)));
            return taken ? null : "nothing there takes a click";
        }

        static bool Deliver<T>(GameObject target, Action<T> call) where T : class
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                var handler = t.gameObject.components.OfType<T>().FirstOrDefault(c => !(c is Behaviour b) || b.enabled);
                if (handler != null)
                {
                    if (t.gameObject.activeInHierarchy)
                    {
                        Engine.Run(() => call(handler));
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
