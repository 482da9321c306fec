/*
 * Popup with a close button and a video-ad button: the ad button only sends a request through
 * TeenPattiServer, TakeVideAds plays the button sound and shows the ad, and PassMessageWithTitle
 * fills both text fields.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class VideoAdPopup : TargetBaseViewer<VideoAdPopup>
{
    #region Public Variables

    public TextMeshProUGUI chipstext;
    public TextMeshProUGUI dialoguetext;
    public Button closebtn;
    public Button videoad;

    #endregion Public Variables

    #region Protected Methods

    /// <summary>
    /// Plays the popup sound each time, after the base show.
    /// </summary>
    protected override void Show(VideoAdPopup pop)
    {
        base.Show(this);
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "popup");
    }

    void Start()
    {
        closebtn.onClick.AddListener(CloseOperation);
        videoad.onClick.AddListener(VideoAdsOpreation);
    }

    #endregion Protected Methods

    #region Public Methods

    public void PassMessage(string passmsg)
    {
    }

    void VideoAdsOpreation()
    {
        TeenPattiServer.instance.SendVideoAdCon();
    }

    /// <summary>
    /// Kept apart from the button handler, which only contacts the server; this method shows the ad
    /// itself.
    /// </summary>
    public void TakeVideAds()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        MenuPage menu = Displayer.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
        GTPVideoAds.instance.ShowAdd();
    }


    /// <summary>
    /// Title goes to dialoguetext and the message to chipstext.
    /// </summary>
    public void PassMessageWithTitle(string title, string passmsg)
    {
        chipstext.SetText(passmsg);
        dialoguetext.SetText(title);
    }

    private void CloseOperation()
    {
        Hide();
    }

    #endregion Public Methods
}
