// The lobby scene's part: its root objects and the scene data the jobs read.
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
    }
}
