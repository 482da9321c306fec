/*
 * Plays the game server against the lobby's table flow. Each test signs a guest in through AtMenu,
 * takes a table by tapping a menu or stake option, then pushes server messages with Deliver. It
 * checks both the seats' UI and the message types the client sent on the newest connection. Dealt
 * builds a dealt three-seat hand that several tests start from. OthersRoom opens a room as a
 * second user so joins can find a listed one, and Users counts a room's occupants through the
 * client's own multiplayer handle. Chips are read as grouped seat labels, popup text and the
 * profile's chip pouch.
 */
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using Button = UnityEngine.UI.Button;
using UnityEngine;
using Xunit;
using static Host;

// L4–L11: the lobby's tables from the menu to a finished hand; the test plays the game server.
public class LobbyTableTests
{
    /// <summary>
    /// These properties are evaluated on every access, so after a switch or rejoin each use sees
    /// the current server object and the newest connection.
    /// </summary>
    static TeenPattiServer Server { get { return TeenPattiServer.instance; } }
    static Connection Newest { get { return PlayerIOHost.Connections.Last(); } }
    /// <summary>
    /// Joins every recorded message with semicolons, so a run of messages can be matched with
    /// Contains or EndsWith.
    /// </summary>
    static string Sent { get { return string.Join(";", Newest.Sent.Select(m => m.ToString())); } }
    static string Popup { get { return Page<PopupPanelPage>().showtext.text; } }
    static string Text(object page, string field) { return Field<TMPro.TextMeshProUGUI>(page, field).text; }
    static decimal Chips { get { return PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value; } }

    // Guest "ravi" logs in; the lobby server's detail gives the chips, 3 hammers and 2 shoes.
    // A Facebook player (more than the guests' 10K crore) is "ravi" too.
    static void AtMenu(decimal chips, bool facebook = false) =>
        Login("ravi@gmail.com", facebook ? "ravi,Ravi" : null, "ravi", chips.ToString(), "0", "Ravi", "ravi", "ravi", "", "", 3, 2, "", 1, "", "", 10000.0);

    /// <summary>
    /// Passes 3 to Tap, as every table join in these tests does, before returning the card-table
    /// page.
    /// </summary>
    static GamePlayThreeCard AtTable(string tap, decimal chips)
    {
        AtMenu(chips);
        Host.Tap(tap, 3);
        return Page<GamePlayThreeCard>();
    }

    // A room another player sits in, whose server counts 2 of 5 seats taken.
    static void OthersRoom(string id, string type)
    {
        // Authenticates as a second user and calls CreateJoinRoom with the given id and room type,
        // so the client's later listing can include that room.
        PlayerIO.Authenticate("game", "public", new Dictionary<string, string> { ["userId"] = "cy" }, null,
            c => c.Multiplayer.CreateJoinRoom(id, type, true, new Dictionary<string, string> { ["maxplayers"] = "2" }, null, x => { }), null);
    }

    static int Users(string type, string room)
    {
        int users = 0;
        // The count is read straight after ListRooms, so the listing callback must have run by
        // then. Single throws if the id is absent or listed twice.
        Server.gameclient.Multiplayer.ListRooms(type, null, 0, 0, r => users = r.Single(x => x.Id == room).OnlineUsers, null);
        return users;
    }

    [Fact]
    public void PlayNowNeedsTenThousandChipsThenJoinsAListedRoomOrCreatesOne()
    {
        // 9999 is one chip short of the 10,000 that Play Now needs. The tap shows the popup with
        // that amount and opens no connection.
        AtMenu(9999);
        int connections = PlayerIOHost.Connections.Count;
        Host.Tap("MenuPage.PlayNowRoomJoin");
        Assert.Equal("No Sufficient Chips....10000 ", Popup);
        Assert.Equal(connections, PlayerIOHost.Connections.Count);

        // With exactly 10,000 the join lands in PN5001. The only message sent on the room
        // connection is GetServerCardMinimumTurnAmount.
        AtTable("MenuPage.PlayNowRoomJoin", 10000);
        Assert.True(Shown<GamePlayThreeCard>() && !Shown<MenuPage>() && Newest.Connected);
        Assert.Equal("PN5001", Server.currentTablename);
        var room = Newest;
        Assert.Equal("GetServerCardMinimumTurnAmount", room.Sent.Single().Type);
        // Five seconds later the room connection is the only connected one, so the lobby
        // connection has closed after the table was joined.
        EngineHost.RunSeconds(5);
        Assert.True(room.Connected && PlayerIOHost.Connections.Count(c => c.Connected) == 1);

        AtMenu(10000);
        // Once another user's PN5001 room exists, Play Now joins that room by name.
        OthersRoom("cyroom", "PN5001");
        Host.Tap("MenuPage.PlayNowRoomJoin", 3);
        Assert.Equal("cyroom", Server.connectedroomname);
        Clean();
    }

    // A no-limit (L5) and a variation (L6) stake's table with the chips it asks, a row a branch of
    // the check (at least, or more than, the stake; the variations' low and high stakes); a chip
    // fewer gets the popup and no table. Above 10,000 crore the player is a Facebook one. Each joins
    // one table (the variations' five lakh stake joined two).
    [Theory]
    [InlineData("NoLimitPopupOpen", "NoLimitPage", "FiftyThousandOperation", 50000, "NLFIFTYTHOUSAND")]
    [InlineData("NoLimitPopupOpen", "NoLimitPage", "OneCroreBootOperation", 10000001, "NLCRORE")]
    [InlineData("VariationPanelOperation", "VariationPanel", "TwoFiftyOperation", 250, "VRNLTWOFIFTY")]
    [InlineData("VariationPanelOperation", "VariationPanel", "TenLakhBootOperation", 1000000, "VRNLTENLAKH")]
    [InlineData("VariationPanelOperation", "VariationPanel", "OneCroreBootOperation", 20000000001, "VRNLOC")]
    [InlineData("VariationPanelOperation", "VariationPanel", "FiveLakhOperation", 500000, "VRNLFIVELAKH")]
    public void NoLimitAndVariationStakesJoinTheirTableWithTheChipsTheyAsk(string open, string page, string option, decimal chips, string table)
    {
        // One chip under the stake shows the popup over the menu and opens no table. The Facebook
        // flag is set whenever the stake exceeds 10,000,000,000.
        AtMenu(chips - 1, chips > 1e10m);
        Host.Tap("MenuPage." + open);
        Host.Tap(page + "." + option);
        Assert.True(Shown<PopupPanelPage>() && Shown<MenuPage>() && !Shown<GamePlayThreeCard>());

        AtMenu(chips, chips > 1e10m);
        Host.Tap("MenuPage." + open);
        // The stakes panel's hidedobject is active after the menu tap and must be inactive once
        // the table shows.
        var stakes = Field<GameObject>(Scenes.Find(page), "hidedobject");
        Assert.True(stakes.activeSelf);
        Host.Tap(page + "." + option, 3);
        Assert.Equal(table, Server.currentTablename);
        Assert.True(Shown<GamePlayThreeCard>() && !stakes.activeSelf && Newest.Connected);
        Assert.Equal(2, PlayerIOHost.Connections.Count);   // the lobby and one table joined
        Clean();
    }

    // Three seats: the server seats bo, ravi and cy (ravi turned to seat 0), deals, takes the boots.
    static GamePlayThreeCard Dealt()
    {
        // Every boot is 100: the pot message reads 300 (3 × 100), and each seat's chips fall by
        // 100.
        var t = AtTable("MenuPage.PlayNowRoomJoin", 50000);
        Host.Deliver("SittingOrder", "bo,ravi,cy");
        Host.Deliver("JsonPlayerCards", "[{\"uniqueid\":\"ravi\",\"playername\":\"Ravi\",\"chips\":\"50000\",\"totalplayers\":3},{\"uniqueid\":\"cy\",\"playername\":\"Cy\",\"chips\":\"20000\",\"totalplayers\":3},"
            + "{\"uniqueid\":\"bo\",\"playername\":\"Bo\",\"chips\":\"30000\",\"totalplayers\":3}]", "", "");
        // The limits logged in PlusStopsAtTheBlindOrChaalLimitAndMinusAtTheTurnMinimum are among
        // these four values.
        Host.Deliver("RoomDetails", "12800", "400000", "1600", "100");
        Host.Deliver("GameStart", 1);
        foreach (var p in new[] { "ravi", "cy", "bo" }) Host.Deliver("BootAmount", "g1", p, "100");
        Host.Deliver("TableAmount", "300");
        Host.Deliver("Playercards", "ravi", "SEVENSPADE,EIGHTSPADE,NINESPADE");
        Host.Deliver("Playercards", "cy", "TWOHEART,FIVECLUB,KINGDIAMOND");
        Host.Deliver("Playercards", "bo", "ACEHEART,ACECLUB,THREEDIAMOND");
        EngineHost.RunSeconds(3);
        Host.Deliver("Connected");
        return t;
    }

    /// <summary>
    /// A seat reads as its name, its chips label and its count of active card images. An empty seat
    /// gives two spaces and 0.
    /// </summary>
    static string Seat(TeenPattiPlayer s) { return s.pronametext.text + " " + s.prochipstext.text + " " + s.cardimages.Count(c => c.gameObject.activeSelf); }

    // The faces a seat shows and how far each is turned (0 is flat).
    static string Faces(TeenPattiPlayer s) { return string.Join(",", s.cardimages.Select(c => c.sprite.name + "@" + c.transform.eulerAngles.y)); }

    [Fact]
    public void AHandWithThreeSeats()
    {
        var t = Dealt();
        var me = t.teenpattiplayers[0];
        // Worked through: 50,000, 20,000 and 30,000 less the 100 boot give 49,900, 19,900 and
        // 29,900. The two unused seats stay blank, with no active pivot.
        Assert.Equal(new[] { "Ravi 49,900 3", "Cy 19,900 3", "Bo 29,900 3", "  0", "  0" }, t.teenpattiplayers.Select(Seat));
        Assert.Equal(new[] { true, true, true, false, false }, t.teenpattiplayers.Select(s => s.pivot.activeSelf));
        Assert.DoesNotContain(t.teenpattiplayers, s => s.packobject.activeSelf);
        int sent = Newest.Sent.Count;
        // Before any TurnPlayer names this player, the chaal tap sends nothing and only logs the
        // refusal.
        Host.Tap("GamePlayThreeCard.ChaalOperation", 0.2f);
        Assert.Equal(sent, Newest.Sent.Count);
        Assert.Contains("Chaal refused: not your turn", EngineHost.Log);

        Host.Deliver("TurnPlayer", "ravi");
        Host.Tap("GamePlayThreeCard.PlusOperation", 0.2f);
        // Each TakeMinusAmount carries the stake the server settled on: 200 after the Plus tap,
        // then back to 100 after the Minus tap.
        Host.Deliver("TakeMinusAmount", "ravi", "200", true, true, "100", false, true);
        Host.Tap("GamePlayThreeCard.MinusOperation", 0.2f);
        Host.Deliver("TakeMinusAmount", "ravi", "100", true, false, "100", false, true);
        // The chaal takes 100 from the seat (49,900 − 100 = 49,800), and the pot rises from 300 to
        // 400.
        Host.Tap("GamePlayThreeCard.ChaalOperation", 0.2f);
        Host.Deliver("LastChaal", "ravi", "100", false);
        Host.Deliver("TableAmount", "400");
        Assert.Equal("400", Text(t, "pottext"));
        Assert.Equal("49,800", me.prochipstext.text);

        // The see button only sends a request. The hand name appears after TakeSendSeen, and a
        // second later all three faces lie flat.
        me.mainplayerseebtn.GetComponent<Button>().onClick.Invoke();
        Host.Deliver("TakeSendSeen", "ravi");
        Assert.Equal("STRAIGHTRUN", Text(t, "handtext"));
        EngineHost.RunSeconds(1);
        Assert.Equal("SEVENSPADE@0,EIGHTSPADE@0,NINESPADE@0", Faces(me));
        Host.Deliver("TurnPlayer", "ravi");
        Host.Tap("GamePlayThreeCard.SideShowOperation", 0.2f);
        Host.Deliver("TakeSideShowAnim", "cy", "ravi");
        // The first request is accepted and the second declined through the seat's own handlers;
        // each handler sends one message.
        me.SideShowAccept();
        Host.Deliver("TakeSideShowAnim", "bo", "ravi");
        me.SideShowCancel();
        EngineHost.RunSeconds(3);
        Host.Deliver("TakeSideShowAnim", "cy", "ravi");   // cy asks again in the same round
        Assert.True(me.downmenusideshowreceiver.activeInHierarchy);
        // A repeated request from the same player in a round shows the receiver panel again, and
        // its cancel button sends a second SideShowCancel.
        me.sideshowcancel.onClick.Invoke();
        EngineHost.RunSeconds(3);
        Host.Deliver("TakeSideShowAnim", "ravi", "cy");   // cy never answers: the panel closes on "no" after 15 s
        // Four rounds of four seconds, 16 s in all, outlast the 15 s wait, with Connected
        // delivered after each round.
        for (int i = 0; i < 4; i++) { EngineHost.RunSeconds(4); Host.Deliver("Connected"); }
        Assert.False(me.downmenusideshow.activeSelf);
        Host.Deliver("TurnPlayer", "ravi");
        Host.Tap("GamePlayThreeCard.ShowOperation", 0.2f);
        // The win adds 600 to the 49,800 left after the chaal, so the label and the chip pouch
        // both read 50,400.
        Host.Deliver("GameWinner", "ravi", "600", "STRAIGHTRUN", Server.connectedroomname);
        EngineHost.RunSeconds(5);
        Assert.Equal("50,400", me.prochipstext.text);
        Assert.Equal(50400, Chips);
        Host.Tap("GamePlayThreeCard.PackOperation", 0.2f);
        // Only the tail of the sent messages is compared, with "msg" removed. It covers every tap
        // since the join, in order, so the opening GetServerCardMinimumTurnAmount is not part of
        // it.
        Assert.EndsWith("[PlusAmount]();[MinusAmount]();[Chaal](1);[SendSeen](1);[Seen](1);[SideShow]();[SideShowAccept](1);[SideShowCancel](1);[SideShowCancel](1);[Show]();[GTPWinner](1);[Pack](1)",
            Sent.Replace("msg", ""));

        // The next hand's joker shows once the cards are seen.
        Host.Deliver("FlushPreviousCard");
        // The new hand's card at position 1 is replaced by a high joker. Once the cards are seen,
        // that face shows the joker sprite.
        Host.Deliver("Playercards", "ravi", "SEVENSPADE,EIGHTSPADE,TWOHEART");
        Host.Deliver("ReplaceCard", "ravi", "SEVENSPADE,EIGHTSPADE,TWOHEART", "HIGHJOKER", 1, "EIGHTSPADE");
        Host.Deliver("TakeSendSeen", "ravi");
        EngineHost.RunSeconds(1);
        Assert.Equal("SEVENSPADE@0,EIGHTSPADEJOKER@0,TWOHEART@0", Faces(me));
        Clean();
    }

    [Fact]
    public void TheChosenVariationIsSentAndChangesTheTable()
    {
        var t = Dealt();
        var me = t.teenpattiplayers[0];
        // VariationSelecting opens the panel and names who is choosing. Each of the ten buttons
        // then sends one message whose type is its variation, in the order pressed.
        Host.Deliver("VariationSelecting", "ravi", "Ravi");
        Assert.True(Field<GameObject>(t, "variationpanel").activeSelf);
        Assert.Equal("Ravi is selecting variation", Text(t, "variationtext"));
        int sent = Newest.Sent.Count;
        foreach (var b in new[] { "muflisbtn", "ak47btn", "tripleninebtn", "faceoffbtn", "tenxbtn", "highjokerbtn", "lowjokerbtn", "inoutbtn", "kaalajaadubtn", "bajrangibtn" }) Press(Field<Button>(t, b));
        Assert.Equal("Muflis;AK;TripleNine;FaceOff;TenX;HighJoker;LowJoker;InOut;KaalaJaadu;Bajrangi", string.Join(";", Newest.Sent.Skip(sent).Select(m => m.Type)));

        Host.Deliver("VariationSelected", "ravi", "AK47");
        Assert.Equal("AK47", Text(t, "variationtext"));
        // After Akcards the first two card ids carry JOKER and the third keeps its own id.
        Host.Deliver("Akcards", "ravi", "ACESPADE,KINGHEART,TWOCLUB");
        Assert.Equal("TWOSPADEJOKER,TWOHEARTJOKER,TWOCLUB", string.Join(",", me.player_cards.Select(c => c.StandardCardID)));
        // ReplaceCard targets position 1, and the card id read there is SEVENSPADEJOKER.
        Host.Deliver("ReplaceCard", "ravi", "SEVENSPADE,EIGHTSPADE,TWOHEART", "HIGHJOKER", 1, "EIGHTSPADE");
        Assert.Equal("SEVENSPADE,SEVENSPADEJOKER,TWOHEART", string.Join(",", me.player_cards.Select(c => c.StandardCardID)));
        Host.Deliver("KaalaJaaduTimer", 5);
        Assert.Equal("5", Text(t, "kaalajaadutimertext"));
        Assert.Equal("KaalaJaadu", t.kalajadutext);
        Clean();
    }

    [Fact]
    public void TheInGameMenuOpensSettingsAndStoreSwitchesTableAndLeavesToTheLobby()
    {
        AtMenu(50000);
        OthersRoom("cyroom", "PN5001");
        Host.Tap("MenuPage.PlayNowRoomJoin", 3);
        var t = Page<GamePlayThreeCard>();
        Assert.Equal("cyroom", Server.connectedroomname);
        // The menu button only asks the server. GamePlayMenuPage appears once TakeBackMenu comes
        // back, and every later option is preceded by that reply again.
        Press(Field<Button>(t, "menubtn"));
        Assert.Equal("BackMenuOperation", Newest.Sent.Last().Type);
        Host.Deliver("TakeBackMenu", "ravi");
        Assert.True(Shown<GamePlayMenuPage>());
        Host.Tap("GamePlayMenuPage.SettingOperation", 1);
        Assert.True(Shown<SettingPage>() && !Shown<GamePlayMenuPage>());
        Host.Deliver("TakeBackMenu", "ravi");
        Host.Tap("GamePlayMenuPage.StoreOperation", 1);
        Assert.True(Shown<InAppPage>() && !Shown<GamePlayMenuPage>());

        Host.Deliver("TakeBackMenu", "ravi");
        // Switching sends SwitchLeaveResp. After the reply the client joins a different room,
        // leaving the lobby and the new table as the two connected connections.
        Host.Tap("GamePlayMenuPage.SwitchTableOperation", 1);
        Assert.Equal("SwitchLeaveResp", Newest.Sent.Last().Type);
        Host.Deliver("TakeSwitchLeaveResp", "ravi");
        EngineHost.RunSeconds(3);
        Host.Deliver("Connected");
        Assert.NotEqual("cyroom", Server.connectedroomname);
        Assert.True(Shown<GamePlayThreeCard>() && Newest.Connected && PlayerIOHost.Connections.Count(c => c.Connected) == 2);

        Host.Deliver("TakeBackMenu", "ravi");
        // Exiting sends ManualLeave. LeaveMenu then returns to the menu, with no log line starting
        // "Error".
        Host.Tap("GamePlayMenuPage.ExitLobbyOperation", 1);
        Assert.Equal("ManualLeave", Newest.Sent.Last().Type);
        Host.Deliver("LeaveMenu", "ravi");
        EngineHost.RunSeconds(3);
        Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Error"));
        Assert.True(Shown<MenuPage>() && !Shown<GamePlayThreeCard>() && !Shown<GamePlayMenuPage>());
        Clean();
    }

    [Fact]
    public void ShoesAndHammersAreThrownUntilNoneAreLeft()
    {
        var t = Dealt();
        // The shoe button arms the throw, and pressing the other seat's profile picks the target.
        // Once ShoeAnim arrives, shoes go from 2 to 1.
        Press(Field<Button>(t, "shoebtn"));
        Press(Field<Button>(t.teenpattiplayers[1], "playerprofilebutton"));
        Assert.Equal("msg[Shoe](\"cy\")", Newest.Sent.Last().ToString());
        Host.Deliver("ShoeAnim", "ravi", "cy");
        Assert.Contains(EngineHost.FindObjects<ShoeAnimator>(), a => a.gameObject.activeInHierarchy);
        Assert.Equal(1, PlayerProfile.Instance.teenpattiserverplayer.shoes);
        Host.Deliver("TurnPlayer", "ravi");
        // The hammer is thrown on the player's turn. Hammers go from 3 to 2, and both labels show
        // the new counts.
        Press(Field<Button>(t, "hammerbtn"));
        Assert.Equal("Hammer", Newest.Sent.Last().Type);
        Host.Deliver("TakeHammerAnim", "ravi", "cy");
        Assert.Contains(EngineHost.FindObjects<HammerAnimator>(), a => a.gameObject.activeInHierarchy);
        Assert.Equal(2, PlayerProfile.Instance.teenpattiserverplayer.hammer);
        Assert.Equal("1", Text(t, "shoestext"));
        Assert.Equal("2", Text(t, "hammertext"));
        EngineHost.RunSeconds(5);

        // PlayerHammerShoes sets both counts to zero. A shoe press then gives the popup, while a
        // hammer press opens ForceSideShowPage.
        Host.Deliver("PlayerHammerShoes", "ravi,0,0");
        Press(Field<Button>(t, "shoebtn"));
        Assert.Equal("You have no shoes left", Popup);
        Press(Field<Button>(t, "hammerbtn"));
        Assert.True(Shown<ForceSideShowPage>());

        // Back to the lobby, then the 25 lakh and 1 crore tables: a throw costs what the settings give them.
        foreach (var (stake, cost) in new[] { ("TwentyFiveLakhBootOperation", 5), ("OneCroreBootOperation", 10) })
        {
            Host.Deliver("TakeBackMenu", "ravi");
            Host.Tap("GamePlayMenuPage.ExitLobbyOperation", 1);
            Host.Deliver("LeaveMenu", "ravi");
            EngineHost.RunSeconds(3);
            // Each pass leaves the table, then delivers 20,000,000 chips, 20 hammers and 20 shoes
            // before joining the stake's table.
            Host.Deliver("PlayerDetail", "ravi", "20000000", "0", "Ravi", "ravi", "ravi", "", "", 20, 20, "", 1, "", "", 10000.0);
            Host.Tap("MenuPage.NoLimitPopupOpen");
            Host.Tap("NoLimitPage." + stake, 3);
            Host.Deliver("JsonPlayerCards", "[{\"uniqueid\":\"cy\",\"playername\":\"Cy\",\"chips\":\"20000\",\"totalplayers\":3}]", "", "");
            Host.Deliver("ShoeAnim", "ravi", "cy");
            Host.Deliver("TakeHammerAnim", "ravi", "cy");
            // Worked through: at the 25 lakh table one throw of each costs 5, leaving 15; at the 1
            // crore table each costs 10, leaving 10. The client reports both costs with
            // ShoesDeduct and HammerDeduct.
            Assert.Equal(20 - cost, PlayerProfile.Instance.teenpattiserverplayer.shoes);
            Assert.Equal(20 - cost, PlayerProfile.Instance.teenpattiserverplayer.hammer);
            Assert.Contains($"msg[ShoesDeduct]({cost});msg[HammerDeduct]({cost})", Sent);
            EngineHost.RunSeconds(3);
        }
        Clean();
    }

    // The stake doubles up to the blind limit (unseen) or the chaal limit (seen) and halves down to the turn's minimum.
    [Fact]
    public void PlusStopsAtTheBlindOrChaalLimitAndMinusAtTheTurnMinimum()
    {
        var t = Dealt();
        Host.Deliver("TurnPlayer", "ravi");
        int sent = Newest.Sent.Count;
        foreach (var (stake, seen, tap) in new[] { ("800", false, "Plus"), ("1600", false, "Plus"), ("1600", true, "Plus"), ("12800", true, "Plus"), ("200", true, "Minus"), ("100", true, "Minus") })
        {
            // Each round delivers the stake and whether the cards are seen, then taps Plus or
            // Minus with 0.2 s of frames.
            Host.Deliver("TakeMinusAmount", "ravi", stake, true, true, "100", seen, true);
            Host.Tap("GamePlayThreeCard." + tap + "Operation", 0.2f);
        }
        // Only two of the four Plus taps and one of the two Minus taps reach the server. The
        // refused taps log the limits 1600 and 12800 and the minimum 100.
        Assert.Equal("PlusAmount;PlusAmount;MinusAmount", string.Join(";", Newest.Sent.Skip(sent).Select(m => m.Type)));
        Assert.Contains("Plus refused: chaal limit 1600", EngineHost.Log);
        Assert.Contains("Plus refused: chaal limit 12800", EngineHost.Log);
        Assert.Contains("Minus refused: minimum chaal 100", EngineHost.Log);
    }

    [Fact]
    public void TheVvipTableNeedsTenThousandCrore()
    {
        // 99,999,999,999 is one chip below the 100,000,000,000 the VVIP table asks for, so the
        // popup appears and no table opens.
        AtMenu(99999999999, true);
        Host.Tap("MenuPage.VVIPOperation");
        Assert.Equal("you must have atleast 10k Cr chips", Popup);
        Assert.False(Shown<GamePlayThreeCard>());
        AtMenu(100000000000, true);
        Host.Tap("MenuPage.VVIPOperation", 3);
        Assert.Equal("VVIP", Server.currentTablename);
        Assert.True(Shown<GamePlayThreeCard>() && Newest.Connected);
        Clean();
    }

    [Fact]
    public void APrivateTableIsCreatedByTheSliderAndEnteredByItsCode()
    {
        AtMenu(50000);
        var pvt = Page<PrivateTable>();
        Assert.False(pvt.gameObject.activeSelf);
        Host.Tap("MenuPage.PrivateTableOperation");
        Assert.True(pvt.gameObject.activeSelf);
        // OnSliderMoved is tapped after the value is set, so Create opens PRIVATETWOTHOUSAND with
        // room code 10002 as the share text.
        pvt.transform.FindChild("popup").FindChild("Slider").GetComponent<UnityEngine.UI.Slider>().value = 0.9f;
        Host.Tap("PrivateTable.OnSliderMoved");
        Host.Tap("PrivateTable.CreateOperation", 3);
        Assert.Equal("PRIVATETWOTHOUSAND", Server.currentTablename);
        Assert.Equal("10002", Text(Page<GamePlayThreeCard>(), "sharetext"));
        Assert.True(Shown<GamePlayThreeCard>() && Newest.Connected && Server.connectedroomname == "10002");

        AtMenu(50000);
        OthersRoom("20001", "PRIVATETHOUSAND");
        Host.Tap("MenuPage.PrivateTableOperation");
        pvt = Page<PrivateTable>();
        // An unknown code shows the no-room popup. The code of the room the second user opened
        // then joins it.
        pvt.txtCode.text = "99999";
        Host.Tap("PrivateTable.EnterOperation", 3);
        Assert.Equal("No room found....", Popup);
        pvt.txtCode.text = "20001";
        Host.Tap("PrivateTable.EnterOperation", 3);
        Assert.Equal("PRIVATETHOUSAND", Server.currentTablename);
        var room = Newest;
        Assert.Equal("GetServerCardMinimumTurnAmount", room.Sent.Single().Type);
        Assert.True(Shown<GamePlayThreeCard>() && room.Connected && Server.connectedroomname == "20001");
        EngineHost.RunSeconds(5);
        // Five seconds later the room connection is still the server's pioconnection, and the
        // listing counts 2 users in room 20001: the second user and the player.
        Assert.True(room.Connected && Server.pioconnection == room);
        Assert.Equal(2, Users("PRIVATETHOUSAND", "20001"));
        Clean();
    }
}
