// Stand-in for the broker's side of Program: the TradeLogic SOAP web service and the trade,
// market-data and account servers, all on 127.0.0.1, answering from one data file
// (broker.xml). It keeps the orders it takes, so replies, fills, the order and fill history
// and the positions follow from what the API sent. It is not the broker's software: it does
// what the API's calls need and no more.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;

namespace Broker
{
    public class Broker : IDisposable
    {
        /// <summary>The data file's tables: userInfo, tblUserOrderSet, future, option, tblErrorMapping, tblCntsize, FLOW_GROUP.</summary>
        public readonly DataSet Data = new DataSet();
        /// <summary>Guards the orders and fills, which the servers and the web service share.</summary>
        public readonly object Sync = new object();
        public readonly List<Order> Orders = new List<Order>();
        public readonly List<Fill> Fills = new List<Fill>();
        public readonly string TradeDate = DateTime.Now.ToString("yyyyMMdd");

        readonly List<IDisposable> _parts = new List<IDisposable>();

        /// <summary>Starts the web service on webPort (for 127.0.0.1 and each of hosts) and the servers on the ports of the data.</summary>
        public Broker(string dataFile, int webPort, params string[] hosts)
        {
            // The API finds an option by its strike as a number, as in the broker's own table.
            Data.Tables.Add("option").Columns.Add("Strike_Price", typeof(decimal));
            Data.ReadXml(dataFile, XmlReadMode.InferSchema);
            DataRow servers = Data.Tables["userInfo"].Rows[0];
            _parts.Add(new WebService(this, webPort, hosts));
            _parts.Add(new TradeServer(this, int.Parse(servers["TradeServerPort"].ToString())));
            _parts.Add(new MarketServer(this, int.Parse(servers["MarketInfoServerPort"].ToString())));
            _parts.Add(new AccountServer(this, int.Parse(servers["AccountReguestServerPort"].ToString())));
        }

        public DataRow User(string userId)
        {
            foreach (DataRow row in Data.Tables["userInfo"].Rows)
                if (string.Equals(row["USERID"].ToString(), userId, StringComparison.OrdinalIgnoreCase))
                    return row;
            return null;
        }

        /// <summary>The future or option row of a product id, or null.</summary>
        public DataRow Product(string productId)
        {
            foreach (string table in new[] { "future", "option" })
                foreach (DataRow row in Data.Tables[table].Rows)
                    if (row["Commodity_Id"].ToString() == productId)
                        return row;
            return null;
        }

        /// <summary>The price of the last fill of a product, else its reference price.</summary>
        public decimal LastPrice(DataRow product)
        {
            lock (Sync)
                for (int i = Fills.Count - 1; i >= 0; i--)
                    if (Fills[i].Order.ProductId == product["Commodity_Id"].ToString())
                        return Fills[i].Price;
            return decimal.Parse(product["RefPrice"].ToString());
        }

        public void Dispose()
        {
            foreach (IDisposable part in _parts)
                part.Dispose();
        }

        /// <summary>Broker.exe [data file] [web port] [host name...]: runs until it is stopped.</summary>
        static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "broker.xml");
            int port = args.Length > 1 ? int.Parse(args[1]) : 2678;
            string[] hosts = new string[Math.Max(0, args.Length - 2)];
            Array.Copy(args, Math.Min(2, args.Length), hosts, 0, hosts.Length);
            using (new Broker(data, port, hosts))
            {
                Console.WriteLine("Broker stand-in: web service on port " + port + ", servers of " + data);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    public class Order
    {
        public string User, Seq, FcmNo, OrderNo, InvestorAcno, SubAct, ProductId, BS, OrderType, ProductKind,
            OpenOffset, Condition, NetworkId, WebCode, Status, OrderTime, SourceCode, TradeDate;
        public decimal Price;
        public int Qty, MatchQty, NoMatchQty, DelQty;
    }

    public class Fill
    {
        public Order Order;
        public string MatchSeq, Time;
        public decimal Price;
        public int Qty;
    }
}
