// The lobby scene's part: its root objects and the scene data the jobs read.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class LobbyScene
{
    public static void Build()
    {
        // The services first, then every page the Displayer shows, then the loading page's
        // LoadResources, which starts the chain.
        Scenes.Roots("Displayer", "PlayerProfile", "LoadAssets", "TeenPattiInternet", "TeenPattiServer",
            "TeenPattiPlayerInApp", "GTPVideoAds", "TeenPattiRules", "ErrorPopup", "LoadingPage", "LoginPage", "MenuPage",
            "PopupPanelPage", "ConnectingPage", "ReconnectingPage", "ChipsProcessPage", "GamePlayThreeCard",
            "GamePlayMenuPage", "GamePlaySixCard", "NoLimitPage", "VariationPanel", "VariationPage",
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

        // The table's five seats (seat 0 the local player's) in its page, three card images each, and
        // the card faces: a sprite for each rank of each suit, plain and as a joker.
        var table = (GamePlayThreeCard)Scenes.Find("GamePlayThreeCard");
        var faces = ScriptableObject.CreateInstance<CardSprites>();
        faces.jokercard = new Card { cardsuit = SUIT.JOKER, cardsprite = new Sprite { name = "JOKER" } };
        List<T> Suit<T>(SUIT suit) where T : Card, new() => System.Enum.GetValues(typeof(CARDRANK)).Cast<CARDRANK>().Take(13)
            .Select(r => new T { cardrank = r, cardsuit = suit, cardsprite = new Sprite { name = r + "" + suit + (typeof(T) == typeof(JokerCard) ? "JOKER" : "") } }).ToList();
        (faces.spadecard, faces.heartcard, faces.clubcard, faces.diamondcard) = (Suit<Card>(SUIT.SPADE), Suit<Card>(SUIT.HEART), Suit<Card>(SUIT.CLUB), Suit<Card>(SUIT.DIAMOND));
        (faces.spadejokers, faces.heartjokers, faces.clubjokers, faces.diamondjokers) = (Suit<JokerCard>(SUIT.SPADE), Suit<JokerCard>(SUIT.HEART), Suit<JokerCard>(SUIT.CLUB), Suit<JokerCard>(SUIT.DIAMOND));
        for (int i = 0; i < 5; i++)
        {
            var seat = EngineHost.SceneObject("Seat" + i);
            seat.transform.SetParent(table.hidedobject.transform, false);
            var player = seat.AddComponent<TeenPattiPlayer>();
            player.carddb = faces;
            // The deal's and the flip's speeds; the pack overlay down, and the other seats down until someone sits there.
            (player.animspeed, player.scalespeed, player.rotatespeed) = (2, 5, 5);
            player.packobject.SetActive(false);
            player.pivot.SetActive(i == 0);
            player.cardimages = Enumerable.Range(1, 3).Select(k => { var card = EngineHost.SceneObject("Card" + k); card.transform.SetParent(seat.transform, false); card.AddComponent<CardScaleUpDown>(); return card.AddComponent<Image>(); }).ToList();
            table.teenpattiplayers.Add(player);
            // The seat's animation objects, hidden templates cloned as each throw, bet or show flies, carry
            // their animators, which point at the table and this seat.
            foreach (var (part, type) in new[] { ("playertopot", typeof(ChipsAnimator)), ("pottoplayer", typeof(ChipsAnimator)), ("showanimcontrol", typeof(ShowAnimator)),
                ("sideshowanimcontrol", typeof(SideShowAnimator)), ("hammeranimcontrol", typeof(HammerAnimator)), ("shoeprefab", typeof(ShoeAnimator)), ("forcetextanimator", typeof(ForceSideShowAnimator)) })
            {
                var template = (GameObject)typeof(TeenPattiPlayer).GetField(part, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
                template.SetActive(false);
                var animator = template.AddComponent(type);
                foreach (var f in type.GetFields().Where(f => f.FieldType == typeof(TeenPattiPlayer)))
                {
                    Object.Destroy(((Component)f.GetValue(animator)).gameObject);
                    f.SetValue(animator, player);
                }
            }
        }
        // The no-limit and variation stakes, their locks hidden; those that lock by chips listed in the order
        // of their thresholds (250 … 1 crore).
        foreach (var page in new MonoBehaviour[] { Scenes.Find("NoLimitPage"), Scenes.Find("VariationPanel") })
        {
            var stakes = page.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(Button)).ToList();
            stakes.ForEach(f => ((Button)f.GetValue(page)).transform.FindChild("lock").gameObject.SetActive(false));
            page.GetType().GetField("chipsList").SetValue(page, new[] { "twofifty", "fivethousand", "fiftythousand", "fivelakh", "twentyfivelakh", "onecrore" }
                .Select(n => stakes.First(f => f.Name.StartsWith(n)).GetValue(page)).Cast<Button>().ToArray());
        }

        // The menu's private table button opens the private table popup, down until then.
        var popup = EngineHost.SceneObject("PrivateTable");
        popup.SetActive(false);
        popup.AddComponent<PrivateTable>();
        ((MenuPage)Scenes.Find("MenuPage")).tableobject = popup;

        // The private table's four tiers, one a PVT_* room (PRIVATETHOUSAND, …TWOTHOUSAND, …SEVENFIVEHUNDRED,
        // …FIVELAKH): boot as named, pot limit and max bet as in the shipped PrivateTable.xml (x4000, x256).
        var pvt = (PrivateTableDatas)typeof(PrivateTable).GetField("pvttable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Scenes.Find("PrivateTable"));
        pvt.privatetablerecords = new List<TableData>();
        foreach (long boot in new[] { 1000, 2000, 7500, 500000 })
            pvt.privatetablerecords.Add(new TableData { minbootamount = "" + boot, potlimit = "" + boot * 4000, maxbet = "" + boot * 256 });

        // The player records' indexes as the game's Player.IO admin panel defined them: the
        // leaderboard, richest first, and the admin panel's searches by referral code and name.
        PlayerIOClient.PlayerIOHost.DefineIndex("UserDetails", "Leaderboard", "LChips", true);
        PlayerIOClient.PlayerIOHost.DefineIndex("UserDetails", "ReferalID", "ReferalCode");
        PlayerIOClient.PlayerIOHost.DefineIndex("UserDetails", "NameIndex", "PlayerName");

        // The menu's admin panel, whose result rows (a hidden template) pick into the menu's
        // referral panel, and the table chat: its input field, then its preset messages, each a
        // button over its text.
        var panel = (PanelBoard)Scenes.Roots("PanelBoard");
        var row = (GameObject)typeof(Board).GetField("rowprefab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel.board);
        row.AddComponent<UerData>();
        row.SetActive(false);
        var chat = (Chattting)Scenes.Roots("Chattting");
        chat.parentOfChatButtons.transform.SetParent(chat.transform.Find("BG/InputField").parent, false);
        foreach (var preset in new[] { "Hello", "Best of luck", "Well played" })
        {
            var button = new GameObject(preset).AddComponent<Button>();
            button.transform.SetParent(chat.parentOfChatButtons.transform, false);
            var text = new GameObject("Text").AddComponent<Text>();
            text.transform.SetParent(button.transform, false);
            text.text = preset;
        }

        // The rate-us page's five ratings (plain and tapped star art), the avatars a player picks
        // from, and the table's four signal bars.
        var rate = (RateusPage)Scenes.Find("RateusPage");
        for (int i = 0; i < 5; i++)
        {
            rate.images.Add(new GameObject("Rating" + i).AddComponent<Image>());
            rate.origsprites.Add(new Sprite { name = "star" + i });
            rate.tapsprites.Add(new Sprite { name = "star" + i + "tapped" });
        }
        var load = (LoadResources)Scenes.Find("LoadResources");
        for (int i = 0; i < 4; i++) load.profiles.Add(new Sprite { name = "avatar" + i });
        var server = (TeenPattiServer)Scenes.Find("TeenPattiServer");
        for (int i = 0; i < 4; i++) server.towerlines.Add(new GameObject("Bar" + i).AddComponent<Image>());
        // The table page the server finds itself on its first table: the scene leaves it empty.
        Object.Destroy(server.rtest.gameObject);
        server.rtest = null;
    }
}
