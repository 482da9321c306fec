/*
 * Popup that plays the popup sound when shown and then hides itself from LateUpdate once the
 * three-card gameplay page is up.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FortuneWheel : TargetBaseViewer<FortuneWheel>
{

    private GamePlayThreeCard gpcard;

    protected override void Show(FortuneWheel page)
    {
        base.Show(this);

        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "popup");
        gpcard = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
    }

    /// <summary>
    /// gpcard is only cached in Show, so before the first Show this check does nothing. After that,
    /// the wheel hides on the first frame in which both its own hidedobject and the three-card
    /// page's hidedobject are active.
    /// </summary>
    private void LateUpdate()
    {
        if (hidedobject.activeSelf)
        {
            if (gpcard != null && gpcard.hidedobject != null)
            {
                if (gpcard.hidedobject.activeSelf)
                {
                    Hide();
                }
            }
        }
    }

}
