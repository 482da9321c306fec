/*
 * Runs the classic table scene through Host's helpers, checking login, tables and their limits,
 * the profile and settings panels, and private table numbers. Each test starts a fresh device and
 * servers, triggers scene-wired handlers by name, lets frames run, then asserts on panels, texts,
 * PlayerPrefs and the web service's stored records. Most tests end with Clean, which fails if any
 * exception was logged during the run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

// The classic table from its start: login (C1), tables (C2), profile and settings (C8), private
// table numbers (C9), and the rules these rest on.
public class ClassicTests
{
    /// <summary>
    /// These are read on every access rather than stored, so each use sees the instance the
    /// singleton holds at that moment, including after Restart rebuilds the scene.
    /// </summary>
    static GamePlayController Game => GamePlayController._instance;
    static UIManager UI => UIManager._instance;

    [Fact]
    public void GuestRegistersAndSeesTheChips()
    {
        Host.Start("classic");
        // A fresh device has no stored user, so the login panel is up and the menu is hidden.
        Assert.True(Game.loginPanel.activeSelf);
        Assert.False(Game.gameStartingMenu.activeSelf);
        Host.Tap("GamePlayController.PlayAsGuest");
        Assert.False(Game.loginPanel.activeSelf);
        Assert.True(Game.gameStartingMenu.activeSelf);
        Assert.False(Game.LoadingPanel.activeSelf);
        // A new guest starts with 100000 chips, 5 hammers and referral code 000001.
        Assert.Equal("100000", Game.myTotalMoneyTxt.text);
        Assert.Equal("5", Game.myTotalHammerTxt.text);
        Assert.Equal("000001", Game.myReferalCodeTxt.text);
        // The record is fetched by device token from the registration endpoint, so this shows what
        // the guest login sent: login type, token and default name.
        Assert.Contains("\"login_type\":\"guest\",\"device_token\":\"standin-device-0001\",\"username\":\"Guest\"", StoredUser("standin-device-0001"));
        Clean();
    }

    [Fact]
    public void FacebookLoginRegistersAndTheNextStartShowsTheMenu()
    {
        Host.Start("classic");
        Host.Tap("FBScript.FBlogin");
        // With no Facebook user available the login does not complete: the panel stays and
        // FBLoggedIn is never written.
        Assert.True(Game.loginPanel.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("FBLoggedIn"));

        // Supplies the Facebook account as "id,name" for the next login attempt.
        Environment.SetEnvironmentVariable("STANDIN_FB_USER", "1234567,Asha Rao");
        Host.Tap("FBScript.FBlogin");
        Assert.False(Game.loginPanel.activeSelf);
        Assert.Equal("100000", Game.myTotalMoneyTxt.text);
        // A Facebook registration is stored under the Facebook id, with login_type "0" and an
        // empty device token.
        Assert.Contains("\"facebookID\":\"1234567\",\"login_type\":\"0\",\"device_token\":\"\",\"username\":\"Asha Rao\"", StoredUser("1234567"));
        Host.Tap("DailyRewardTimer.OnDailyRewardOkButton", 2);

        // The next start reads the web service's file: the reward saved there stays.
        Host.Restart("classic");
        Assert.False(Game.loginPanel.activeSelf);
        Assert.True(Game.gameStartingMenu.activeSelf);
        // 110000 is the starting 100000 plus the daily reward collected before the restart, which
        // is 10000.
        Assert.Equal(("110000", "000001"), (Game.myTotalMoneyTxt.text, Game.myReferalCodeTxt.text));
        Host.Tap("GamePlayController.JoinARandomRoom(1)");
        Assert.True(Game.mainCanvas.activeSelf);
        Clean();
    }

    [Fact]
    public void JoiningATableShowsItsLimitsTheTableButtonsAndTheSwitch()
    {
        ClassicGuest();
        Host.Tap("GamePlayController.JoinARandomRoom(1)");
        Assert.False(Game.gameStartingMenu.activeSelf);
        Assert.True(Game.mainCanvas.activeSelf);
        // Limits for type 1 with the guest's 100000 chips. The minimum-chips test gets 256000 for
        // the same type, so max chaal is not fixed per type.
        Assert.Equal(new[] { "1000", "4", "512000", "4000000" },
            new[] { Game.bootAmountText.text, Game.maxBlindText.text, Game.maxChaalText.text, Game.maxPotText.text });
        Assert.Same(UI.tableSpriteSelector.orangeTable, UI.tableSpriteSelector.imgTable.sprite);

        // Field reads private fields by name, so renaming any of these fields in TableChangeIDs
        // breaks the test.
        var tables = EngineHost.FindObjects<TableChangeIDs>()[0];
        Field<Button>(tables, "vvipbutton").onClick.Invoke();
        EngineHost.Frame();
        Assert.True(Field<GameObject>(tables, "loadingobject").activeSelf);
        // One frame after the VVIP tap, the loading object is up and player 1's money text is
        // hidden.
        Assert.False(Game.PlayerGameObjects[1].GetComponent<PlayerData>().moneytext.gameObject.activeSelf);
        EngineHost.RunSeconds(1);
        // After a second the gold sprites are applied and loading ends; the public button then
        // shows the money text again.
        Assert.Same(Field<Sprite>(tables, "Spr_Gold"), Field<Image>(tables, "table_bg").sprite);
        Assert.Same(Field<Sprite>(tables, "Spr_BG_Gold"), Field<Image>(tables, "RoomBg").sprite);
        Assert.False(Field<GameObject>(tables, "loadingobject").activeSelf);
        Field<Button>(tables, "publicbtn").onClick.Invoke();
        EngineHost.Frame();
        Assert.True(Game.PlayerGameObjects[1].GetComponent<PlayerData>().moneytext.gameObject.activeSelf);

        Host.Tap("GamePlayController.JoinARandomRoom(2)");
        Assert.Equal("No Limit", Game.maxChaalText.text);
        Host.Tap("UIManager.switchedTableRandom");
        // Switching from table type 2 lands on type 1, and its chaal limit returns.
        Assert.Equal(1, Game.joinedRoomType);
        Assert.Equal("512000", Game.maxChaalText.text);

        // Table 4 hides the table image; the next table shows its own again.
        WebServiceData._webInstance.userJSON.userChips = 500000;
        Host.Tap("GamePlayController.LeaveLobbyFromGameplayAndGoToMainMenu");
        Host.Tap("GamePlayController.JoinARandomRoom(4)");
        Assert.False(UI.tableSpriteSelector.imgTable.gameObject.activeSelf);
        Host.Tap("GamePlayController.LeaveLobbyFromGameplayAndGoToMainMenu");
        Host.Tap("GamePlayController.JoinARandomRoom(1)");
        Assert.True(UI.tableSpriteSelector.imgTable.gameObject.activeSelf);

        // The web service's rooms: rooms 1 (one player) and 2 (three) come from other devices, so
        // this device's list is empty; joining room 1 reads it first and counts this player in.
        var web = WebServiceData._webInstance;
        // Posts to room.php with fixed fields, every room having 5 seats on table 1, and returns
        // only the response body.
        string Room(string action, int id, int joined = 0) => StandIn.PhpService.Handle("room.php", new System.Collections.Generic.Dictionary<string, string>
            { ["action"] = action, ["room_id"] = "" + id, ["name"] = "r" + id, ["joined_players"] = "" + joined, ["max_players"] = "5", ["table_id"] = "1" }).body;
        Room("add_room", 1, 1);
        Room("add_room", 2, 3);
        Assert.Null(web.FindRoomForMe());
        Host.Tap("WebServiceData.UpdateRoomPlayers_Users(1)", 3);
        // Room 1 goes from 1 joined player to 2 because this player is counted in.
        Assert.Contains("\"joined_players\":2", Room("Room_data", 1));
        Host.Tap("WebServiceData.AllUserInfo(1)", 1);
        // Exactly one user is listed for room 1, and it is this device's guest.
        Assert.Equal("standin-device-0001", Field<System.Collections.Generic.List<WebServiceData.UserData>>(web, "list_AllUsersInfo").Single().device_token);
        Host.Tap("WebServiceData.GetRoomData(2)", 1);
        // Once room 2 (3 of 5 joined) has been read, it is the room offered to this device.
        Assert.Equal(2, web.FindRoomForMe().room_id);
        // Joining a room the web service does not have, or leaving one this device never read, changes nothing.
        Host.Tap("WebServiceData.UpdateRoomPlayers_Users(9)", 3);
        Host.Tap("WebServiceData.RemoveRoomPlayers_Users(9,1)", 1);
        Host.Tap("WebServiceData.RemovPlayerFromRoom(9,1)", 1);
        // Room 1 still shows 2 players, so the calls for room 9 changed nothing.
        Assert.Contains("\"joined_players\":2", Room("Room_data", 1));
        Clean();
    }

    [Fact]
    public void EachRoomTypeNeedsItsMinimumChipsAndSetsItsLimits()
    {
        ClassicGuest();
        var user = WebServiceData._webInstance.userJSON;
        var room = RandomMatchmaker._instance;
        // MyMoney is read once before the loop. Type 7's limits and the BOOT case below are
        // compared with this value.
        int money = PlayerPrefs.GetInt("MyMoney");
        // type, minimum chips (the boot), max chaal, max pot; max blind is 4 everywhere. A type a
        // branch: a limited table (the no-limit ones, 2 to 6, as the joining test's 2), the VVIP
        // table's own check, the private table's boot from the matchmaker, the variation table.
        foreach (var (type, min, chaal, pot) in new[] { (1, 1000, 256000, 4000000), (7, 50000000, money, money), (13, 1000, 128000, 4000000), (8, 1000, 256000, 2000000) })
        {
            // One chip below the boot opens the not-enough-money panel. For example, type 7 with
            // 49999999 chips is refused, while 50000000 joins with a boot of 50000000.
            user.userChips = min - 1;
            Host.Tap("GamePlayController.JoinARandomRoom(" + type + ")", 0);
            Assert.True(UI.notEnoughMoneyPanel.activeSelf, "type " + type);
            Host.Tap("UIManager.CloseNotEnoughMoneyPanel", 0);
            user.userChips = min;
            Host.Tap("GamePlayController.JoinARandomRoom(" + type + ")", 0);
            Assert.False(UI.notEnoughMoneyPanel.activeSelf, "type " + type);
            // The game's starting boot and the matchmaker's boot must both equal the minimum.
            Assert.Equal((type, min, min, 4, chaal, pot), (Game.joinedRoomType, Game.startingBootAmount, room.bootAmount, room.maxBlind, room.maxChaal, room.maxPot));
        }
        // After the last join (type 8), the chips info is hidden and the table code is shown.
        Assert.Equal((false, true), (Game.PlayerChipsInfo.transform.parent.gameObject.activeSelf, Game.PlayerTableCode.transform.parent.gameObject.activeSelf));
        Game.currentVariation = "BOOT";
        room.DefineRoomProperties(13);
        // With the BOOT variation, type 13 drops its 128000 and 4000000 limits and uses the
        // player's money for both.
        Assert.Equal((money, money), (room.maxChaal, room.maxPot));
        Clean();
    }

    [Fact]
    public void MoneyTextGroupsThenLakhsThenCrores()
    {
        Host.Start("classic");
        var pot = EngineHost.FindObjects<TableChangeIDs>()[0].totalamounttext;
        // Up to a lakh, amounts use comma grouping. 1000000 is 10 lakh, giving "10L". 12345678
        // divided by one crore (10000000) is about 1.23, giving "1.23Cr".
        foreach (var (amount, text) in new[] { (1005L, "1,005"), (1000000L, "10L"), (12345678L, "1.23Cr") })
        {
            Game.totalpotamount = amount;
            // The text is only refreshed in a frame, so one must run after setting the pot.
            EngineHost.Frame();
            Assert.Equal(text, pot.text);
        }
    }

    [Fact]
    public void ProfileHelpAboutSoundVibrationAndPurchaseComplete()
    {
        Host.Start("classic");
        Host.Tap("UIManager.OpenChangeDetailsPanel");
        Assert.True(UI.changeDetailsPanel.activeSelf);
        Assert.Equal("Guest", UI.alteredProfileNameGameobject.GetComponent<Text>().text);
        // Name child 3 and picture child 2 are selected; the checks expect them to be "Queen" and
        // listOfProfilePictures[2].
        UI.SelectDisplayProfileName(UI.ChangeNameParent.transform.GetChild(3).gameObject);
        UI.SelectProfilePicInt(UI.ChangePicParent.transform.GetChild(2).gameObject);
        Host.Tap("UIManager.FinalizeDisplayProfileChanges");
        Assert.False(UI.changeDetailsPanel.activeSelf);
        Assert.Equal("Queen", UI.FBInfoBarName.GetComponent<Text>().text);
        Host.Restart("classic");
        // The chosen name and picture survive a restart, so they are persisted rather than kept
        // only in the panel.
        Assert.Equal("Queen", Game.playNameGameObjects[0].GetComponent<Text>().text);
        Assert.Same(UI.listOfProfilePictures[2], Game.playerProfilePics[0].sprite);

        var iap = IAPDataAndSoundManager._instance;
        var music = XMLParser.instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Host.Tap("IAPDataAndSoundManager.ToggleSound");
        Host.Tap("IAPDataAndSoundManager.ToggleVibration");
        // The toggles store the string "false", not a bool, in PlayerPrefs.
        Assert.Equal(("false", "false"), (PlayerPrefs.GetString("IsSoundOn"), PlayerPrefs.GetString("IsVibrationOn")));
        Assert.Same(iap.offSprite, iap.soundButton.GetComponent<Image>().sprite);
        Assert.Same(iap.offSprite, iap.vibrateButton.GetComponent<Image>().sprite);
        Assert.False(music.isPlaying);
        Host.Tap("IAPDataAndSoundManager.ToggleSound");
        // A second sound toggle resumes the music.
        Assert.True(music.isPlaying);

        WebServiceData._webInstance.userJSON.userChips = 1000;
        Host.Tap("GamePlayController.JoinARandomRoom(1)");
        Host.Tap("UIManager.OpenHelpPanel");
        Assert.True(UI.HelpScreen.activeSelf);
        // With 1000 chips, type 1 shows 256000 in the help panel, the same value the minimum-chips
        // test asserts.
        Assert.Equal("256000", UI.tableMaxChaaltext.text);
        Host.Tap("UIManager.AboutPanelOpen");
        Assert.True(UI.aboutPanel.activeSelf);
        Host.Tap("UIManager.AboutPanelClose");
        Assert.False(UI.aboutPanel.activeSelf);

        Host.Tap("UIManager.OpenInAppCompletePanel(5000)");
        Assert.Equal("5000 Chips", UI.inappCompletePanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Host.Tap("UIManager.CloseInAppCompletePanel");
        Assert.False(UI.inappCompletePanel.activeSelf);
        Assert.Equal("40005000", Game.myTotalMoneyTxt.text);
        // The 5000 purchased chips show in both the menu text and the MyMoney pref.
        Assert.Equal(40005000, PlayerPrefs.GetInt("MyMoney"));
        Clean();
    }

    [Fact]
    public void PrivateTableNumbersGoThroughTheWebServiceAndTheXmlDataLoads()
    {
        Host.Start("classic");
        Assert.Equal(new long[] { 100000, 100000, 100000, 100000, 100000 }, Game.everyPlayersMoneyAmount[..5]);
        // The first private table row has a 1000 boot, a 4000000 pot and a 256000 max, matching
        // type 1's limits at the minimum chips.
        Assert.Equal((1000, 4000000, 256000), (XMLParser.instance.lstClsPrvtTable[0].BootAmount,
            XMLParser.instance.lstClsPrvtTable[0].PotLimit, XMLParser.instance.lstClsPrvtTable[0].MaxLimit));

        Game.GeneratedCode = 4321;
        // Registers the generated code 4321 with the value 2. Checking 4321 copies that value into
        // privateTableCode.
        Host.Tap("WebServiceData.addPrivateTableNumber(2)");
        Host.Tap("WebServiceData.checkPrivateTableNumber(4321)");
        Assert.Equal(2, Game.privateTableCode);
        Host.Tap("WebServiceData.deletePrivateTableNumber");
        Host.Tap("WebServiceData.checkPrivateTableNumber(4321)");
        // After deletion, the same check sets privateTableCode to 0.
        Assert.Equal(0, Game.privateTableCode);
        Clean();
    }
}
