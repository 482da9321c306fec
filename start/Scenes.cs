// The scenes' part, which the engine scenes held: each program's root objects (the real classes),
// found by name in the game's assembly, and the taps a player makes on scene-wired buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static readonly Assembly Game = Assembly.Load("Game");

    static readonly Dictionary<string, string[]> roots = new Dictionary<string, string[]>
    {
        // The Player.IO lobby: the services first, then every page the Displayer shows, then the
        // loading page's LoadResources, which starts the chain.
        { "lobby", new[] { "Displayer", "PlayerProfile", "LoadAssets", "TeenPattiInternet", "TeenPattiServer",
            "TeenPattiPlayerInApp", "GTPVideoAds", "TeenPattiRules", "ErrorPopup", "LoadingPage", "LoginPage", "MenuPage",
            "PopupPanelPage", "ConnectingPage", "ReconnectingPage", "ChipsProcessPage", "GamePlayThreeCard",
            "GamePlayMenuPage", "GamePlaySixCard", "NoLimitPage", "VariationPanel", "VariationPage", "PrivateTable",
            "InAppPage", "FlashInApp", "GlobalInAppPage", "GlobalShopPage", "RuningOutPage", "InAppComplete",
            "SuperDealPage", "MembershipPage", "NotEnoughPage", "NoLimitBonusPage", "DailyRewardPage", "BonusPage",
            "VideoAdPopup", "LeaderboardPage", "InvitePage", "RateusPage", "SupportPage", "SettingPage", "SoundPage",
            "ChangeDetailPage", "AboutPage", "LanguagePage", "InboxPage", "ComingSoonPage", "ChatPage", "FortuneWheel",
            "ForceSideShowPage", "TableInfoPage", "TransparentPage", "WinnerPage", "LoadResources" } },
        { "classic", new string[0] },
    };

    // Creates the scene's roots, one GameObject each, in the order listed.
    public static void Build(string scene)
    {
        foreach (var name in roots[scene])
        {
            var type = Game.GetType(name);
            if (type == null) { Debug.Log("scene " + scene + ": " + name + " is not in the build"); continue; }
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(EngineHost.SceneObject(name), null);
        }
    }

    public static MonoBehaviour Find(string typeName)
    {
        return EngineHost.FindObjects<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == typeName);
    }

    // "Type.Method" or "Type.Method(arg,...)": calls the handler on the live object of that type.
    public static object Tap(string tap)
    {
        string call = tap, argtext = null;
        int open = tap.IndexOf('(');
        if (open > 0) { call = tap.Substring(0, open); argtext = tap.Substring(open + 1).TrimEnd(')'); }
        int dot = call.LastIndexOf('.');
        var target = Find(call.Substring(0, dot));
        if (target == null) { Debug.Log("tap " + tap + ": no " + call.Substring(0, dot) + " in the scene"); return null; }
        string[] args = string.IsNullOrEmpty(argtext) ? new string[0] : argtext.Split(',');
        var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == call.Substring(dot + 1) && m.GetParameters().Length == args.Length);
        if (method == null) { Debug.Log("tap " + tap + ": no such handler"); return null; }
        var values = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, args[i].Trim()) : Convert.ChangeType(args[i].Trim(), p.ParameterType)).ToArray();
        return method.Invoke(target, values);
    }
}
