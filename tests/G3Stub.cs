using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

// The tests share one process-wide setting (TORRORIO_G3) and one started program: run them one by one.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One G3 stand-in for the whole test run, on a free loopback port, with its own work folder.</summary>
static class G3Stub
{
    public static readonly string Address;
    public static readonly string Work = Path.Combine(Path.GetTempPath(), "torrorio-g3-" + Guid.NewGuid().ToString("N"));
    static readonly G3Server server;

    static G3Stub()
    {
        Address = "http://127.0.0.1:" + FreePort() + "/G3";
        server = new G3Server(Address, Path.Combine(AppContext.BaseDirectory, "data"), Work);
        server.Start();
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Points the program at the stand-in.</summary>
    public static void Use()
    {
        Environment.SetEnvironmentVariable("TORRORIO_G3", Address);
    }
}
