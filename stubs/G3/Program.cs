// Stand-in for the studio's server (G3): the console program. It listens on the loopback address
// in TORRORIO_G3 (the setting the program reads too) and writes into the work folder given as its
// argument (default: ./work).
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string address = Environment.GetEnvironmentVariable("TORRORIO_G3");
        if (address == null)
        {
            Console.Error.WriteLine("Set TORRORIO_G3 to a loopback address, e.g. http://127.0.0.1:5093/G3");
            return 2;
        }
        string work = Path.GetFullPath(args.Length > 0 ? args[0] : "work");
        using (var server = new G3Server(address, Path.Combine(AppContext.BaseDirectory, "data"), work))
        {
            server.Start();
            Console.WriteLine("G3 stand-in on " + address + ", work folder " + work + ". Enter stops it.");
            // With no input at all (started in the background), it serves until it is killed.
            if (Console.ReadLine() == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
        return 0;
    }
}
