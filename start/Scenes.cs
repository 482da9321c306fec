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

    static readonly List<MonoBehaviour> roots = new List<MonoBehaviour>();

    // As a scene loads: the objects and their data first, then the references between them, then
    // Awake as the objects come up.
    // A level the scripts load (Application.LoadLevel) is built again as its program's scene.
    static Scenes() { EngineHost.SceneLoaded += name => Load(name == "lobby" ? "lobby" : "classic"); }

    public static void Build(string scene)
    {
        EngineHost.LoadedScene = scene;
        Load(scene);
    }

    static void Load(string scene)
    {
        roots.Clear();
        if (scene == "lobby") LobbyScene.Build(); else ClassicScene.Build();
        Open();
    }

    // Creates scene roots, one GameObject each, in the order given, not yet awake; gives the last one.
    public static MonoBehaviour Roots(params string[] names)
    {
        foreach (var name in names)
        {
            var type = Game.GetType(name);
            if (type == null) { Debug.Log("scene: " + name + " is not in the build"); continue; }
            var go = EngineHost.SceneObject(name);
            go.SetActive(false);
            roots.Add((MonoBehaviour)go.AddComponent(type));
        }
        return roots.LastOrDefault();
    }

    // A field that names a scene root's type points at that root, as the scene wired it, in place
    // of the blank placeholder the engine stand-in gave it; then the roots come up in order.
    static void Open()
    {
        foreach (var owner in EngineHost.FindObjects<MonoBehaviour>())
            for (var t = owner.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var root = roots.FirstOrDefault(r => r.GetType() == f.FieldType);
                    var old = f.GetValue(owner) as MonoBehaviour;
                    if (root == null || old == null || old == root) continue;
                    f.SetValue(owner, root);
                    if (!roots.Contains(old)) UnityEngine.Object.Destroy(old.gameObject);
                }
        foreach (var root in roots) root.gameObject.SetActive(true);
    }

    public static MonoBehaviour Find(string typeName)
    {
        return roots.FirstOrDefault(b => b != null && b.GetType().Name == typeName)
            ?? EngineHost.FindObjects<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == typeName);
    }

    // "Type.Method" or "Type.Method(arg,...)": calls the handler on the live object of that type.
    // "msg:Type,arg,..." plays the game server instead: the message is delivered on the newest
    // connection; "#5" is an int, "#5.5" a double, anything else a string; "\," is a comma inside one.
    public static object Tap(string tap)
    {
        if (tap.StartsWith("msg:"))
        {
            var parts = tap.Substring(4).Replace("\\,", "\0").Split(',').Select(a => a.Replace('\0', ',')).ToArray();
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
        var result = method.Invoke(target, values);
        // A handler that is a coroutine runs as one, as a device's message starts it.
        if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
        return result;
    }
}
