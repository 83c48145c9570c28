using System.Linq;
using System.Threading;
using Xunit;

[Collection("broker")]
public class MarketAndAccountTests
{
    readonly Broker.Broker _broker;

    public MarketAndAccountTests(BrokerFixture fixture)
    {
        _broker = fixture.Broker;
    }

    static readonly string[] QuoteEvents = { "MarketInfoDataMatch", "MarketInfoData", "BMarketInfoDataMatch", "BMarketInfoData" };

    [Fact]
    public void RegisteredProductsGetQuotesUntilUnregistered()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            s.Api.regItem("txfa7");
            foreach (string quote in QuoteEvents)
                s.WaitForEvent(quote, q => q[0] == "TXFA7");
            Assert.Equal(new[] { "TXFA7" }, s.Api.QueryRegItemList());
            string[] trade = s.Events("MarketInfoDataMatch")[0];
            Assert.Equal(6, trade[1].Length);
            Assert.True(decimal.Parse(trade[2]) > 17000);
            string[] book = s.Events("MarketInfoData")[0];
            Assert.True(decimal.Parse(book[1]) < decimal.Parse(book[11]), "best bid below best ask");

            s.Api.regItem("TXFA7");
            Assert.StartsWith("regItem():", s.All("Error").Last());

            s.Api.unRegItem("TXFA7");
            Assert.Null(s.Api.QueryRegItemList());
            Thread.Sleep(500);
            int seen = s.Events("MarketInfoData").Count;
            Thread.Sleep(2500);
            Assert.Equal(seen, s.Events("MarketInfoData").Count);
            Assert.All(QuoteEvents, quote => Assert.All(s.Events(quote), q => Assert.Equal("TXFA7", q[0])));
        }
    }

    /// <summary>getPosition counts against the orders a second, so it is asked at most twice a second.</summary>
    static void WaitForPosition(Session s, string product, int expected)
    {
        s.WaitFor(() =>
        {
            Thread.Sleep(500);
            return s.Api.getPosition("DEMO02", product) == expected;
        }, "position " + expected + " of " + product);
    }

    [Fact]
    public void FillsMakePositionsThatTheAccountServerReportsAgain()
    {
        using (Session s = Session.LoggedIn("DEMO02", "2222"))
        {
            Thread.Sleep(1100);
            Assert.Equal(0, s.Api.getPosition("DEMO02", "MXFL6"));
            Assert.Equal(0, s.Api.getPosition("DEMO02", "TXFA7"));
            // DEMO02 may ask 3 times a second; the fourth ask is refused and says so.
            s.Api.getPosition("DEMO02", "TXFA7");
            Assert.DoesNotContain("超過委託次數!", s.All("Error"));
            s.Api.getPosition("DEMO02", "TXFA7");
            Assert.Contains("超過委託次數!", s.All("Error"));
            Thread.Sleep(1100);

            s.Api.ordersend("DEMO02", "MXFL6", "B", "0", "2", "I", "");
            s.Api.ordersend("DEMO02", "TXFA7", "S", "0", "3", "I", "");
            s.Api.ordersend("DEMO02", "TXO17500L6", "B", "130", "1", "R", "");
            s.WaitFor(() => s.Events("matchReplyData").Count == 2, "two fills");
            WaitForPosition(s, "MXFL6", 2);
            WaitForPosition(s, "TXFA7", -3);

            // Options take no market orders: the resting option order is filled in the broker's books.
            s.WaitForEvent("orderReplyData", r => r[9] == "0000" && r[4] == "TXO17500L6");
            lock (_broker.Sync)
            {
                Broker.Order option = _broker.Orders.Last(o => o.SubAct == "DEMO02" && o.ProductId == "TXO17500L6");
                option.NoMatchQty = 0;
                _broker.Fills.Add(new Broker.Fill { Order = option, Price = 120, Qty = 1, MatchSeq = "9999999999", Time = "090000000" });
            }
            s.Api.RefreshPosition();
            WaitForPosition(s, "MXFL6", 2);
            WaitForPosition(s, "TXFA7", -3);
            WaitForPosition(s, "TXO17500L6", 1);
        }
    }

    [Fact]
    public void TheEkeyTestReportsTheDevicesRefusal()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            Assert.Equal("", s.Api.testEkeySign());
            Assert.Equal("testEkeySign():[5010] 找不到符合憑證", s.All("Error").Last());
        }
    }
}
