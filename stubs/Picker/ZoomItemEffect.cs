// Stand-in for the Picker UI asset (namespace Picker): the effect that hides the part of an
// item's graphic under the zoom area, where its SyncGraphic copy shows instead. Headless nothing
// is drawn; it keeps the pair it joins.
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Picker
{
    public class ZoomItemEffect : UIBehaviour
    {
        private Graphic graphic;
        private SyncGraphic zoomGraphic;

        public void Setup(Graphic graphic, SyncGraphic zoomGraphic)
        {
            this.graphic = graphic;
            this.zoomGraphic = zoomGraphic;
        }
    }
}
