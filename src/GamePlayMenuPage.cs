/*
 * In-game menu popup with buttons to open settings or the store, close the menu, leave the table
 * or switch tables. The settings, close and store buttons play the button sound first. Each time
 * it is shown it disables switchtablebtn, clears TeenPattiServer.instance.isgamesearch and calls
 * FindRoomNew. The exit button only sends the leave callback. The lobby return and the immediate
 * table switch are public methods, ExitToLobbyOperation and ImmediateSwitchOp.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class GamePlayMenuPage : TargetBaseViewer<GamePlayMenuPage>
{
    [SerializeField]
    private Button settingbtn, closebtn, storebtn,exittolobybtn;
    public Button switchtablebtn;



    void Start()
    {
        settingbtn.onClick.AddListener(() => SettingOperation());
        closebtn.onClick.AddListener(() => CloseOperation());
        storebtn.onClick.AddListener(() => StoreOperation());
        exittolobybtn.onClick.AddListener(() => ExitLobbyOperation());
        switchtablebtn.onClick.AddListener(() => SwitchTableOperation());
    }

    protected override void Show(GamePlayMenuPage menupage)
    {
        base.Show(this);
        // Disabled on every show, and nothing in this class sets it back to interactable.
        switchtablebtn.interactable = false;
        TeenPattiServer.instance.isgamesearch = false;
        TeenPattiServer.instance.FindRoomNew();
    }

    private void SettingOperation()
    {
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");

        // The settings page is displayed before this menu hides, so one popup replaces the other.
        Singleton<Displayer>.Instance.Display(typeof(SettingPage));

        Hide();
    }

    private void CloseOperation()
    {
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        TeenPattiServer.instance.isgamesearch = false;
        Hide();
    }

    private void StoreOperation()
    {
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");

        Singleton<Displayer>.Instance.Display(typeof(InAppPage));

        Hide();
    }

    /// <summary>
    /// Unlike the other handlers, this plays no sound and does not hide the menu. It only sends the
    /// leave callback and clears the search flag.
    /// </summary>
    private void ExitLobbyOperation()
    {
        TeenPattiServer.instance.SendLeaveCallback();
        TeenPattiServer.instance.isgamesearch = false;
    }

    public void ExitToLobbyOperation()
    {
        TeenPattiServer.instance.isFirstTimedeviceid = false;
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");

        Singleton<Displayer>.Instance.Display(typeof(MenuPage));
        // Both gameplay pages are hidden, whichever of them is open.
        Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
        Singleton<Displayer>.Instance.Hide(typeof(GamePlaySixCard));

        TeenPattiServer.instance.isgamesearch = false;
        Hide();
    }

    public void SwitchTableOperation()
    {
        // The menu is hidden before SwitchTableImmediate runs.
        Hide();
        TeenPattiServer.instance.SwitchTableImmediate();
    }

    public void ImmediateSwitchOp()
    {
        TeenPattiServer.instance.isgamesearch = false;
        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        // The null check guards the three sends; the switch-leave calls below run without a connection too.
        if (TeenPattiServer.instance.pioconnection != null)
        {
            TeenPattiServer.instance.pioconnection.Send("Leave", new object[] { 1 });
            TeenPattiServer.instance.pioconnection.Send("Leave", new object[] { 1 });
            TeenPattiServer.instance.pioconnection.Send("Leave", new object[] { 1 });
        }
        // Called with an empty completion callback, followed directly by TakeSwitchLeave.
        TeenPattiServer.instance.SendSwitchLeave(()=>{});
        TeenPattiServer.instance.TakeSwitchLeave();
    }

}
