// The host's part: creates the chosen program's scene roots (the real classes), runs the engine
// stand-in's frames, taps the named handlers in order, and prints the log.
using System.Linq;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "lobby" && args[0] != "classic"))
        {
            System.Console.WriteLine("usage: dotnet run --project start -- lobby|classic [Type.Method[(arg,...)] ...]");
            return 2;
        }
        StandIn.LocalServer.Start();
        Scenes.Build(args[0]);
        EngineHost.RunSeconds(10);
        foreach (var tap in args.Skip(1))
        {
            System.Console.WriteLine("> " + tap);
            Scenes.Tap(tap);
            EngineHost.RunSeconds(10);
        }
        System.Console.WriteLine("errors: " + EngineHost.Errors.Count);
        StandIn.LocalServer.Stop();
        return 0;
    }
}
