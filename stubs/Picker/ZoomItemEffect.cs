// Stand-in for the Picker UI asset (namespace Picker): the effect that hides the part of an
// item's graphic under the zoom area, where its SyncGraphic copy shows instead. Headless nothing
// is drawn, so Setup has nothing to keep.
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Picker
{
    public class ZoomItemEffect : UIBehaviour
    {
        public void Setup(Graphic graphic, SyncGraphic zoomGraphic)
        {
        }
    }
}
