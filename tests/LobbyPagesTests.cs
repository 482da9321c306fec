/*
 * Exercises the menu's secondary pages once a guest is signed in. Results are read from the pages'
 * UI fields, from the messages recorded on the newest PlayerIO connection, and from BigDB rows and
 * PlayerPrefs. Where a page waits on the game server, the test plays that side with Deliver after
 * the client's request has been recorded. The static helpers give the tests a filled table seat,
 * the latest log line with a prefix, a fixed PlayerDetail, and a named Text child of a row.
 */
using System;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

// The lobby's pages from the menu (L15–L22): leaderboard, referral and admin panel, chat, invite,
// rate us, support, settings, fortune wheel, connection care, push registration.
public class LobbyPagesTests
{
    // The table's seats (the scene's part): mine, then Ravi's.
    static GamePlayThreeCard Seats()
    {
        // The hidden object is activated and seat 1 is given the uniqueid that later deliveries
        // name as their sender. One engine frame then runs before the table is returned.
        var table = Page<GamePlayThreeCard>();
        table.hidedobject.SetActive(true);
        table.teenpattiplayers[1].playerdata = new TPPlayerData { uniqueid = "ravi" };
        EngineHost.Frame();
        return table;
    }

    /// <summary>
    /// Returns null when no log line has the prefix, so an assertion on it fails as a plain
    /// mismatch.
    /// </summary>
    static string LastLog(string start) => EngineHost.Log.LastOrDefault(l => l.StartsWith(start));

    // The game server's "PlayerDetail" for the signed-in guest: 2.5 lakh chips, referral code 1001.
    static void Detail() => Deliver("PlayerDetail", "asha", "250000", "0", "Asha", "asha", "Asha", "", "", 5, 5, "", -1, "", "", 1001d);

    /// <summary>
    /// A row missing the named child makes Find return null, so GetComponent throws instead of
    /// returning empty text.
    /// </summary>
    static string Shown(Component row, string name) => row.transform.Find(name).GetComponent<Text>().text;

    [Fact]
    public void LeaderboardListsThePlayersRichestFirst()
    {
        // Three rows are written with 250,000, 12,000,000 and 20,000 chips. They must come back
        // richest first, with 12,000,000 shown in crore as 1.2Cr (12,000,000 / 10,000,000) and the
        // smaller sums grouped with commas.
        Login("asha@gmail.com");
        Player("asha", "asha@gmail.com", 250000, 1001);
        Player("ravi", "Ravi", 12000000, 1002);
        Player("meera", "Meera", 20000, 1003);
        Host.Tap("MenuPage.LeaderboardOperation");
        var rows = Page<LeaderboardPage>().childleaders.Select(r => Shown(r, "playername") + " " + Shown(r, "scoretext"));
        Assert.Equal(new[] { "Ravi 1.2Cr", "asha 250,000", "Meera 20,000" }, rows);
        Clean();
    }

    [Fact]
    public void AdminPanelFindsAPlayerSavesTheChipsAndSetsTheVip()
    {
        Login("asha@gmail.com");
        Player("ravi", "Ravi", 12000000, 1002);
        Player("meera", "Meera", 20000, 1003);
        var menu = Page<MenuPage>();
        // Entering referral code 1002 and tapping the referral button loads that player's id, name
        // and chips into the menu's admin inputs.
        Field<InputField>(menu, "referalinput").text = "1002";
        Host.Tap("MenuPage.ReferalButtonOperation");
        Assert.Equal(new[] { "ravi", "Ravi", "12000000" }, new[] { menu.referalid, Field<InputField>(menu, "referalname"), Field<InputField>(menu, "referalchipsinput") }.Select(f => f.text));
        Field<InputField>(menu, "referalchipsinput").text = "500000";
        // Saving writes the typed chips twice on the player's row: as the chips string and as the
        // LChips double.
        Host.Tap("MenuPage.SaveOperation");
        Assert.Equal("500000", Row("UserDetails", "ravi").GetString("chips"));
        Assert.Equal(500000d, Row("UserDetails", "ravi").GetDouble("LChips"));

        var panel = Page<PanelBoard>();
        // Every VIP change is followed by CheckVip, so viptext reflects the stored state after
        // each change.
        Host.Tap("PanelBoard.MakeVipOperation");
        Host.Tap("PanelBoard.CheckVipOperation");
        Assert.Equal("Vip User", panel.viptext.text);
        Host.Tap("PanelBoard.NotMakeVipOperation");
        Host.Tap("PanelBoard.CheckVipOperation");
        Assert.Equal("No Vip User", panel.viptext.text);
        // With the referral id cleared, the test still expects MCounter on the VVIPTables row to
        // read 3 after the two MakeVip taps and one NotMakeVip tap.
        menu.referalid.text = "";
        Host.Tap("PanelBoard.MakeVipOperation");
        Assert.Equal(3, Row("VVIPTables", "ravi").GetInt("MCounter"));

        var content = Field<Transform>(panel.board, "content");
        Host.Tap("PanelBoard.LeaderboardOperation");
        // The panel lists only the two seeded rows, 12,000,000 before 20,000. A name search moves
        // the match to the top without removing the other row.
        Assert.Equal(new[] { "Ravi", "Meera" }, content.Cast<Transform>().Select(r => Shown(r, "playername")));
        panel.nameinput.text = "Meera";
        Host.Tap("PanelBoard.NameSearchOperation");
        Assert.Equal(new[] { "Meera", "Ravi" }, content.Cast<Transform>().Select(r => Shown(r, "playername")));
        panel.refinput.text = "1003";
        // A search by referral id 1003 leaves exactly one row. Clicking its pkitem copies that
        // player's id into the menu's referral field.
        Host.Tap("PanelBoard.RefIDOperation");
        var found = content.Cast<Transform>().Single().GetComponent<UerData>();
        Assert.Equal("20000", Shown(found, "Chips"));
        found.pkitem.onClick.Invoke();
        Assert.Equal("meera", menu.referalid.text);
        Clean();
    }

    [Fact]
    public void ChatGoesToTheServerAndShowsAtTheSendersSeat()
    {
        Login("asha@gmail.com");
        // Ravi and I sit at the table (joining one is L4's job).
        var table = Seats();
        // The table is assigned to rtest before any message is delivered, because the bubble
        // checked below sits on this table's seat 1.
        TeenPattiServer.instance.rtest = table;

        var chat = Page<Chattting>();
        // The second predefined button's label is sent, then the typed text. Both must appear in
        // that order as Message messages on the lobby connection.
        chat.OnClickPreDefinedChat(chat.parentOfChatButtons.transform.GetChild(1).GetComponentInChildren<Text>());
        var typed = new GameObject("Typed").AddComponent<Text>();
        typed.text = "nice hand";
        chat.SendMessageFromTextField(typed);
        var lobby = PlayerIOHost.Connections.Last();
        Assert.Equal(new[] { "msg[Message](\"Best of luck\")", "msg[Message](\"nice hand\")" }, lobby.Sent.Where(m => m.Type == "Message").Select(m => m.ToString()));

        // A Message whose sender is the seat-1 id opens that seat's chattingbox with the delivered
        // text.
        Deliver("Message", "ravi", "Well played");
        var bubble = Field<GameObject>(table.teenpattiplayers[1], "chattingbox");
        Assert.True(bubble.activeSelf);
        Assert.Equal("Well played", bubble.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text);
        Clean();
    }

    [Fact]
    public void InviteShowsTheReferralCodeRateUsOpensTheStoreSupportWritesAMail()
    {
        Login("asha@gmail.com");
        Detail();
        // The invite page shows the last PlayerDetail field from Detail (1001) as the referral
        // code, with a leading space.
        Host.Tap("MenuPage.FreeChipsOperation");
        Assert.True(Host.Shown<InvitePage>());
        Assert.Equal(" Referal Code : 1001", Page<InvitePage>().referalcodetext.text);

        Host.Tap("MenuPage.RateOperation");
        var rate = Page<RateusPage>();
        // Good changes only the third star to its tapped sprite. Submit closes the page and opens
        // the store link, and that star returns to its plain sprite.
        Host.Tap("RateusPage.GoodOperation");
        Assert.Equal(new[] { "star0", "star1", "star2tapped", "star3", "star4" }, rate.images.Select(i => i.sprite.name));
        Host.Tap("RateusPage.SubmitOperation");
        Assert.False(Host.Shown<RateusPage>());
        Assert.Equal("Application.OpenURL: market://details?id=com.example.cardgame", LastLog("Application.OpenURL"));
        Assert.Equal("star2", rate.images[2].sprite.name);

        Host.Tap("MenuPage.SettingOperation");
        Host.Tap("SettingPage.SupportOperation");
        Host.Tap("SupportPage.SupportOperation");
        // The mail link is split at the body parameter. The subject part is compared whole. The
        // body is URL-unescaped and has its prefix stripped, and must then decrypt with
        // TeenPattiUtils to the player's id.
        var mail = LastLog("Application.OpenURL").Split("&body=");
        Assert.Equal("Application.OpenURL: mailto:support@example.com?subject=Teen%20Patti%20Support", mail[0]);
        Assert.Equal("asha", TeenPattiUtils.Decrypt(Uri.UnescapeDataString(mail[1]).Replace("Security code: ", "").Trim()));
        Clean();
    }

    // Sound and vibration are kept on the device: the sounds obey the stored state after a restart.
    [Fact]
    public void SoundAndVibrationTogglesAreKeptAndTheSoundsObeyThem()
    {
        Login("asha@gmail.com");
        var sources = Page<SoundPage>().audiosources;
        // Nine sources start unmuted. One Sound tap mutes every source and stores SoundOn as 0;
        // the Vibration tap stores 0 for its own key.
        Assert.Equal(9, sources.Count(a => !a.mute));
        Host.Tap("SettingPage.SoundOperation");
        Host.Tap("SettingPage.VibrationOperation");
        Assert.True(sources.All(a => a.mute));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("SoundOn"), PlayerPrefs.GetInt("VibrateOn")));

        // After the restart both toggles read back as off and every source is already muted. A
        // single Sound tap unmutes them all and stores 1.
        Host.Restart("lobby");
        Assert.True(Page<SoundPage>().audiosources.All(a => a.mute));
        Assert.Equal((false, false), (Page<SettingPage>().isSound, Page<SettingPage>().isVibrate));
        Host.Tap("SettingPage.SoundOperation");
        Assert.True(Page<SoundPage>().audiosources.All(a => !a.mute));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Clean();
    }

    [Fact]
    public void SettingsAboutChangeDetailsComingSoonAndLogout()
    {
        Login("asha@gmail.com");
        Host.Tap("MenuPage.SettingOperation");
        Assert.Equal("asha", Page<SettingPage>().pro.text);
        Host.Tap("SettingPage.AboutOperation");
        Assert.True(Host.Shown<AboutPage>());
        Host.Tap("AboutPage.CloseOperation");
        Assert.False(Host.Shown<AboutPage>());
        Host.Tap("SettingPage.ChangeDetailOperation");
        // The avatar handler is called directly with a sprite name. Avatar id 2 must reach the
        // profile, the profile image, and field 12 of the LoadPlayerDB message sent to save it.
        Page<ChangeDetailPage>().profileimagehandler("avatar2");
        Assert.Equal(2, PlayerProfile.Instance.teenpattiserverplayer.avatarid);
        Assert.Equal("avatar2", Field<Image>(Page<ChangeDetailPage>(), "profileimage").sprite.name);
        var saved = PlayerIOHost.Connections.Last().Sent.Last();
        Assert.Equal(("LoadPlayerDB", "asha", 2), (saved.Type, saved.GetString(0), saved.GetInt(12)));
        Host.Tap("MenuPage.MessageOperation");
        Assert.True(Host.Shown<ComingSoonPage>());
        Host.Tap("ComingSoonPage.CloseOperation");
        Assert.False(Host.Shown<ComingSoonPage>());

        var lobby = PlayerIOHost.Connections.Last();
        // Logout sends Leave with 1 on the lobby connection captured before the tap, disconnects
        // it, and returns to the login page.
        Host.Tap("SettingPage.TakeLogoutOperation");
        Assert.True(Host.Shown<LoginPage>());
        Assert.False(Host.Shown<MenuPage>());
        Assert.Contains("msg[Leave](1)", lobby.Sent.Select(m => m.ToString()));
        Assert.False(lobby.Connected);
        Clean();
    }

    [Fact]
    public void FortuneWheelSpinIsSentAndTheWheelClosesAtATable()
    {
        Login("asha@gmail.com");
        Seats();
        // The purchase first asks for a check with CheckInAppResponse. Only after
        // SuccessClientData does the client send FortuneWheel with three zeros and show the
        // processing page.
        Displayer.Instance.Display(typeof(FortuneWheel));
        TeenPattiPlayerInApp.Purchase("SpinWheel", "SpinWheel", null);
        var lobby = PlayerIOHost.Connections.Last();
        Assert.Equal("CheckInAppResponse", lobby.Sent.Last().Type);
        Deliver("SuccessClientData", "asha");
        Assert.Equal("msg[FortuneWheel](0, 0, 0)", lobby.Sent.Last().ToString());
        Assert.True(Host.Shown<ChipsProcessPage>());
        // SendFortuneWheelAdded closes the processing page. Displaying the card table then hides
        // the wheel within one frame.
        Deliver("SendFortuneWheelAdded", "asha");
        Assert.False(Host.Shown<ChipsProcessPage>());
        Displayer.Instance.Display(typeof(GamePlayThreeCard));
        EngineHost.Frame();
        Assert.False(Host.Shown<FortuneWheel>());
        Clean();
    }

    [Fact]
    public void PushRegistrationReachesPlayerIO()
    {
        Login("asha@gmail.com");
        // Exactly one endpoint is registered, keyed by the player id, the google-cloud-messaging
        // service and the registration id, which starts with "gcm:".
        Assert.Equal(new[] { "asha/google-cloud-messaging/" + GoogleCloudMessageService.Instance.registrationId }, PlayerIOHost.Endpoints.Keys);
        Assert.StartsWith("gcm:", GoogleCloudMessageService.Instance.registrationId);
        Clean();
    }

    [Fact]
    public void ConnectionCareReconnectsTheLobbyAndShowsTheSignalAtATable()
    {
        Login("asha@gmail.com");
        // Five seconds run before the lobby drops. Two seconds afterwards a different lobby
        // connection is connected, and the connecting page stays up until a PlayerDetail arrives.
        EngineHost.RunSeconds(5);
        Assert.True(TeenPattiInternet.instance.isinternetavailable);
        var lobby = PlayerIOHost.Connections.Last();
        lobby.Disconnect(); // the lobby connection drops
        EngineHost.RunSeconds(2);
        Assert.NotSame(lobby, PlayerIOHost.Connections.Last());
        Assert.True(PlayerIOHost.Connections.Last().Connected);
        Assert.True(Host.Shown<ConnectingPage>());
        Detail();
        Assert.False(Host.Shown<ConnectingPage>());
        Assert.True(Host.Shown<MenuPage>());

        Seats();
        // The join runs three seconds of frames, and RunUntil then waits up to 30 seconds for the
        // newest connection to connect.
        Host.Tap("MenuPage.PlayNowRoomJoin", 3);
        var server = TeenPattiServer.instance;
        // Each bar becomes G, Y or - by its colour, followed by the tower label, so four green
        // bars read "GGGG Strong".
        Func<string> bars = () => string.Concat(server.towerlines.Select(b => b.color == Color.green ? "G" : b.color == Color.yellow ? "Y" : "-")) + " " + server.towertext.text;
        Assert.True(EngineHost.RunUntil(() => PlayerIOHost.Connections.Last().Connected, 30));
        Deliver("Connected");
        Assert.Equal("GGGG Strong", bars());
        // Straight after Connected all four bars are green. Twelve seconds with no further
        // Connected leave three yellow bars and Medium.
        EngineHost.RunSeconds(12);
        Assert.Equal("YYY- Medium", bars());
        Clean();
    }
}
