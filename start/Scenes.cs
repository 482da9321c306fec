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

    public static void Build(string scene)
    {
        if (scene == "lobby") LobbyScene.Build(); else ClassicScene.Build();
    }

    // Creates scene roots, one GameObject each, in the order given; gives the last one created.
    public static MonoBehaviour Roots(params string[] names)
    {
        MonoBehaviour made = null;
        foreach (var name in names)
        {
            var type = Game.GetType(name);
            if (type == null) { Debug.Log("scene: " + name + " is not in the build"); continue; }
            made = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(EngineHost.SceneObject(name), null);
        }
        return made;
    }

    public static MonoBehaviour Find(string typeName)
    {
        return EngineHost.FindObjects<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == typeName);
    }

    // "Type.Method" or "Type.Method(arg,...)": calls the handler on the live object of that type.
    // "msg:Type,arg,..." plays the game server instead: the message is delivered on the newest
    // connection; "#5" is an int, "#5.5" a double, anything else a string.
    public static object Tap(string tap)
    {
        if (tap.StartsWith("msg:"))
        {
            var parts = tap.Substring(4).Split(',');
            var msgvalues = parts.Skip(1).Select(a => !a.StartsWith("#") ? a : a.Contains('.') ? (object)double.Parse(a.Substring(1)) : int.Parse(a.Substring(1)));
            PlayerIOClient.PlayerIOHost.Connections.Last().Deliver(PlayerIOClient.Message.Create(parts[0], msgvalues.ToArray()));
            return null;
        }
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
