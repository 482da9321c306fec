using System;
using System.Linq;
using System.Reflection;
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lobby's pages from the menu (L15–L22): leaderboard, referral and admin panel, chat, invite,
// rate us, support, settings, fortune wheel, connection care, push registration.
public class LobbyPagesTests
{
    static T Page<T>() where T : MonoBehaviour => (T)Scenes.Find(typeof(T).Name);

    // A guest signs in with the device's Google account and reaches the menu.
    static void Login()
    {
        Environment.SetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS", "asha@gmail.com");
        Host.Start("lobby");
        Host.Tap("LoginPage.PlayAsGuestOperation", 10);
        Assert.True(Page<MenuPage>().hidedobject.activeSelf);
    }

    // A player record as the game server saves it at a login.
    static void Player(string key, string name, double chips, double refcode)
    {
        PlayerIOHost.BigDB.LoadOrCreate("UserDetails", key, o => o.Set("Id", key).Set("PlayerName", name).Set("GuestID", key)
            .Set("GuestName", name).Set("FbId", "").Set("FbName", "").Set("coins", "0").Set("chips", "" + chips).Set("LChips", chips)
            .Set("Hammer", 5).Set("Shoes", 5).Set("TableIds", "").Set("AvatarID", -1).Set("DateTime", DateTime.Today)
            .Set("CreatedDate", DateTime.Today).Set("DailyBonus", DateTime.Today).Set("IsBlock", false).Set("NoLimitPlayed", 0)
            .Set("VariationPlayed", 0).Set("AdsCounter", 0).Set("ReferalCode", refcode).Save());
    }

    static DatabaseObject Stored(string table, string key)
    {
        DatabaseObject found = null;
        PlayerIOHost.BigDB.Load(table, key, o => found = o);
        return found;
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

    static string Shown(Component row, string name) => row.transform.Find(name).GetComponent<Text>().text;

    [Fact]
    public void LeaderboardListsThePlayersRichestFirst()
    {
        Login();
        Player("asha", "asha@gmail.com", 250000, 1001);
        Player("ravi", "Ravi", 12000000, 1002);
        Player("meera", "Meera", 20000, 1003);
        Host.Tap("MenuPage.LeaderboardOperation");
        var rows = Page<LeaderboardPage>().childleaders.Select(r => Shown(r, "playername") + " " + Shown(r, "scoretext"));
        Assert.Equal(new[] { "Ravi 1.2Cr", "asha 250,000", "Meera 20,000" }, rows);
        Assert.Empty(EngineHost.Errors.Where(e => !e.Contains("PrivateTable.Start")));
    }

    [Fact]
    public void AdminPanelFindsAPlayerSavesTheChipsAndSetsTheVip()
    {
        Login();
        Player("ravi", "Ravi", 12000000, 1002);
        Player("meera", "Meera", 20000, 1003);
        PlayerIOHost.BigDB.LoadOrCreate("VVIPTables", "ravi", o => o.Set("MCounter", 3).Save());
        var menu = Page<MenuPage>();
        Field<InputField>(menu, "referalinput").text = "1002";
        Host.Tap("MenuPage.ReferalButtonOperation");
        Assert.Equal(new[] { "ravi", "Ravi", "12000000" }, new[] { menu.referalid, Field<InputField>(menu, "referalname"), Field<InputField>(menu, "referalchipsinput") }.Select(f => f.text));
        Field<InputField>(menu, "referalchipsinput").text = "500000";
        Host.Tap("MenuPage.SaveOperation");
        Assert.Equal("500000", Stored("UserDetails", "ravi").GetString("chips"));
        Assert.Equal(500000d, Stored("UserDetails", "ravi").GetDouble("LChips"));

        var panel = Page<PanelBoard>();
        Host.Tap("PanelBoard.MakeVipOperation");
        Host.Tap("PanelBoard.CheckVipOperatioon");
        Assert.Equal("Vip User", panel.viptext.text);
        Host.Tap("PanelBoard.NotMakeVipOperation");
        Host.Tap("PanelBoard.CheckVipOperatioon");
        Assert.Equal("No Vip User", panel.viptext.text);
        menu.referalid.text = "";
        Host.Tap("PanelBoard.MakeVipOperation");
        Assert.Equal(3, Stored("VVIPTables", "ravi").GetInt("MCounter"));

        var content = Field<Transform>(panel.board, "content");
        panel.nameinput.text = "Meera";
        Host.Tap("PanelBoard.NameSearchOperation");
        Assert.Equal(new[] { "Meera", "Ravi" }, content.Cast<Transform>().Select(r => Shown(r, "playername")));
        panel.refinput.text = "1003";
        Host.Tap("PanelBoard.RefIDOperation");
        var found = content.Cast<Transform>().Single().GetComponent<UerData>();
        Assert.Equal("20000", Shown(found, "Chips"));
        found.pkitem.onClick.Invoke();
        Assert.Equal("meera", menu.referalid.text);
        Assert.Empty(EngineHost.Errors.Where(e => !e.Contains("PrivateTable.Start")));
    }
}
