/*
 * Popup page with two buttons wired in Start. Close plays the button sound and hides the page,
 * while invite only plays the sound and leaves the page open.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class ForceSideShowPage : TargetBaseViewer<ForceSideShowPage>
{
    [SerializeField]
    private Button closebtn,inviteBtn;


    void Start()
    {
        closebtn.onClick.AddListener(() => CloseOperation());
        inviteBtn.onClick.AddListener(() => InviteOperation());
    }

    private void CloseOperation()
    {
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");

        Hide();
    }


    private void InviteOperation()
    {
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }

}
