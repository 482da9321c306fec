// Stand-in for the Picker UI asset (namespace Picker): an item of a picker list. A tap on it
// raises onClick (headless, the host taps with onClick.Invoke()).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Picker
{
    public class PickerItem : UIBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
