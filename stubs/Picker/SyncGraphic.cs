// Stand-in for the Picker UI asset (namespace Picker): a graphic that draws a copy of another
// graphic (the zoomed copy of a picker item). Headless it keeps the source's colour each frame.
using UnityEngine.UI;

namespace Picker
{
    public class SyncGraphic : Graphic
    {
        private Graphic source;

        public void Setup(Graphic source)
        {
            this.source = source;
            LateUpdate();
        }

        private void LateUpdate()
        {
            if (source != null)
            {
                color = source.color;
            }
        }
    }
}
