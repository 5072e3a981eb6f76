// The game server stand-in, run inside the test process. The game's HTTP reaches it through the
// proxy setting: http_proxy when the tests run with it, else 127.0.0.1:18080.
using System;
using System.IO;
using System.Net;
using System.Net.Http;

public static class Servers
{
    static GameServer shared;
    static readonly Uri proxy = new Uri(Environment.GetEnvironmentVariable("http_proxy") ?? "http://127.0.0.1:18080");

    // The server at the proxy's port, answering version 18.
    public static GameServer Shared
    {
        get
        {
            if (shared == null)
            {
                shared = Start(proxy.Port, "18");
            }
            HttpClient.DefaultProxy = new WebProxy(proxy);
            return shared;
        }
    }

    static GameServer Start(int port, string version)
    {
        var server = new GameServer(port, version, Path.Combine(Path.GetTempPath(), "gameserver-tests-" + Guid.NewGuid().ToString("N")));
        server.StartAsync().Wait();
        return server;
    }

    // Points the game's HTTP at a server with another version until the returned object is disposed.
    public static IDisposable UseVersion(string version)
    {
        var server = Start(proxy.Port + 1, version);
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + (proxy.Port + 1));
        return new Restore(server);
    }

    sealed class Restore : IDisposable
    {
        readonly GameServer server;
        public Restore(GameServer server) { this.server = server; }
        public void Dispose()
        {
            server.StopAsync().Wait();
            HttpClient.DefaultProxy = new WebProxy(proxy);
        }
    }
}
