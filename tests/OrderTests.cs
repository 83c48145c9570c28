using System.Linq;
using System.Threading;
using Xunit;

[Collection("broker")]
public class OrderTests
{
    readonly Broker.Broker _broker;

    public OrderTests(BrokerFixture fixture)
    {
        _broker = fixture.Broker;
    }

    // orderReplyData: 0 investorAcno, 1 orderNo, 3 BS, 4 productId, 6 NoMatchQty, 7 DelQty, 9 Statuscode, 11 orderPrice, 12 orderQty
    static string[] Reply(Session s, string status, string productId)
    {
        return s.WaitForEvent("orderReplyData", r => r[9] == status && r[4] == productId);
    }

    int OrdersOf(string subAct)
    {
        lock (_broker.Sync)
            return _broker.Orders.Count(o => o.SubAct == subAct);
    }

    [Fact]
    public void LimitOrdersRestAndAMarketOrderFills()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            s.Api.ordersend("DEMO01", "TXFA7", "B", "17400", "2", "R", "");
            string[] buy = Reply(s, "0000", "TXFA7");
            s.Api.ordersend("demo01", "txfa7", "s", "17600", "1", "r", "");
            string[] sell = s.WaitForEvent("orderReplyData", r => r[9] == "0000" && r[3] == "S" && r[4] == "TXFA7");
            Assert.Equal(new[] { "DEMO01", "B", "TXFA7", "2", "0", "17400.0000", "2" }, new[] { buy[0], buy[3], buy[4], buy[6], buy[7], buy[11], buy[12] });
            Assert.Equal("委託成功", buy[8]);
            Assert.NotEqual(buy[1], sell[1]);

            s.Api.ordersend("DEMO01", "MXFL6", "B", "0", "1", "I", "");
            string[] filled = Reply(s, "0004", "MXFL6");
            string[] fill = s.WaitForEvent("matchReplyData", m => m[1] == filled[1]);
            Assert.Equal(new[] { "DEMO01", "B", "MXFL6", "17500", "1" }, new[] { fill[0], fill[3], fill[4], fill[5], fill[6] });
            Assert.Equal("0", filled[6]);
            // The device has no certificate: each order reports it and goes out unsigned.
            Assert.Equal(3, s.All("Error").Count(e => e == "CASign():[5010] 找不到符合憑證"));
        }
    }

    [Fact]
    public void OrderMistakesAreReportedAndNothingIsSent()
    {
        using (Session s = Session.LoggedIn("DEMO02", "2222"))
        {
            int before = OrdersOf("DEMO02");
            s.Api.ordersend("DEMO02", "TXFL6", "X", "17400", "1", "R", "");
            s.Api.ordersend("DEMO02", "TXFL6", "B", "", "1", "R", "");
            s.Api.ordersend("DEMO02", "TXFL6", "B", "17400", "0", "R", "");
            s.Api.ordersend("DEMO02", "TXFL6", "B", "17400", "two", "R", "");
            s.Api.ordersend("DEMO01", "TXFL6", "B", "17400", "1", "R", "");
            s.Api.ordersend("DEMO02", "TXO17500L6", "B", "0", "1", "R", "");
            Assert.Equal(new[]
            {
                "BS:X-買賣別輸入錯誤!(B/S)",
                "price:-必輸欄位!",
                "ORDQTY:0-必需大於零!",
                "ORDQTY:two-格式錯誤",
                "DEMO01該帳號不允許下單!",
                "選擇權無市價單功能!",
            }, s.All("Error").Where(e => !e.StartsWith("1000002:")));

            // DEMO02 may send 3 orders a second.
            Thread.Sleep(1100);
            for (int i = 0; i < 4; i++)
                s.Api.ordersend("DEMO02", "TXFL6", "B", "17000", "1", "R", "");
            Assert.Equal("超過委託次數!", s.All("Error").Last());
            s.WaitFor(() => s.Events("orderReplyData").Count == 3, "three replies");
            Thread.Sleep(300);
            Assert.Equal(before + 3, OrdersOf("DEMO02"));
        }
    }

    [Fact]
    public void TheDemosFourSpreadsAreTakenAsOneOrderEach()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            // As the demo builds them: 價差, 時間價差, 跨式, 轉換.
            foreach (string spread in new[] { "TXO17500/17600L6", "TXFL6/A7", "TXO17500L6:X6", "TXO17500L6-X6" })
            {
                s.Api.SpreadOrderSend("DEMO01", spread, "B", "5", "L", "1", "F", " ");
                string[] reply = Reply(s, "0000", spread);
                Assert.Equal("1", reply[6]);
            }
        }
    }

    [Fact]
    public void ARestingOrderIsChangedReducedAndCancelledThenSendsNothingMore()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            s.Api.ordersend("DEMO01", "TXFL6", "S", "17900", "3", "R", "");
            string orderNo = Reply(s, "0000", "TXFL6")[1];

            s.Api.ChangePrice("DEMO01", orderNo, "17910", "R", "L");
            string[] changed = Reply(s, "0006", "TXFL6");
            Assert.Equal(new[] { orderNo, "17910.0000", "3", "改價成功" }, new[] { changed[1], changed[11], changed[6], changed[8] });

            s.Api.deleteSend("DEMO01", "TXFL6", orderNo, "S", "17910", "1");
            string[] reduced = Reply(s, "0001", "TXFL6");
            Assert.Equal(new[] { orderNo, "2", "1", "3" }, new[] { reduced[1], reduced[6], reduced[7], reduced[12] });

            s.Api.cancelSend("DEMO01", "TXFL6", orderNo, "S", "17910");
            string[] cancelled = Reply(s, "0002", "TXFL6");
            Assert.Equal(new[] { orderNo, "0", "3", "刪單成功" }, new[] { cancelled[1], cancelled[6], cancelled[7], cancelled[8] });

            // Nothing of the order is left, so no request goes out.
            int replies = s.Events("orderReplyData").Count;
            s.Api.ChangePrice("DEMO01", orderNo, "17920", "R", "L");
            s.Api.cancelSend("DEMO01", "TXFL6", orderNo, "S", "17910");
            Thread.Sleep(500);
            Assert.Equal(replies, s.Events("orderReplyData").Count);
        }
    }

    [Fact]
    public void RestingBuyAndSellQuantitiesAreCounted()
    {
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            int wb = s.Api.getWB("DEMO01", "TXFA7"), ws = s.Api.getWS("DEMO01", "TXFA7");
            s.Api.ordersend("DEMO01", "TXFA7", "B", "17000", "2", "R", "");
            Reply(s, "0000", "TXFA7");
            s.Api.ordersend("DEMO01", "TXFA7", "S", "18000", "3", "R", "");
            Reply(s, "0000", "TXFA7");
            Assert.Equal(wb + 2, s.Api.getWB("DEMO01", "TXFA7"));
            Assert.Equal(ws + 3, s.Api.getWS("demo01", "txfa7"));
        }
    }

    [Fact]
    public void OrdersAndFillsOfAnEarlierSessionComeBackAndStillTakeReplies()
    {
        string resting, filled;
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            s.Api.ordersend("DEMO01", "TXO17600L6", "B", "70", "1", "R", "");
            resting = Reply(s, "0000", "TXO17600L6")[1];
            s.Api.ordersend("DEMO01", "MXFL6", "S", "0", "1", "I", "");
            filled = Reply(s, "0004", "MXFL6")[1];
        }
        using (Session s = Session.LoggedIn("DEMO01", "1111"))
        {
            s.Api.DoOrderReplyData("DEMO01", "", "");
            Assert.Contains(s.Events("QueryHOrderReply"), r => r[1] == resting && r[9] == "0000" && r[4] == "TXO17600L6" && r[6] == "1");
            Assert.Contains(s.Events("QueryHOrderReply"), r => r[1] == filled && r[9] == "0004");
            s.Api.DoMatchReplyData("DEMO01", "", "");
            Assert.Contains(s.Events("QueryHMatchReply"), m => m[1] == filled && m[3] == "S" && m[4] == "MXFL6" && m[6] == "1");

            // The reloaded order is matched when its reply comes.
            s.Api.cancelSend("DEMO01", "TXO17600L6", resting, "B", "70");
            Assert.Equal(resting, Reply(s, "0002", "TXO17600L6")[1]);
        }
    }
}
