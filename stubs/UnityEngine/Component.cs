// Stands in for the Unity engine: UnityEngine.Component and UnityEngine.Behaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && !destroyed && owner.activeInHierarchy)
                    mb.Send(value ? mb.messages.OnEnable : mb.messages.OnDisable);
            }
        }
        /// <summary>
        /// Internal here, though Unity exposes isActiveAndEnabled publicly.
        /// </summary>
        internal bool isActiveAndEnabled { get { return isEnabled && !destroyed && owner.activeInHierarchy; } }
    }
}
