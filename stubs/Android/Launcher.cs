// Stand-in for the Android launcher: starts the activity marked MainLauncher, then runs the text screen on
// standard input until `quit` or the end of input. Compiled into the Droid exe.
using System;
using AndroidStandIn;

internal static class Launcher
{
    private static void Main()
    {
        var screen = DeviceScreen.Start();
        Console.Write(screen.Render());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            Console.Write(screen.Run(line));
        }
        screen.Stop();
    }
}
