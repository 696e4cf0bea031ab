/*
 * Drives whole collection runs of an AppPlugin against a local HTTP site that each test starts on
 * a free port, handing its address to the plugin through the INDONETWORK_URL environment variable.
 * Plugin builds a plugin with zero waits, Run starts it and polls its session until processing
 * stops, and the tests then check the session's results, counters and logs.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Obsalin;
using Xunit;

public class CollectTests : IDisposable
{
    readonly HttpListener Site;

    public CollectTests()
    {
        int port = FreePort();
        // xUnit makes a new instance per test, so every test gets its own site, closed again by
        // Dispose.
        Site = global::Site.Program.Start(port);
        Environment.SetEnvironmentVariable("INDONETWORK_URL", "http://127.0.0.1:" + port);
    }

    public void Dispose() => Site.Close();

    static int FreePort()
    {
        // Port 0 makes the OS pick an unused loopback port; stopping the probe at once leaves that
        // port free for the next bind.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static AppPlugin Plugin(string keyword, int detailSeconds = 0)
    {
        var plugin = Ui.NewPlugin();
        var cfg = plugin.FrmPlugin.Session.Cfg;
        // Zero list and next-page waits keep runs fast; only the detail wait can be raised, which
        // the Stop test uses.
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = 0;
        cfg.IntervalDetailMin = cfg.IntervalDetailMax = detailSeconds;
        Ui.Set(plugin.FrmPlugin, "TxtKeyword", keyword);
        return plugin;
    }

    static AppSession Run(AppPlugin plugin, int limit = 10)
    {
        Ui.Set(plugin.FrmPlugin, "TxtTargetLimit", limit.ToString());
        // Start is not awaited; the loop polls IsProcessing for at most 400 × 50 ms = 20 seconds
        // before the assertion fails.
        _ = plugin.Start();
        var session = plugin.FrmPlugin.Session;
        for (int i = 0; i < 400 && session.IsProcessing; i++) Thread.Sleep(50);
        Assert.False(session.IsProcessing);
        return session;
    }

    [Fact]
    public void StartStoresLeadsWithPhonesFromBothPages()
    {
        var plugin = Plugin("STEEL");
        plugin.FrmPlugin.Session.Cfg.IsSaveOnlyHasPhone = true;
        plugin.FrmPlugin.Session.Cfg.FilterUrls = "/users/101\r\n";
        var session = Run(plugin);
        Assert.Equal(new[] { "105", "106", "108" }, session.Results.Select(l => l.Id));
        Assert.All(session.Results, l => Assert.StartsWith("+62", l.Phone));
        Assert.Equal(3, session.JmlInsert);
        Assert.Equal(3, session.JmlIgnored);
    }

    [Fact]
    public void ASecondRunUpdatesKnownLeadsAndEndsAtTheTargetLimit()
    {
        var plugin = Plugin("");
        Assert.Equal(8, Run(plugin).JmlInsert);
        // On the second run with limit 3, three known leads are updated and nothing new is
        // inserted, so the insert count and the results stay at 8.
        var session = Run(plugin, 3);
        Assert.Equal(3, session.JmlUpdate);
        Assert.Equal(8, session.JmlInsert);
        Assert.Equal(8, session.Results.Count);
    }

    [Fact]
    public void StopEndsARunningCollection()
    {
        var plugin = Plugin("", detailSeconds: 1);
        _ = plugin.Start();
        Thread.Sleep(1500);
        plugin.Stop();
        Thread.Sleep(1500);
        var session = plugin.FrmPlugin.Session;
        Assert.False(session.IsProcessing);
        Assert.True(session.JmlInsert < 8);
    }

    [Fact]
    public void ASiteThatDoesNotAnswerEndsTheRunWithALog()
    {
        // Nothing listens on a freshly probed port, so requests fail.
        Environment.SetEnvironmentVariable("INDONETWORK_URL", "http://127.0.0.1:" + FreePort());
        var session = Run(Plugin("steel"));
        Assert.StartsWith("Error", session.Logs.Last().Message);
        Assert.Empty(session.Results);
    }
}
