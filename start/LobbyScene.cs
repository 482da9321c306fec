// The lobby scene's part: its root objects and the scene data the jobs read.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class LobbyScene
{
    public static void Build()
    {
        // The services first, then every page the Displayer shows, then the loading page's
        // LoadResources, which starts the chain.
        Scenes.Roots("Displayer", "PlayerProfile", "LoadAssets", "TeenPattiInternet", "TeenPattiServer",
            "TeenPattiPlayerInApp", "GTPVideoAds", "TeenPattiRules", "ErrorPopup", "LoadingPage", "LoginPage", "MenuPage",
            "PopupPanelPage", "ConnectingPage", "ReconnectingPage", "ChipsProcessPage", "GamePlayThreeCard",
            "GamePlayMenuPage", "GamePlaySixCard", "NoLimitPage", "VariationPanel", "VariationPage", "PrivateTable",
            "InAppPage", "FlashInApp", "GlobalInAppPage", "GlobalShopPage", "RuningOutPage", "InAppComplete",
            "SuperDealPage", "MembershipPage", "NotEnoughPage", "NoLimitBonusPage", "DailyRewardPage", "BonusPage",
            "VideoAdPopup", "LeaderboardPage", "InvitePage", "RateusPage", "SupportPage", "SettingPage", "SoundPage",
            "ChangeDetailPage", "AboutPage", "LanguagePage", "InboxPage", "ComingSoonPage", "ChatPage", "FortuneWheel",
            "ForceSideShowPage", "TableInfoPage", "TransparentPage", "WinnerPage", "LoadResources");

        // Every page starts hidden but the loading screen.
        foreach (var page in EngineHost.FindObjects<MonoBehaviour>())
        {
            var hidden = page.GetType().GetField("hidedobject");
            if (hidden != null && !(page is LoadResources) && !(page is LoadingPage))
                ((GameObject)hidden.GetValue(page)).SetActive(false);
        }

        // The sound asset: a clip for each sound the scripts ask for by name.
        var sounds = Scenes.Find("SoundPage") as SoundPage;
        sounds.soundasset.soundunits = new List<SoundUnit>();
        foreach (var type in new[] { "button", "chipcollect", "hit", "popup", "shoe", "sideshowaccept", "woosh", "pack", "seen" })
            sounds.soundasset.soundunits.Add(new SoundUnit { soundtype = type, clip = new AudioClip { name = type }, volume = 1 });

        // The private table's four tiers, one a PVT_* room (PRIVATETHOUSAND, …TWOTHOUSAND, …SEVENFIVEHUNDRED,
        // …FIVELAKH): boot as named, pot limit and max bet as in the shipped PrivateTable.xml (x4000, x256).
        var pvt = (PrivateTableDatas)typeof(PrivateTable).GetField("pvttable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Scenes.Find("PrivateTable"));
        pvt.privatetablerecords = new List<TableData>();
        foreach (long boot in new[] { 1000, 2000, 7500, 500000 })
            pvt.privatetablerecords.Add(new TableData { minbootamount = "" + boot, potlimit = "" + boot * 4000, maxbet = "" + boot * 256 });
    }
}
