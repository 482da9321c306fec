/*
 * Picker layout group that sets where the zoom item mirrors are parented.
 */
using UnityEngine;
namespace Picker
{
    [DisallowMultipleComponent]
    [AddComponentMenu("UI/Picker/ZoomPickerLayoutGroup", 1010)]
    public class ZoomPickerLayoutGroup : PickerLayoutGroup
    {
        public Transform zoomItemParent;
    }
}
