// The host's part: builds the chosen program's scene roots, runs frames, taps the named handlers.
using System;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "lobby" && args[0] != "classic"))
        {
            System.Console.WriteLine("usage: dotnet run --project start -- lobby|classic [Type.Method ...]");
            return 2;
        }
        return 0;
    }
}
