// Stand-in for the broker's TradeLogic web service (part of the broker stand-in, Broker.cs):
// a GET answers with the disco document, a SOAP 1.1 POST with the answer of the method named by
// its SOAPAction, computed from the data file and the orders and fills the trade server keeps.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Broker
{
    class WebService : IDisposable
    {
        const string Tempuri = "http://tempuri.org/";
        readonly Broker _broker;
        readonly HttpListener _listener = new HttpListener();

        public WebService(Broker broker, int port, string[] hosts)
        {
            _broker = broker;
            foreach (string host in new[] { "127.0.0.1" }.Concat(hosts))
                _listener.Prefixes.Add("http://" + host + ":" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "WebService" }.Start();
        }

        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string text;
                if (context.Request.HttpMethod == "GET")
                {
                    text = "<?xml version=\"1.0\" encoding=\"utf-8\"?><discovery xmlns=\"http://schemas.xmlsoap.org/disco/\"><soap address=\""
                        + System.Security.SecurityElement.Escape(context.Request.Url.GetLeftPart(UriPartial.Path))
                        + "\" xmlns:q1=\"http://tempuri.org/\" binding=\"q1:TradeLogicSoap\" xmlns=\"http://schemas.xmlsoap.org/disco/soap/\" /></discovery>";
                }
                else
                {
                    var request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    string method = context.Request.Headers["SOAPAction"].Trim('"').Substring(Tempuri.Length);
                    var call = (XmlElement)request.GetElementsByTagName(method, Tempuri)[0];
                    text = Envelope(method, Call(method, call));
                }
                response.ContentType = "text/xml; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(text);
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                response.StatusCode = 500;
                Console.Error.WriteLine("Broker web service: " + e);
            }
            response.Close();
        }

        static string Parameter(XmlElement call, string name)
        {
            foreach (XmlNode node in call.ChildNodes)
                if (node.LocalName == name)
                    return node.InnerText;
            return "";
        }

        /// <summary>The result of a method: string[], byte[] or a DataSet.</summary>
        object Call(string method, XmlElement call)
        {
            string userId = Parameter(call, "userid");
            string customerId = Parameter(call, "customerId");
            string customerDesc = Parameter(call, "customerDesc");
            switch (method)
            {
                case "WS_getUserInfo":
                    return DataAndSchema(Select("userInfo", "USERID", userId));
                case "WS_GetUserSetting":
                    return Select("tblUserOrderSet", "USERID", userId);
                case "WS_GetCntsizeAll":
                    return DataAndSchema(Select("tblCntsize", null, null));
                case "WS_INI":
                    return Ini();
                case "WS_GetSerialZipINI":
                    return Zip(Ini());
                case "WS_GetSerialZipFLOW_GROUP":
                    return Zip(Select("FLOW_GROUP", null, null));
                case "WS_GetSerialZipOrderReplyData":
                case "WS_GetSerialZipOrderReplyDataSpeedy":
                    return Zip(OrderHistory(customerId, customerDesc));
                case "WS_GetSerialZipMatchReplyData":
                    return Zip(FillHistory(customerId, customerDesc, true));
                case "WS_GetSerialZipMatchDetailReplyData":
                    return Zip(FillHistory(customerId, customerDesc, false));
            }
            throw new ArgumentException("no web method " + method);
        }

        /// <summary>A data set with a copy of one table of the data file, its rows filtered on a column, in any case (all rows when column is null).</summary>
        DataSet Select(string table, string column, string value)
        {
            DataTable copy = _broker.Data.Tables[table].Clone();
            foreach (DataRow row in _broker.Data.Tables[table].Rows)
                if (column == null || string.Equals(row[column].ToString(), value, StringComparison.OrdinalIgnoreCase))
                    copy.ImportRow(row);
            var set = new DataSet();
            set.Tables.Add(copy);
            return set;
        }

        static string[] DataAndSchema(DataSet set)
        {
            return new[] { set.GetXml(), set.GetXmlSchema() };
        }

        DataSet Ini()
        {
            var set = new DataSet();
            foreach (string table in new[] { "future", "option", "tblErrorMapping" })
                set.Tables.Add(_broker.Data.Tables[table].Copy());
            DataTable now = set.Tables.Add("SystemDateTime");
            now.Columns.Add("NOWDATE");
            now.Columns.Add("NOWTIME");
            now.Rows.Add(DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"));
            return set;
        }

        static byte[] Zip(DataSet set)
        {
            var zipped = new MemoryStream();
            using (var zip = new GZipStream(zipped, CompressionMode.Compress))
                new BinaryFormatter().Serialize(zip, set);
            return zipped.ToArray();
        }

        static DataTable Table(string name, string columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns.Split(' '))
                table.Columns.Add(column);
            return table;
        }

        /// <summary>CompanyID is the broker id without the FutureId in front.</summary>
        string CompanyId(Order order)
        {
            DataRow user = _broker.User(order.User);
            return order.FcmNo.Substring(user["FutureId"].ToString().Length);
        }

        static string MultipleKind(string productId)
        {
            foreach (string kind in new[] { "/", ":", "-" })
                if (productId.Contains(kind))
                    return kind;
            return "0";
        }

        DataSet OrderHistory(string customerId, string customerDesc)
        {
            DataTable table = Table("OrderReply", "orderNo orderTime investorAcno BS productId orderPrice orderQty matchQty NoMatchQty DelQty Statuscode netWorkId productKind OpenOffSetFlag OrderCondition mdate seq webcode CompanyID SUBACT multipleKind SourceCode tradedate ORDERKIND");
            lock (_broker.Sync)
                foreach (Order o in _broker.Orders)
                    if (o.InvestorAcno == customerId && o.SubAct == customerDesc)
                        table.Rows.Add(o.OrderNo, o.OrderTime, o.InvestorAcno, o.BS, o.ProductId, o.Price, o.Qty, o.MatchQty, o.NoMatchQty, o.DelQty,
                            o.Status, o.NetworkId, o.ProductKind, o.OpenOffset, o.Condition, o.OrderTime, o.Seq, o.WebCode, CompanyId(o), o.SubAct,
                            MultipleKind(o.ProductId), o.SourceCode, o.TradeDate, "1");
            var set = new DataSet();
            set.Tables.Add(table);
            return set;
        }

        /// <summary>The fills of an account: one row a fill, or with byOrder one row an order (quantities summed, price averaged).</summary>
        DataSet FillHistory(string customerId, string customerDesc, bool byOrder)
        {
            DataTable table = Table(byOrder ? "MatchReply" : "MatchDetailReply", "investorAcno orderNo matchTime BS productId MatchPrice MatchQty netWorkId productKind OpenOffSetFlag mdate webcode multipleKind CompanyID SUBACT tradedate ORDERKIND" + (byOrder ? "" : " matchseq"));
            var rows = new Dictionary<Order, DataRow>();
            lock (_broker.Sync)
                foreach (Fill f in _broker.Fills)
                {
                    Order o = f.Order;
                    if (o.InvestorAcno != customerId || o.SubAct != customerDesc)
                        continue;
                    DataRow row;
                    if (byOrder && rows.TryGetValue(o, out row))
                    {
                        int qty = int.Parse(row["MatchQty"].ToString());
                        decimal price = decimal.Parse(row["MatchPrice"].ToString());
                        row["MatchPrice"] = (price * qty + f.Price * f.Qty) / (qty + f.Qty);
                        row["MatchQty"] = qty + f.Qty;
                        continue;
                    }
                    row = table.Rows.Add(o.InvestorAcno, o.OrderNo, f.Time, o.BS, o.ProductId, f.Price, f.Qty, o.NetworkId, o.ProductKind, o.OpenOffset,
                        f.Time, o.WebCode, MultipleKind(o.ProductId), CompanyId(o), o.SubAct, o.TradeDate, "1");
                    if (byOrder)
                        rows[o] = row;
                    else
                        row["matchseq"] = f.MatchSeq;
                }
            var set = new DataSet();
            set.Tables.Add(table);
            return set;
        }

        static string Envelope(string method, object result)
        {
            var text = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                xml.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                xml.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                xml.WriteStartElement(method + "Response", Tempuri);
                xml.WriteStartElement(method + "Result", Tempuri);
                if (result is string[])
                    foreach (string s in (string[])result)
                        xml.WriteElementString("string", Tempuri, s);
                else if (result is byte[])
                    xml.WriteString(Convert.ToBase64String((byte[])result));
                else
                    ((IXmlSerializable)result).WriteXml(xml);
                xml.WriteEndDocument();
            }
            return text.ToString();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
