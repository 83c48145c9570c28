using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using NorneTra;
using Xunit;

/// <summary>The broker stand-in, started once for the tests that use it, on the ports of its data and the web service on 2678.</summary>
public class BrokerFixture : IDisposable
{
    public readonly Broker.Broker Broker = new Broker.Broker(Path.Combine(Repo.Output, "broker.xml"), 2678);

    public void Dispose()
    {
        Broker.Dispose();
    }
}

[CollectionDefinition("broker")]
public class BrokerCollection : ICollectionFixture<BrokerFixture>
{
}

/// <summary>A NorneTraAPI as a program holds it, with everything its events raise kept in order.</summary>
public class Session : IDisposable
{
    public const string WebService = "127.0.0.1:2678";
    public readonly NorneTraAPI Api = new NorneTraAPI();
    readonly List<string[]> _events = new List<string[]>();
    readonly HashSet<string[]> _taken = new HashSet<string[]>();

    public Session()
    {
        Api.Error += msg => Add("Error", msg);
        Api.loginStatus += msg => Add("loginStatus", msg);
        Api.FutureData += (a, b, c, d, e, f) => Add("FutureData", a, b, c, d, e, f);
        Api.OptionData += (a, b, c, d, e, f, g, h) => Add("OptionData", a, b, c, d, e, f, g, h);
        Api.orderReplyData += (a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t) => Add("orderReplyData", a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t);
        Api.matchReplyData += (a, b, c, d, e, f, g, h, i, j, k, l, m) => Add("matchReplyData", a, b, c, d, e, f, g, h, i, j, k, l, m);
        Api.QueryHOrderReply += (a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t) => Add("QueryHOrderReply", a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t);
        Api.QueryHMatchReply += (a, b, c, d, e, f, g, h, i, j, k, l, m) => Add("QueryHMatchReply", a, b, c, d, e, f, g, h, i, j, k, l, m);
        Api.MarketInfoDataMatch += (a, b, c, d, e, f, g) => Add("MarketInfoDataMatch", a, b, c, d, e, f, g);
        Api.BMarketInfoDataMatch += (a, b, c, d, e, f, g) => Add("BMarketInfoDataMatch", a, b, c, d, e, f, g);
        Api.MarketInfoData += (a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u) => Add("MarketInfoData", a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u);
        Api.BMarketInfoData += (a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u) => Add("BMarketInfoData", a, b, c, d, e, f, g, h, i, j, k, l, m, n, o, p, q, r, s, t, u);
    }

    /// <summary>Logs in and waits until the three server links are up.</summary>
    public static Session LoggedIn(string user, string password)
    {
        var session = new Session();
        session.Api.login(user, password, WebService);
        Assert.True(session.Api.loginStatusFlag, string.Join(" | ", session.All("Error").Concat(session.All("loginStatus"))));
        session.WaitFor(() => session.Api.TradeConnection && session.Api.MarketInfoConnection && session.Api.AccountRequestConnection, "the server links");
        return session;
    }

    void Add(string name, params string[] args)
    {
        lock (_events)
            _events.Add(new[] { name }.Concat(args).ToArray());
    }

    /// <summary>The arguments of every event of that name so far.</summary>
    public List<string[]> Events(string name)
    {
        lock (_events)
            return _events.Where(e => e[0] == name).Select(e => e.Skip(1).ToArray()).ToList();
    }

    public List<string> All(string name)
    {
        return Events(name).Select(e => e[0]).ToList();
    }

    public void Clear()
    {
        lock (_events)
            _events.Clear();
    }

    public void WaitFor(Func<bool> condition, string what)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 15, "timed out waiting for " + what);
            Thread.Sleep(50);
        }
    }

    /// <summary>Waits for the first event of that name, not taken by an earlier call, whose arguments pass the test, and takes it.</summary>
    public string[] WaitForEvent(string name, Func<string[], bool> test)
    {
        string[] found = null;
        WaitFor(() =>
        {
            lock (_events)
                found = _events.FirstOrDefault(e => e[0] == name && !_taken.Contains(e) && test(e.Skip(1).ToArray()));
            return found != null;
        }, name);
        _taken.Add(found);
        return found.Skip(1).ToArray();
    }

    public void Dispose()
    {
        Api.logout();
    }
}
