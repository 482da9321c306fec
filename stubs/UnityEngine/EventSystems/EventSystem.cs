// Stands in for the Unity engine: UnityEngine.EventSystems (UIBehaviour, EventSystem, pointer events).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnBeforeTransformParentChanged() { }
        protected virtual void OnTransformParentChanged() { }
    }

    // The scene's event system; one is made on first use when the scene has none.
    public class EventSystem : UIBehaviour
    {
        static EventSystem last;
        public static EventSystem current
        {
            get { return last != null ? last : last = new GameObject("EventSystem").AddComponent<EventSystem>(); }
        }
        public GameObject currentSelectedGameObject { get; internal set; }
        protected override void Awake() { last = this; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class PointerEventData { public PointerEventData(EventSystem eventSystem) { } }
}
