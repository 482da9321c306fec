// Stand-in for the Picker UI asset (namespace Picker): the layout group that scrolls picker
// items. Headless nothing is laid out; the game uses none of its members.
using UnityEngine.EventSystems;

namespace Picker
{
    public class PickerLayoutGroup : UIBehaviour
    {
    }
}
