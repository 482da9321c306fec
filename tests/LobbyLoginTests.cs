/*
 * Drives the lobby scene from start-up to the menu and checks what each login path leaves behind:
 * the pages shown, the PlayerIO connections opened, and the values stored in BigDB rows and
 * PlayerPrefs. Each test begins with Host.Start, or with Host.Restart where it depends on what an
 * earlier start saved, such as the device row or the AutoFb preference. Tests that run two
 * scenarios call Clean between them.
 */
using System;
using System.Linq;
using PlayerIOClient;
using StandIn;
using UnityEngine;
using Xunit;
using static Host;

// L1–L3: the lobby from its start to the menu, as start/ runs it.
public class LobbyLoginTests
{
    [Fact]
    public void BootRetriesTheFailedDownloadThenShowsTheLoginPage()
    {
        // Three failures of InApp.txt are queued. The assertions below expect exactly three 500
        // answers and then a 200, so the boot only finishes after retrying the download.
        LocalServer.FailNext("InApp.txt", 3);
        Host.Start("lobby");
        var inapp = LocalServer.Requests.Where(r => r.Contains("InApp.txt")).ToList();
        Assert.Equal(3, inapp.Count(r => r.EndsWith("500")));
        Assert.EndsWith("200", inapp.Last());
        // Once the download succeeds, LoadResources holds the defaults read from the store text:
        // the guest's starting chips as a string, and the entry flag set to true.
        var load = Page<LoadResources>();
        Assert.Equal("100000", load.defaultvalues.guestchips);
        Assert.True(load.defaultvalues.isGameEntry);
        Assert.NotEmpty(TeenPattiPlayerInApp.instance.inappdatas);
        // The loading page's counter only has to reach at least 520 before the login page replaces
        // it. The exact value is not pinned.
        Assert.True(Page<LoadingPage>().currentptogress >= 520f);
        Assert.True(Shown<LoginPage>() && !Shown<LoadingPage>() && !Shown<PopupPanelPage>());
        Clean();

        // An error page in place of the store text: the login page comes all the same, entry refused.
        StoreText(t => "<HTML><HEAD><TITLE>503 Service Unavailable</TITLE></HEAD></HTML>", () => Host.Start("lobby"));
        // With the HTML error page as the store text, the entry flag ends false. Unlike the first
        // start, PopupPanelPage is shown alongside LoginPage.
        Assert.False(Page<LoadResources>().defaultvalues.isGameEntry);
        Assert.True(Shown<LoginPage>() && !Shown<LoadingPage>() && Shown<PopupPanelPage>());
    }

    [Fact]
    public void AnOlderBuildIsAskedToUpdate()
    {
        Host.Start("lobby", 0);
        // The version code is overwritten on the GameInfoAsset held in LoadResources' gameasset
        // field before ten seconds of frames run. The check therefore sees "0.0".
        Field<GameInfoAsset>(Page<LoadResources>(), "gameasset").versioncode = "0.0";
        EngineHost.RunSeconds(10);
        Assert.False(Page<LoadResources>().defaultvalues.isGameEntry);
        Assert.True(Shown<PopupPanelPage>() && Shown<LoginPage>());
        Assert.Equal("Update version please...", Page<PopupPanelPage>().showtext.text);
    }

    [Fact]
    public void GuestLogsInWithTheDeviceGoogleAccountAndTheMenuShowsTheServerDetail()
    {
        // The device account and a full PlayerDetail are passed together. The menu reads them
        // back: the chips string 250000 shows grouped as 250,000, and the hammer count 7 as plain
        // text.
        Login("ravi.kumar@gmail.com", null, "ravigtpkumar", "250000", "0", "Ravi K", "ravigtpkumar", "ravi.kumar", "", "", 7, 3, "", 2, 0, 0, 123456.0);
        Assert.True(Shown<MenuPage>() && !Shown<LoginPage>());
        Assert.Single(PlayerIOHost.Connections);
        // The DeviceID row is keyed by SystemInfo.deviceUniqueIdentifier and records which guest
        // id the device logged in as.
        Assert.Equal("ravigtpkumar", Row("DeviceID", SystemInfo.deviceUniqueIdentifier).GetString("GuestID"));
        var menu = Page<MenuPage>();
        Assert.Equal("Ravi K", Field<UnityEngine.UI.Text>(menu, "playername").text);
        Assert.Equal("250,000", Field<TMPro.TextMeshProUGUI>(menu, "playerchips").text);
        Assert.Equal("7", Field<TMPro.TextMeshProUGUI>(menu, "hammers").text);

        // Above the guests' 10,000 crore the saved chips come down to it; the chosen avatar stays.
        Player("ravigtpkumar", "Ravi K", 20000000000);
        Row("UserDetails", "ravigtpkumar").Set("AvatarID", 2).Save();
        Deliver("PlayerDetail", "ravigtpkumar", "20000000000", "0", "Ravi K", "ravigtpkumar", "ravi.kumar", "", "", 7, 3, "", 2, 0, 0, 123456.0);
        EngineHost.RunSeconds(5);
        Assert.Equal("10000000000", Row("UserDetails", "ravigtpkumar").GetString("chips"));
        Assert.Equal(2, Row("UserDetails", "ravigtpkumar").GetInt("AvatarID"));
        Clean();
    }

    [Fact]
    public void WithoutAGoogleAccountTheGuestIsRemindedAndStays()
    {
        // No device Google account is supplied before the guest tap. The login page therefore
        // stays up with a reminder popup, and no connection is opened.
        Host.Start("lobby");
        Host.Tap("LoginPage.PlayAsGuestOperation");
        Assert.True(Shown<PopupPanelPage>() && Shown<LoginPage>() && !Shown<MenuPage>());
        Assert.Empty(PlayerIOHost.Connections);
    }

    [Fact]
    public void ADeviceWithThreeFacebookAccountsRefusesAFourth()
    {
        Host.Start("lobby");
        // The device row gets an empty guest id and three comma-separated Facebook ids. Three is
        // the count the refusal below enforces.
        Row("DeviceID", SystemInfo.deviceUniqueIdentifier).Set("GuestID", "").Set("Fb", "f1,f2,f3").Save();
        // The next start reads the device's record from BigDB's file.
        Host.Restart("lobby");
        // STANDIN_FB_USER gives the Facebook result as an id and a name separated by a comma. Here
        // it offers a fourth id.
        Environment.SetEnvironmentVariable("STANDIN_FB_USER", "f4,Fourth");
        Host.Tap("LoginPage.FacebookLoginOperation");
        // Refused: the popup, the lobby connection dropped, the device record unchanged.
        Assert.Contains("Popup: Sorry use only previous 3 Fb account... ", EngineHost.Log);
        // The refusal shows ErrorPopup, leaves the newest lobby connection disconnected, and keeps
        // no game client on TeenPattiServer.
        Assert.True(Shown<ErrorPopup>() && !PlayerIOHost.Connections.Last().Connected);
        Assert.Null(TeenPattiServer.instance.gameclient);
        Assert.Equal("f1,f2,f3", Row("DeviceID", SystemInfo.deviceUniqueIdentifier).GetString("Fb"));
    }

    [Fact]
    public void FacebookLoginReachesTheMenuAndTheNextStartLogsInAlone()
    {
        Host.Start("lobby");
        Environment.SetEnvironmentVariable("STANDIN_FB_USER", "1001,Asha Rao");
        Host.Tap("LoginPage.FacebookLoginOperation");
        Assert.True(Shown<MenuPage>() && !Shown<LoginPage>());
        Assert.Equal("Asha Rao", PlayerProfile.Instance.teenpattiserverplayer.playername);
        // After a successful login the device row holds this single Facebook id, and AutoFb is
        // stored as 1. The restart below relies on both to skip the login page.
        Assert.Equal("1001", Row("DeviceID", SystemInfo.deviceUniqueIdentifier).GetString("Fb"));
        Assert.Equal(1, PlayerPrefs.GetInt("AutoFb"));
        Clean();

        // The app starts again on the same device: PlayerPrefs and the server are kept.
        int connections = PlayerIOHost.Connections.Count;
        // The connection count taken before the restart must grow, which shows that the automatic
        // login opened a new connection.
        Host.Restart("lobby");
        Assert.True(Shown<MenuPage>() && !Shown<LoginPage>());
        Assert.True(PlayerIOHost.Connections.Count > connections);
        Clean();
    }

    [Fact]
    public void ACancelledFacebookLoginStaysOnTheLoginPage()
    {
        Host.Start("lobby");
        // No STANDIN_FB_USER is set in this test before the tap. The assertions treat the result
        // as a cancelled login: no connection is made and AutoFb stays 0.
        Host.Tap("LoginPage.FacebookLoginOperation");
        Assert.True(Shown<LoginPage>() && !Shown<MenuPage>() && !Shown<ConnectingPage>());
        Assert.Empty(PlayerIOHost.Connections);
        Assert.Equal(0, PlayerPrefs.GetInt("AutoFb"));
    }
}
