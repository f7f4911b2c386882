// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): components that keep
// their state; nothing is drawn. A scene wires a Button's click with onClick.AddListener.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }

    [RequireComponent(typeof(RectTransform))]
    public class Image : MonoBehaviour
    {
    }
}
