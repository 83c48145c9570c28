// Part of the broker stand-in (Broker.cs): the market-data server. After a client's Connecting
// frame it sends, about once a second, for every product of the data file a trade (I020, kind
// '1') and a 5-level book (I080, kind '2') and the same pair as I022/I082 (kinds '7', '8'), in
// frames whose HEAD is '#'. Prices come from the product's last fill, else its reference price.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Broker
{
    class MarketServer : FrameServer
    {
        int _volume;

        public MarketServer(Broker broker, int port) : base(broker, port, 1000)
        {
        }

        protected override void Received(Client client, byte[] frame, string body)
        {
        }

        static string Text(decimal d)
        {
            return d.ToString("0.####", CultureInfo.InvariantCulture);
        }

        protected override void Tick()
        {
            var records = new List<string>();
            string time = DateTime.Now.ToString("HHmmssff");
            _volume++;
            foreach (string table in new[] { "future", "option" })
                foreach (DataRow product in Broker.Data.Tables[table].Rows)
                {
                    string id = product["Commodity_Id"].ToString();
                    decimal price = Broker.LastPrice(product);
                    string trade = id + "@" + _volume + "@" + Text(price) + "@1@" + _volume + "@" + _volume + "@" + _volume + "@" + time;
                    var book = new List<string> { id };
                    for (int level = 1; level <= 5; level++)
                        book.AddRange(new[] { Text(price - level), (level * 10).ToString() });
                    for (int level = 1; level <= 5; level++)
                        book.AddRange(new[] { Text(price + level), (level * 10).ToString() });
                    records.Add("21" + trade);
                    records.Add("22" + string.Join("@", book));
                    records.Add("57" + trade);
                    records.Add("58" + string.Join("@", book));
                }
            SendToConnected(c =>
            {
                foreach (string record in records)
                    c.Send((byte)'#', record);
            });
        }
    }
}
