using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the services' stand-ins are process-wide, as a device is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for a test: a fresh device and fresh servers, then the program's scene as start/ builds it.
static class Host
{
    public static void Start(string scene, float seconds = 10)
    {
        Environment.SetEnvironmentVariable("STANDIN_SERVER_DIR", Path.Combine(Path.GetTempPath(), "tp-server-" + Guid.NewGuid().ToString("N")));
        EngineHost.Reset();
        PlayerIOClient.PlayerIOHost.Reset();
        StandIn.PhpService.Reset();
        StandIn.LocalServer.Start();
        Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Path.Combine(Path.GetTempPath(), "tp-test-" + Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("STANDIN_FB_USER", null);
        if (Facebook.Unity.FB.IsLoggedIn) Facebook.Unity.FB.LogOut();
        Scenes.Build(scene);
        EngineHost.RunSeconds(seconds);
    }

    // The program started again on the same device: PlayerPrefs and the servers' data stay.
    public static void Restart(string scene)
    {
        EngineHost.Reset();
        Scenes.Build(scene);
        EngineHost.RunSeconds(10);
    }

    // Runs with the store/settings text that the file store serves changed, as a program's start downloads it.
    public static void StoreText(Func<string, string> change, Action run)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "InApp.txt"), text = File.ReadAllText(file);
        try { File.WriteAllText(file, change(text)); run(); }
        finally { File.WriteAllText(file, text); }
    }

    // The run so far raised no exception.
    public static void Clean() => Assert.Empty(EngineHost.Errors);

    // A player's tap on a scene-wired handler, then the frames that follow it.
    public static void Tap(string tap, float seconds = 5)
    {
        Scenes.Tap(tap);
        EngineHost.RunSeconds(seconds);
    }

    // The game server's message on the newest connection, then the frames that follow it.
    public static void Deliver(string type, params object[] values)
    {
        PlayerIOClient.PlayerIOHost.Connections[PlayerIOClient.PlayerIOHost.Connections.Count - 1].Deliver(PlayerIOClient.Message.Create(type, values));
        EngineHost.RunSeconds(0.2f);
    }

    // A guest signs in to the lobby with the device's Google account (or the Facebook user "id,name"
    // when one is given), the game server sends its "PlayerDetail" when one is given, and the menu is up.
    public static void Login(string account, string facebook = null, params object[] detail)
    {
        Environment.SetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS", account);
        try
        {
            Start("lobby");
            Environment.SetEnvironmentVariable("STANDIN_FB_USER", facebook);
            Tap(facebook != null ? "LoginPage.FacebookLoginOperation" : "LoginPage.PlayAsGuestOperation");
        }
        finally { Environment.SetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS", null); }
        if (detail.Length > 0) Deliver("PlayerDetail", detail);
        Assert.True(Shown<MenuPage>());
    }

    // A player's record as the lobby's game server saves it at a login.
    public static void Player(string key, string name, double chips, double refcode = 0)
    {
        PlayerIOClient.PlayerIOHost.BigDB.LoadOrCreate("UserDetails", key, o => o.Set("Id", key).Set("PlayerName", name).Set("GuestID", key)
            .Set("GuestName", name).Set("FbId", "").Set("FbName", "").Set("coins", "0").Set("chips", "" + chips).Set("LChips", chips)
            .Set("Hammer", 5).Set("Shoes", 5).Set("TableIds", "").Set("AvatarID", -1).Set("DateTime", DateTime.Today)
            .Set("CreatedDate", DateTime.Today).Set("DailyBonus", DateTime.Today).Set("IsBlock", false).Set("NoLimitPlayed", 0)
            .Set("VariationPlayed", 0).Set("AdsCounter", 0).Set("ReferalCode", refcode).Save());
    }

    // The classic table started on a fresh device, a guest signed in.
    public static void ClassicGuest()
    {
        Start("classic");
        Tap("GamePlayController.PlayAsGuest");
    }

    // A record of the lobby's BigDB (made when missing).
    public static PlayerIOClient.DatabaseObject Row(string table, string key)
    {
        PlayerIOClient.DatabaseObject row = null;
        PlayerIOClient.PlayerIOHost.BigDB.LoadOrCreate(table, key, x => row = x);
        return row;
    }

    // A tap on a button, then the frames that follow it.
    public static void Press(Component button)
    {
        button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineHost.RunSeconds(0.2f);
    }

    // A page of the scene, whether it is up (its hidedobject active), and a field of any visibility.
    public static T Page<T>() where T : MonoBehaviour => (T)Scenes.Find(typeof(T).Name);

    public static bool Shown<T>() where T : MonoBehaviour => ((GameObject)typeof(T).GetField("hidedobject").GetValue(Page<T>())).activeSelf;

    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

    // What the classic table's web service stand-in holds for a device id or Facebook id.
    public static string StoredUser(string token) =>
        StandIn.PhpService.Handle("registration.php", new System.Collections.Generic.Dictionary<string, string> { ["action"] = "User_detail", ["device_token"] = token }).body;
}
