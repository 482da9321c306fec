using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using PlayerIOClient;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

// L12–L14 from the menu: the shop and its offers through the billing check, the bonuses (the
// hundred bonus at a no-limit table), the rewarded video; the host plays the game server.
public class LobbyShopTests
{
    Connection server;

    static PopupPanelPage Popup => Page<PopupPanelPage>();
    string Sent() { return string.Join(";", server.Sent.Select(m => m.ToString())); }

    // A guest on the menu, its row and detail as the game server keeps them. Billing's purchases
    // and listeners outlive EngineHost.Reset (as the Play Store's do): a fresh store first.
    void AtMenu()
    {
        foreach (var f in typeof(AndroidInAppPurchaseManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (f.GetValue(null) is IList list) list.Clear();
            else if (f.GetValue(null) is IDictionary owned) owned.Clear();
            else if (f.FieldType != typeof(int)) f.SetValue(null, null);
        Login("tester@gmail.com");
        server = PlayerIOHost.Connections.Last();
        Player("tester", "tester", 100000);
        Deliver("PlayerDetail", "tester", "100000", "0", "tester", "tester", "tester", "", "", 5, 5, "", -1, 0, 0, 0.0);
        EngineHost.RunSeconds(2);
    }

    static string Chips => Row("UserDetails", "tester").GetString("chips");

    void DeliverTime(string type, DateTime t)
    {
        Deliver(type, "tester", t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        EngineHost.RunSeconds(2);
    }

    // A tap that starts a purchase; the server answers the check at once (the menu reconnects
    // when no answer comes within a second).
    void Buy(Action tap)
    {
        tap();
        EngineHost.RunSeconds(0.2f);
        Deliver("SuccessClientData", "tester");
        EngineHost.RunSeconds(2);
    }

    [Fact]
    public void AShopPackIsRefusedUnpaidAndCreditedOnceTheTestPaysForIt()
    {
        AtMenu();
        Host.Tap("MenuPage.BuyChipsOperation");
        Assert.True(Shown<InAppPage>());
        Assert.Equal(new[] { "chips_pack_1", "chips_pack_2", "chips_pack_3", "hammer_pack_1", "hammer_pack_2" }, Page<InAppPage>().inapps.Select(p => p.inappid));
        var pack = EngineHost.FindObjects<InAppBtn>().Single(b => b.inapdata.inappid == "chips_pack_2");

        Buy(() => Press(pack));
        Assert.Contains("msg[CheckInAppResponse]()", Sent());
        Assert.True(Shown<PopupPanelPage>());
        Assert.Equal("InApp Failed", Popup.titletext.text);
        Assert.DoesNotContain("Validation", Sent());

        AndroidInAppPurchaseManager.MarkPaidForTest("chips_pack_2");
        Buy(() => Press(pack));
        Assert.Contains("msg[AndroidInAppValidation](\"{\"orderId\":\"GPA.0000-0000-0000-00001\",\"productId\":\"chips_pack_2\"", Sent());
        Assert.DoesNotContain("InAppAdd", Sent());
        Deliver("SuccessInApp", "tester");
        Assert.EndsWith("msg[InAppAdd](\"60500000\", 0, 0)", Sent());   // 5.5 Cr and the pack's 10% extra
        Deliver("SendInAppAdd", "tester", "60500000", 0, 0);
        Assert.Equal(" Successfully InApp ", Popup.titletext.text);
        Assert.Equal(" Chips 60500000", Popup.showtext.text);
        Clean();
    }

    // Each offer: refused unpaid, then paid by the test's own call and the credit asked of the server.
    void Offer(Action tap, string sku, string credit)
    {
        server.Sent.Clear();
        Popup.showtext.SetText("");
        Buy(tap);
        Assert.Equal("your inapp failed or canceled .", Popup.showtext.text);
        Assert.DoesNotContain("Validation", Sent());
        AndroidInAppPurchaseManager.MarkPaidForTest(sku);
        Buy(tap);
        Assert.Contains("\"productId\":\"" + sku + "\"", Sent());
        Deliver("SuccessInApp", "tester");
        Assert.Contains(credit, Sent());
        EngineHost.RunSeconds(3);
    }

    [Fact]
    public void FlashGlobalRunningOutAndMembershipOffersPassTheSameBillingCheck()
    {
        AtMenu();
        Host.Tap("MenuPage.FlashSaleOperationA");
        Assert.True(Shown<FlashInApp>());
        Offer(() => Press(EngineHost.FindObjects<FlashInAppBtn>().Single()), "flash_chips_1", "msg[InAppAdd](\"22500000\", 0, 0)");

        Host.Tap("MenuPage.GlobalOfferOperation");
        Press(EngineHost.FindObjects<GlobalInAppBtn>().Single());
        Assert.EndsWith("msg[UserGlobalPage](1)", Sent());
        Deliver("SendUserGlobalPage", "tester", 1, 3);
        Assert.True(Shown<GlobalShopPage>());
        Offer(() => Scenes.Tap("GlobalShopPage.BuyOperation"), "global_chips_1", "msg[MembershipOfferCut](1, ");

        Scenes.Tap("RuningOutPage.GetPopupData(100000)");   // as the table's "RunOutOpen" asks
        Offer(() => Scenes.Tap("RuningOutPage.BuyOperation"), "chips_pack_1", "msg[InAppAdd](\"10000000\", 0, 0)");

        Displayer.Instance.Display(typeof(MembershipPage));   // as the menu shows it to a member
        Offer(() => Scenes.Tap("MembershipPage.BuyOperation"), "membership_1", "msg[CheckMemberShipBuy]()");

        // A cheaper global offer of the same chips comes first: the tapped one is the one asked for.
        StoreText(t => t.Replace("\"GlobalOffer\": [", "\"GlobalOffer\": [ { \"id\": \"global_chips_2\", \"type\": \"chips\", \"offer\": 0, \"Price\": 100000, \"winchipsamount\": "
            + "\"2500 Cr\", \"winhammeramount\": \"0\", \"winshoesamount\": \"0\", \"RoundChipsAmount\": 25000000000, \"RoundHammerAmount\": 0, \"RoundShoesAmount\": 0 },"), AtMenu);
        Host.Tap("MenuPage.GlobalOfferOperation");
        Press(EngineHost.FindObjects<GlobalInAppBtn>().Single(b => b.inapdata.inappid == "global_chips_1"));
        Assert.EndsWith("msg[UserGlobalPage](2)", Sent());
        Clean();
    }

    [Fact]
    public void TheHourlyBonusOpensThreeHoursAfterTheLastOneAndIsClaimedThroughTheServer()
    {
        AtMenu();
        var menu = Page<MenuPage>();
        var label = Field<TextMeshProUGUI>(menu, "bonuslabel");
        var button = Field<Button>(menu, "bonusbtn");
        DeliverTime("PlayerThreeBonusTime", DateTime.Now.AddHours(-1));
        Assert.StartsWith("01:59:", label.text);
        Assert.False(button.interactable);

        DeliverTime("PlayerThreeBonusTime", DateTime.Now.AddHours(-3).AddMinutes(-1));
        Assert.Equal("COLLECT", label.text);
        Assert.True(button.interactable);
        Buy(() => Scenes.Tap("MenuPage.BonusOperation"));
        Assert.Contains(", 10000, 1)", Sent().Split(';').Single(m => m.StartsWith("msg[SetHourBonus]")));
        Deliver("SendHourBonusAdded", "tester");
        EngineHost.RunSeconds(2);
        Assert.True(Shown<BonusPage>());
        Assert.StartsWith("02:59:", label.text);
        Assert.False(button.interactable);
        Clean();
    }

    [Fact]
    public void TheDailyBonusComesADayAfterTheLastAndTheFestivalDayAndTheMonthsRewardPayTheirChips()
    {
        AtMenu();
        DeliverTime("PlayerDailyBonus", DateTime.Now.AddDays(-1).AddMinutes(-1));
        EngineHost.RunSeconds(1);   // the menu waits two seconds before it shows the day's bonus
        Assert.True(Shown<DailyRewardPage>());
        Assert.Contains("msg[SetDailyBonus](", Sent());
        Assert.EndsWith("msg[DailyPricesChips]()", Sent());

        var settings = Page<LoadResources>().defaultvalues;   // the settings text names a festival day
        settings.isFestivalAvailable = true;
        settings.festday = 14; settings.festmonth = 12; settings.festyear = 2026;
        Deliver("FestChips", "tester", 14, 12, 2026);
        EngineHost.RunSeconds(3);
        Assert.Equal("110000", Chips);
        Assert.Equal("Festival Reward", Popup.titletext.text);

        settings.isRewardAvailable = true;   // and the month's reward, with the chips the server now sends
        settings.rewardmonth = 12; settings.rewardyear = 2026;
        Deliver("PlayerDetail", "tester", "110000", "0", "tester", "tester", "tester", "", "", 5, 5, "", -1, 0, 0, 0.0);
        Deliver("RewardDay", "tester", 20, 11, 2026);   // the first login falls outside the month: nothing
        EngineHost.RunSeconds(3);
        Assert.Equal("110000", Chips);
        Deliver("RewardDay", "tester", 20, 12, 2026);
        EngineHost.RunSeconds(3);
        Assert.Equal("120000", Chips);
        Assert.Equal("Monthly Reward", Popup.titletext.text);
        Clean();
    }

    [Fact]
    public void AtANoLimitTableTheGamesPlayedShowAndTheHundredBonusIsClaimed()
    {
        AtMenu();
        Host.Tap("MenuPage.NoLimitPopupOpen", 1);
        Host.Tap("NoLimitPage.TwoFiftyOperation", 3);
        server = PlayerIOHost.Connections.Last();
        Deliver("NoLimitPlayed", "tester", 4);
        Assert.True(Shown<NoLimitBonusPage>());
        Assert.Equal("4", Field<TextMeshProUGUI>(Page<NoLimitBonusPage>(), "countertext").text);
        Host.Tap("GamePlayThreeCard.HundredBonusOperation", 0.2f);
        Assert.EndsWith("msg[NoLimitClaim](\"100\")", Sent());
        Deliver("NoLimitClaimBonusAdded", "tester", "100");
        Assert.Equal(100100, PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
        Assert.Equal("Hundred Bonus", Popup.titletext.text);
        Clean();
    }

    [Fact]
    public void ARewardedVideoPaysTheVideoBonusSevenTimesADay()
    {
        AtMenu();
        Row("UserDetails", "tester").Set("AvatarID", 4).Save();   // the avatar the player chose stays through the saves
        for (int i = 0; i < 8; i++)
        {
            Host.Tap("VideoAdPopup.VideoAdsOpreation", 0.2f);
            Assert.EndsWith("msg[VideoAdConnection]()", Sent());
            Deliver("TakeVideoAdConnection", "14");
            EngineHost.RunSeconds(4);   // the next ad loads three seconds after one closes
        }
        Assert.Equal(7, EngineHost.Log.Count(l => l.StartsWith("AdMob rewarded video shown")));
        Assert.Equal("135000", Chips);
        Assert.Equal("5000", Page<VideoAdPopup>().chipstext.text);
        Assert.Equal("Limit Over pls try after a day.", Popup.showtext.text);

        Host.Tap("GTPVideoAds.ShowAd", 0.2f);   // the next day
        Deliver("TakeVideoAdConnection", "15");
        EngineHost.RunSeconds(2);
        Assert.Equal("140000", Chips);
        Assert.Equal(4, Row("UserDetails", "tester").GetInt("AvatarID"));
        Clean();
    }
}
