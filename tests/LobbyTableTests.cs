using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// L4–L11: the lobby's tables from the menu to a finished hand; the test plays the game server.
public class LobbyTableTests
{
    static T Page<T>() where T : MonoBehaviour { return (T)Scenes.Find(typeof(T).Name); }
    static bool Shown<T>() where T : MonoBehaviour { return ((GameObject)typeof(T).GetField("hidedobject").GetValue(Page<T>())).activeSelf; }
    static TeenPattiServer Server { get { return TeenPattiServer.instance; } }
    static Connection Newest { get { return PlayerIOHost.Connections.Last(); } }
    static string Sent { get { return string.Join(";", Newest.Sent.Select(m => m.ToString())); } }
    static string Popup { get { return Page<PopupPanelPage>().showtext.text; } }
    static decimal Chips { get { return PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value; } }

    // Guest "ravi" logs in; the lobby server's detail gives the chips, 3 hammers and 2 shoes.
    static void AtMenu(decimal chips)
    {
        Environment.SetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS", "ravi@gmail.com");
        Host.Start("lobby");
        Host.Tap("LoginPage.PlayAsGuestOperation");
        Environment.SetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS", null);
        Host.Deliver("PlayerDetail", "ravi", chips.ToString(), "0", "Ravi", "ravi", "ravi", "", "", 3, 2, "", 1, "", "", 10000.0);
        Assert.True(Shown<MenuPage>());
    }

    static GamePlayThreeCard AtTable(string tap, decimal chips)
    {
        AtMenu(chips);
        Host.Tap(tap, 3);
        return Page<GamePlayThreeCard>();
    }

    // A room another player sits in, whose server counts 2 of 5 seats taken.
    static string OthersRoom(string id, string type)
    {
        string joined = null;
        PlayerIO.Authenticate("game", "public", new Dictionary<string, string> { ["userId"] = "cy" }, null,
            c => c.Multiplayer.CreateJoinRoom(id, type, true, new Dictionary<string, string> { ["maxplayers"] = "2" }, null, x => joined = id), null);
        return joined;
    }

    [Fact]
    public void PlayNowNeedsTenThousandChipsThenJoinsAListedRoomOrCreatesOne()
    {
        AtMenu(9999);
        int connections = PlayerIOHost.Connections.Count;
        Host.Tap("MenuPage.PlayNowRoomJoin");
        Assert.Equal("No Sufficient Chips....10000 ", Popup);
        Assert.Equal(connections, PlayerIOHost.Connections.Count);

        AtTable("MenuPage.PlayNowRoomJoin", 10000);
        Assert.True(Shown<GamePlayThreeCard>() && !Shown<MenuPage>() && Newest.Connected);
        Assert.Equal("PN5001", Server.currentTablename);
        var room = Newest;
        Assert.Equal("GetServerCardMinimumTurnAmount", room.Sent.Single().Type);
        EngineHost.RunSeconds(30);
        Assert.True(room.Connected && PlayerIOHost.Connections.Count(c => c.Connected) == 1);

        AtMenu(10000);
        OthersRoom("cyroom", "PN5001");
        Host.Tap("MenuPage.PlayNowRoomJoin", 3);
        Assert.Equal("cyroom", Server.connectedroomname);
        Assert.Empty(EngineHost.Errors.Where(e => !e.Contains("PrivateTable.Start")));
    }

    // Each no-limit stake's table with the chips it asks; a chip fewer gets the popup and no table.
    [Theory]
    [InlineData("TwoFiftyOperation", 250, "NLTWOFIFTY")]
    [InlineData("FiveThousandOperation", 5000, "NLFIVETHOUSAND")]
    [InlineData("TenThousandBootOperation", 10000, "NLTENTHOUSAND")]
    [InlineData("FiftyThousandOperation", 50000, "NLFIFTYTHOUSAND")]
    [InlineData("FiveLakhOperation", 500000, "NLFIVELAKH")]
    [InlineData("TenLakhBootOperation", 1000000, "NLTENLAKH")]
    [InlineData("TwentyFiveLakhBootOperation", 2500000, "NLTFIVELAKH")]
    [InlineData("OneCroreBootOperation", 10000001, "NLCRORE")]
    public void NoLimitStakesJoinTheirTableWithTheChipsTheyAsk(string option, decimal chips, string table)
    {
        AtMenu(chips - 1);
        Host.Tap("MenuPage.NoLimitPopupOpen");
        Host.Tap("NoLimitPage." + option);
        Assert.True(Shown<PopupPanelPage>() && Shown<MenuPage>() && !Shown<GamePlayThreeCard>());

        AtMenu(chips);
        Host.Tap("MenuPage.NoLimitPopupOpen");
        Assert.True(Shown<NoLimitPage>());
        Host.Tap("NoLimitPage." + option, 3);
        Assert.Equal(table, Server.currentTablename);
        Assert.True(Shown<GamePlayThreeCard>() && !Shown<NoLimitPage>() && Newest.Connected);
        Assert.Empty(EngineHost.Errors.Where(e => !e.Contains("PrivateTable.Start")));
    }
}
