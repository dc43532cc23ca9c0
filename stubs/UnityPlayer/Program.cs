// Stand-in for the host's part of Unity: the console player. Update runs about 60 times a second
// on its own; commands come one a line on standard input (see Player.Run).
using System;
using System.IO;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        string data = Path.GetFullPath(args.Length > 0 ? args[0] : "playerdata");
        object gate = new object();
        Player player;
        lock (gate) player = new Player(data, Console.WriteLine);
        var frames = new Thread(() =>
        {
            while (!player.quit)
            {
                lock (gate) player.Frame();
                Thread.Sleep(Player.FrameMs);
            }
        }) { IsBackground = true };
        frames.Start();
        Console.WriteLine("TORRORIO3D player. Data in " + data + ". Commands: tap NAME, press NAME, release NAME, show, wait SECONDS, quit.");
        string line;
        while (!player.quit && (line = Console.ReadLine()) != null)
        {
            lock (gate)
            {
                try { if (!player.Run(line)) Console.WriteLine("unknown command: " + line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
        }
        return 0;
    }
}
