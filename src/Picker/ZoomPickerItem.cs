/*
 * Mirrors each UI graphic under a picker item's zoomItem into a separate zoom layer. When the item
 * sits under a ZoomPickerLayoutGroup whose zoomItemParent is set, every graphic, inactive ones
 * included, gets a ZoomItemEffect and a new SyncGraphic object parented to that layer. The created
 * pairs are tracked, destroyed just before the item changes parent, and rebuilt after the move.
 * Setup runs only in play mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
namespace Picker
{
    [DisallowMultipleComponent]
    [AddComponentMenu("UI/Picker/ZoomPickerItem", 1011)]
    public class ZoomPickerItem : PickerItem
    {
        List<ZoomGraphic> zoomGraphicList = new List<ZoomGraphic>();
        public Transform zoomItem;

        protected override void Awake()
        {
            base.Awake();
            // Skipped in edit mode so that no helper objects are created while the scene is being
            // edited.
            if (Application.isPlaying) Setup();
        }

        protected override void OnBeforeTransformParentChanged()
        {
            base.OnBeforeTransformParentChanged();
            // Tears down the old mirrors before reparenting; without this, each move would leave
            // orphaned copies behind in the old zoom layer.
            for (int i = 0; i < zoomGraphicList.Count; i++)
            {
                ZoomGraphic zoomGraphic = zoomGraphicList[i];
                zoomGraphic.Destroy();
            }
            zoomGraphicList.Clear();
        }

        protected override void OnTransformParentChanged()
        {
            base.OnTransformParentChanged();
            if (Application.isPlaying) Setup();
        }

        protected void Setup()
        {
            var t = transform.parent;
            if (t == null) return;

            var layoutGroup = t.GetComponent<ZoomPickerLayoutGroup>();
            if (layoutGroup == null) return;

            Transform zoomItemParent = layoutGroup.zoomItemParent;

            if (zoomItemParent == null)
                return;

            if (zoomItem != null)
            {
                var graphics = zoomItem.GetComponentsInChildren<Graphic>(true);
                foreach (var graphic in graphics)
                    SetupZoomGraphic(graphic, zoomItemParent);
            }
        }

        void SetupZoomGraphic(Graphic graphic, Transform zoomItemParent)
        {
            var zoomItemEffect = graphic.GetComponent<ZoomItemEffect>();
            // An existing effect is reused rather than added again, so repeated setups never stack
            // effects on one graphic.
            if (zoomItemEffect == null)
                zoomItemEffect = graphic.gameObject.AddComponent<ZoomItemEffect>();

            var zoomItemGO = new GameObject(graphic.name + "(ZoomItemGraphic)");
            zoomItemGO.transform.SetParent(zoomItemParent);

            var zoomIGraphic = zoomItemGO.AddComponent<SyncGraphic>();
            zoomIGraphic.Setup(graphic);

            zoomItemEffect.Setup(graphic, zoomIGraphic);
            zoomGraphicList.Add(new ZoomGraphic() { zoomItemEffect = zoomItemEffect, graphic = zoomIGraphic });
        }

        class ZoomGraphic
        {
            public ZoomItemEffect zoomItemEffect;
            public SyncGraphic graphic;

            /// <summary>
            /// True only while neither tracked object has been destroyed.
            /// </summary>
            public bool IsEnabled()
            {
                return zoomItemEffect != null && graphic != null;
            }
            public void Destroy()
            {
                Util.DestroyObject(zoomItemEffect);
                Util.DestroyObject(graphic.gameObject);
            }
        }
    }
}
