// Part of the broker stand-in (Broker.cs): the trade server. It speaks the frames whose
// layouts stand at the top of com/solnobex/BI/ReplyIntegration.cs: Connecting is answered
// with Connected (time and trade date), then Alive every few seconds; each order frame gets a
// reply, sent to every client whose customer keys hold the order's account. A new limit order
// rests (0000); a new order at price 0 for a product of the data file fills at once at its
// reference price (0004, with the fill); a resting order can be changed (0006), reduced (0001) or
// cancelled (0002); a request for an order number it does not hold, or that no longer rests,
// gets the error E0008.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using com.solnobex.BI.Account;

namespace Broker
{
    class TradeServer : FrameServer
    {
        static readonly int[] OrderWidths = { 1, 1, 7, 6, 7, 7, 20, 1, 1, 12, 4, 1, 1, 6, 3 };
        int _orders;
        int _fills;

        public TradeServer(Broker broker, int port) : base(broker, port, 5000)
        {
        }

        protected override void Tick()
        {
            SendToConnected(c => c.Send(AccountSockClientParserFunction.SOLNOBEXSocketHead.Alive, Now17()));
        }

        static string[] Fields(string body)
        {
            var fields = new string[OrderWidths.Length];
            int at = 0;
            for (int i = 0; i < OrderWidths.Length; i++)
            {
                fields[i] = body.Substring(at, OrderWidths[i]).Trim();
                at += OrderWidths[i];
            }
            return fields;
        }

        static string Price(decimal price)
        {
            return (price < 0 ? "-" : "+") + Math.Abs(price).ToString("000000.0000", CultureInfo.InvariantCulture);
        }

        protected override void Received(Client client, byte[] frame, string body)
        {
            switch (frame[0])
            {
                case AccountSockClientParserFunction.SOLNOBEXSocketHead.Connecting:
                    client.Send(AccountSockClientParserFunction.SOLNOBEXSocketHead.Connected, Now17() + Broker.TradeDate);
                    break;
                case AccountSockClientParserFunction.SOLNOBEXSocketHead.GeneralTrade:
                case AccountSockClientParserFunction.SOLNOBEXSocketHead.CATrade:
                    Order(client, Encoding.ASCII.GetString(frame, 18, 8).Trim(), Encoding.ASCII.GetString(frame, 46, 1).Trim(), Fields(body));
                    break;
            }
        }

        void Order(Client client, string seq, string sourceCode, string[] f)
        {
            string exectype = f[0];
            decimal price = decimal.Parse(f[9], CultureInfo.InvariantCulture);
            int qty = int.Parse(f[10]);
            lock (Broker.Sync)
            {
                if (exectype == "0")
                {
                    DataRow user = Broker.User(client.User);
                    var order = new Order
                    {
                        User = client.User, Seq = seq, FcmNo = f[2], OrderNo = "X" + (++_orders).ToString("00000"), InvestorAcno = f[4],
                        SubAct = f[5], ProductId = f[6], BS = f[7], OrderType = f[8], Price = price, Qty = qty, NoMatchQty = qty,
                        Condition = f[11], OpenOffset = f[12], ProductKind = f[1], NetworkId = _orders.ToString("000000"),
                        WebCode = user == null ? "" : user["WebCode"].ToString(), SourceCode = sourceCode,
                        OrderTime = DateTime.Now.ToString("HHmmss"), TradeDate = Broker.TradeDate, Status = "0000",
                    };
                    Broker.Orders.Add(order);
                    DataRow product = Broker.Product(order.ProductId);
                    if (price == 0 && product != null)
                        Fill(order, decimal.Parse(product["RefPrice"].ToString()));
                    else
                        Reply(order, order.Seq, "0000", "");
                    return;
                }
                Order held = Broker.Orders.Find(o => o.FcmNo == f[2] && o.OrderNo == f[3]);
                if (held == null || held.NoMatchQty == 0)
                {
                    var refused = new Order { FcmNo = f[2], OrderNo = f[3], InvestorAcno = f[4], SubAct = f[5], Price = price, Qty = qty, NetworkId = f[13], WebCode = f[14], OrderTime = DateTime.Now.ToString("HHmmss") };
                    Reply(refused, seq, "E0008", "");
                    return;
                }
                switch (exectype)
                {
                    case "M":
                        held.Price = price;
                        held.Status = "0006";
                        break;
                    case "5":
                        int reduce = Math.Min(qty, held.NoMatchQty);
                        held.NoMatchQty -= reduce;
                        held.DelQty += reduce;
                        held.Status = "0001";
                        break;
                    case "4":
                        held.DelQty += held.NoMatchQty;
                        held.NoMatchQty = 0;
                        held.Status = "0002";
                        break;
                    default:
                        Reply(held, seq, "E0008", "");
                        return;
                }
                Reply(held, held.Seq, held.Status, "");
            }
        }

        void Fill(Order order, decimal price)
        {
            var fill = new Fill { Order = order, Price = price, Qty = order.NoMatchQty, MatchSeq = (++_fills).ToString("0000000000"), Time = DateTime.Now.ToString("HHmmssfff") };
            Broker.Fills.Add(fill);
            order.MatchQty += fill.Qty;
            order.NoMatchQty = 0;
            order.Status = "0004";
            Reply(order, order.Seq, order.Status, fill.MatchSeq + Price(fill.Price) + fill.Qty.ToString("0000") + fill.Time);
        }

        /// <summary>Sends a reply ('R'), or a fill ('M') when the fill's fields are given, to the clients of the order's account.</summary>
        void Reply(Order o, string seq, string status, string fill)
        {
            string body = (fill == "" ? "R" : "M") + seq.PadRight(8) + o.FcmNo.PadRight(7) + o.OrderNo.PadRight(6) + status.PadRight(7) + Price(o.Price)
                + o.Qty.ToString("0000") + o.MatchQty.ToString("0000") + o.NoMatchQty.ToString("0000") + o.DelQty.ToString("0000")
                + o.NetworkId.PadRight(6) + o.WebCode.PadRight(3) + o.OrderTime.PadRight(6) + fill;
            string key = o.FcmNo + o.InvestorAcno + o.SubAct.PadRight(7);
            SendToConnected(c =>
            {
                if (Array.IndexOf(c.Customers, key) >= 0)
                    c.Send(AccountSockClientParserFunction.SOLNOBEXSocketHead.GeneralTrade, body);
            });
        }
    }
}
