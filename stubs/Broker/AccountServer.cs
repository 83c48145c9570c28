// Part of the broker stand-in (Broker.cs): the account server. Each position request ('P',
// SOLNOBEXPositionRequest) gets one SOLNOBEXPositionResponse frame per open position of that
// account, netted from the fills the trade server made (TOTALCNT the number of frames); an
// account without positions gets one frame with TOTALCNT 0.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using com.solnobex.BI.Account;

namespace Broker
{
    class AccountServer : FrameServer
    {
        public AccountServer(Broker broker, int port) : base(broker, port, 0)
        {
        }

        class Position
        {
            public DataRow Product;
            public int Qty;
            public decimal Cost;
        }

        protected override void Received(Client client, byte[] frame, string body)
        {
            if (frame[0] != AccountSockClientParserFunction.SOLNOBEXSocketHead.position)
                return;
            var request = new AccountSockClientParserFunction.SOLNOBEXPositionRequest();
            ParserStruct<AccountSockClientParserFunction.SOLNOBEXPositionRequest>.ByteArrayToStructure(Response.parseReplyData(frame), ref request);
            string firm = Encoding.ASCII.GetString(request.FIRM).Trim();
            string actno = Encoding.ASCII.GetString(request.ACTNO).Trim();
            string trader = Encoding.ASCII.GetString(request.TRADER).Trim();

            // Net quantity (buys positive) and the cost of what stays open, per product.
            var positions = new SortedDictionary<string, Position>();
            lock (Broker.Sync)
                foreach (Fill fill in Broker.Fills)
                {
                    Order o = fill.Order;
                    DataRow product = Broker.Product(o.ProductId);
                    if (o.InvestorAcno != actno || o.SubAct != trader || product == null)
                        continue;
                    Position p;
                    if (!positions.TryGetValue(o.ProductId, out p))
                        positions[o.ProductId] = p = new Position { Product = product };
                    int signed = o.BS == "B" ? fill.Qty : -fill.Qty;
                    if (p.Qty == 0 || Math.Sign(p.Qty) == Math.Sign(signed))
                        p.Cost += fill.Price * Math.Abs(signed);
                    else if (Math.Abs(signed) <= Math.Abs(p.Qty))
                        p.Cost -= p.Cost / Math.Abs(p.Qty) * Math.Abs(signed);
                    else
                        p.Cost = fill.Price * (Math.Abs(signed) - Math.Abs(p.Qty));
                    p.Qty += signed;
                }
            var open = new List<Position>();
            foreach (Position p in positions.Values)
                if (p.Qty != 0)
                    open.Add(p);

            var fields = new Dictionary<string, string>
            {
                { "FCODE", "QRYSKEEP" }, { "MTYPE", Encoding.ASCII.GetString(request.MTYPE) }, { "QTYPE", Encoding.ASCII.GetString(request.QTYPE) },
                { "FIRM", firm }, { "ACTNO", actno }, { "GROUP", Encoding.ASCII.GetString(request.GROUP).Trim() }, { "TRADER", trader },
                { "TOTALCNT", open.Count.ToString("0000000") }, { "COMBINATION", "0" },
            };
            if (open.Count == 0)
            {
                fields["NOWCNT"] = "0000000";
                Send(client, fields);
            }
            for (int i = 0; i < open.Count; i++)
            {
                Position p = open[i];
                bool future = p.Product.Table.TableName == "future";
                fields["NOWCNT"] = (i + 1).ToString("0000000");
                fields["PS1"] = p.Qty > 0 ? "B" : "S";
                fields["COMTYPE1"] = future ? "1" : "2";
                fields["COMNO1"] = p.Product["Class_Name"].ToString();
                fields["COMYM1"] = p.Product["Settlement_month"].ToString();
                fields["STKPRC1"] = future ? "0000000000000" : Digits((decimal)p.Product["Strike_Price"], 13, 6);
                fields["CALLPUT1"] = future ? " " : p.Product["CP"].ToString();
                fields["OTQTY1"] = Math.Abs(p.Qty).ToString("00000");
                fields["TRDPRC1"] = Digits(p.Cost / Math.Abs(p.Qty), 13, 6);
                fields["TRDDT1"] = Broker.TradeDate;
                Send(client, fields);
            }
        }

        /// <summary>A number as width digits with decimals implied places, e.g. 17500.5 (13, 6) is 0017500500000.</summary>
        static string Digits(decimal value, int width, int decimals)
        {
            decimal scaled = Math.Round(value * (decimal)Math.Pow(10, decimals));
            return scaled.ToString(new string('0', width), CultureInfo.InvariantCulture);
        }

        /// <summary>Fills every byte array of the response: the given text padded with blanks, the rest blank.</summary>
        static void Send(Client client, Dictionary<string, string> values)
        {
            object response = new AccountSockClientParserFunction.SOLNOBEXPositionResponse();
            foreach (FieldInfo field in typeof(AccountSockClientParserFunction.SOLNOBEXPositionResponse).GetFields())
            {
                int size = field.GetCustomAttribute<MarshalAsAttribute>().SizeConst;
                string value;
                values.TryGetValue(field.Name, out value);
                field.SetValue(response, Encoding.ASCII.GetBytes((value ?? "").PadRight(size).Substring(0, size)));
            }
            byte[] body = AccountSockClientParserFunction.StructureToByteArray(response);
            client.Send(AccountSockClientParserFunction.SOLNOBEXSocketHead.position, Encoding.ASCII.GetString(body));
        }
    }
}
