using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using com.solnobex.BI.Account;

namespace com.solnobex.BI
{
    /// <summary>
    /// 回报解码: builds the frames the API sends to the trade server and parses the frames it
    /// answers with. Every frame is the 50-byte SOLNOBEXHead (HEAD, MESSAGETIME HHmmssfff,
    /// OLDSEQ, NEWSEQ, USERID, SOURCECODE, ORDER_SRC, LENGTH = body length big-endian), the body
    /// and one byte 0x0A. Bodies are ASCII; text is padded right with blanks, numbers left with
    /// zeros, prices are a sign and 000000.0000 (12 chars).
    ///
    /// Client to server:
    ///   Connecting (1)  customer keys joined with ','
    ///   Alive (19)      17-char time yyyyMMddHHmmssfff (CombineAck, the answer to the server's Alive)
    ///   GeneralTrade (32), NEWSEQ = a new 8-digit sequence number, body = the order (78):
    ///     EXECTYPE 1 (0 new, M change price, 4 cancel, 5 reduce), PRODUCTKIND 1, FCMNO 7,
    ///     ORDERNO 6, INVESTORACNO 7, SUBACT 7, COMMODITYID 20, BS 1, ORDERTYPE 1 (L/M/P),
    ///     ORDERPRICE 12, ORDERQTY 4 (for a reduce: the lots to take off), ORDERCONDITION 1
    ///     (R/I/F), OPENOFFSETFLAG 1, NETWORKID 6, WEBCODE 3
    ///   CATrade (33), the signed order: the order (78), ID 10, SIGNLEN 4, the signature
    /// Server to client:
    ///   Connected (2)   17-char time, then the 8-char trade date
    ///   Alive (19)      17-char time
    ///   GeneralTrade (32), a reply (72) or a fill (72 + 35):
    ///     KIND 1 ('R' reply, 'M' fill), SEQ 8 (NEWSEQ of the new order it is about; for a
    ///     refused request, that request's NEWSEQ), FCMNO 7, ORDERNO 6, STATUSCODE 7 (0000 new,
    ///     0001 reduced, 0002 cancelled, 0004 filled, 0006 price changed, else an error code),
    ///     ORDERPRICE 12, ORDERQTY 4, MATCHQTY 4, NOMATCHQTY 4, DELQTY 4, NETWORKID 6, WEBCODE 3,
    ///     ORDERTIME 6 (HHmmss); a fill adds MATCHSEQ 10, MATCHPRICE 12, MATCHQTY 4 (this fill),
    ///     MATCHTIME 9 (HHmmssfff)
    /// A reply carries no product, side or account: they come from the order it is about, kept
    /// from Combine or from AddRow (the orders reloaded at login).
    /// </summary>
    public class ReplyIntegration
    {
        public delegate void ErrorEventHandler(string msg);

        public event ErrorEventHandler Error;

        public event ReceivedReturnEventHandler ReceivedReturn;

        /// <summary>
        /// 下单来源,写入表头的 SOURCECODE
        /// </summary>
        public string SourceCode = " ";

        /// <summary>
        /// 登入帐号,写入表头的 USERID
        /// </summary>
        public string UserID = "";

        /// <summary>
        /// 交易日 yyyyMMdd
        /// </summary>
        public string Tradedate = "";

        public static readonly string[] ReplyColumns =
        {
            "TRADEDATE", "ORDERNO", "ORDERTIME", "BROKERID", "INVESTORACNO", "SUBACT", "BS", "PRODUCTID", "ORDERPRICE",
            "ORDERQTY", "MATCHQTY", "NOMATCHQTY", "DELQTY", "STATUSCODE", "ORDERSTATUS", "NETWORKID", "PRODUCTKIND",
            "OPENOFFSETFLAG", "ORDERCONDITION", "ORDERTYPE", "MDATE", "SEQ", "MULTIPLEKIND", "MULTIPLENAME", "SOURCECODE",
            "ORDER_SRC", "WEBCODE", "ORDERKIND"
        };

        public static readonly string[] MatchColumns =
        {
            "INVESTORACNO", "SUBACT", "ORDERNO", "TRADEDATE", "MATCHTIME", "BS", "MATCHPRICE", "MATCHQTY", "NETWORKID",
            "PRODUCTKIND", "OPENOFFSETFLAG", "MATCHSEQ", "MDATE", "BS1", "PRODUCTID1", "MATCHPRICE1", "MATCHQTY1", "BS2",
            "PRODUCTID2", "MATCHPRICE2", "MATCHQTY2", "MULTIPLEKIND", "MULTIPLENAME", "BROKERID"
        };

        static readonly int[] OrderWidths = { 1, 1, 7, 6, 7, 7, 20, 1, 1, 12, 4, 1, 1, 6, 3 };
        static readonly int[] ReplyWidths = { 1, 8, 7, 6, 7, 12, 4, 4, 4, 4, 6, 3, 6, 10, 12, 4, 9 };

        //!委托单,以 SEQ 及 BROKERID + ORDERNO 索引
        readonly DataTable _Reply = NewTable("Reply", ReplyColumns);
        readonly DataTable _Match = NewTable("Match", MatchColumns);
        readonly Dictionary<string, DataRow> _BySeq = new Dictionary<string, DataRow>();
        readonly Dictionary<string, DataRow> _ByOrderNo = new Dictionary<string, DataRow>();
        int _seq;

        static DataTable NewTable(string name, string[] columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                Type type = typeof(string);
                if (column.EndsWith("PRICE") || column.EndsWith("PRICE1") || column.EndsWith("PRICE2"))
                    type = typeof(decimal);
                else if (column.EndsWith("QTY") || column.EndsWith("QTY1") || column.EndsWith("QTY2"))
                    type = typeof(int);
                table.Columns.Add(column, type);
            }
            return table;
        }

        static string Price(decimal price)
        {
            return (price < 0 ? "-" : "+") + Math.Abs(price).ToString("000000.0000", CultureInfo.InvariantCulture);
        }

        static string[] Split(string body, int[] widths)
        {
            var fields = new List<string>();
            int at = 0;
            foreach (int width in widths)
            {
                if (at + width > body.Length)
                    break;
                fields.Add(body.Substring(at, width).Trim());
                at += width;
            }
            return fields.ToArray();
        }

        static string MultipleKind(string productId)
        {
            foreach (string kind in new[] { "/", ":", "-" })
                if (productId.Contains(kind))
                    return kind;
            return "0";
        }

        byte[] Frame(byte head, string newSeq, string body)
        {
            var header = new AccountSockClientParserFunction.SOLNOBEXHead
            {
                HEAD = new[] { head },
                MESSAGETIME = Encoding.ASCII.GetBytes(DateTime.Now.ToString("HHmmssfff")),
                OLDSEQ = Encoding.ASCII.GetBytes("".PadRight(8)),
                NEWSEQ = Encoding.ASCII.GetBytes(newSeq.PadRight(8)),
                USERID = Encoding.ASCII.GetBytes(UserID.PadRight(20).Substring(0, 20)),
                SOURCECODE = Encoding.ASCII.GetBytes(SourceCode.PadRight(1).Substring(0, 1)),
                ORDER_SRC = Encoding.ASCII.GetBytes(" "),
            };
            byte[] data = Encoding.ASCII.GetBytes(body);
            header.LENGTH = new[] { (byte)(data.Length >> 8), (byte)data.Length };
            byte[] head50 = AccountSockClientParserFunction.StructureToByteArray(header);
            byte[] frame = new byte[head50.Length + data.Length + 1];
            head50.CopyTo(frame, 0);
            data.CopyTo(frame, head50.Length);
            frame[frame.Length - 1] = 0x0A;
            return frame;
        }

        /// <summary>
        /// 连线电文: the keys of the customers whose replies the server is to send.
        /// </summary>
        public byte[] CombineConnect(params string[] customers)
        {
            return Frame(AccountSockClientParserFunction.SOLNOBEXSocketHead.Connecting, "", string.Join(",", customers));
        }

        /// <summary>
        /// 连线确认: the answer to the server's Alive.
        /// </summary>
        public byte[] CombineAck()
        {
            return Frame(AccountSockClientParserFunction.SOLNOBEXSocketHead.Alive, "", DateTime.Now.ToString("yyyyMMddHHmmssfff"));
        }

        /// <summary>
        /// 委托电文: a new sequence number goes into NEWSEQ and netSeq, the body into
        /// stringForConfirm (the text to sign). The order is kept so that its replies are matched.
        /// </summary>
        public byte[] Combine(string productkind, string EXECTYPE, string FCMNO, string ORDERNO, string INVESTORACNO, string SUBACT, string COMMODITYID, string BS, string ORDERTYPE, decimal ORDERPRICE, int ORDERQUANTITY, string ORDERCONDITION, string OPENOFFSETFLAG, string NETWORKID, string WEBCODE, ref string netSeq, ref string stringForConfirm)
        {
            string[] values = { EXECTYPE, productkind, FCMNO, ORDERNO, INVESTORACNO, SUBACT, COMMODITYID, BS, ORDERTYPE, Price(ORDERPRICE), ORDERQUANTITY.ToString("0000"), ORDERCONDITION, OPENOFFSETFLAG, NETWORKID, WEBCODE };
            var body = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
                body.Append((values[i] ?? "").PadRight(OrderWidths[i]).Substring(0, OrderWidths[i]));
            lock (_Reply)
            {
                netSeq = (++_seq).ToString("00000000");
                DataRow dr;
                if (EXECTYPE == "0" || !_ByOrderNo.TryGetValue(FCMNO + ORDERNO, out dr))
                {
                    dr = _Reply.NewRow();
                    dr["SEQ"] = netSeq;
                    dr["BROKERID"] = FCMNO;
                    dr["ORDERNO"] = ORDERNO;
                    dr["INVESTORACNO"] = INVESTORACNO;
                    dr["SUBACT"] = SUBACT;
                    dr["PRODUCTID"] = COMMODITYID;
                    dr["BS"] = BS;
                    dr["ORDERPRICE"] = ORDERPRICE;
                    dr["ORDERQTY"] = ORDERQUANTITY;
                    dr["PRODUCTKIND"] = productkind;
                    dr["ORDERTYPE"] = ORDERTYPE;
                    dr["ORDERCONDITION"] = ORDERCONDITION;
                    dr["OPENOFFSETFLAG"] = OPENOFFSETFLAG;
                    dr["NETWORKID"] = NETWORKID;
                    dr["WEBCODE"] = WEBCODE;
                    dr["MULTIPLEKIND"] = MultipleKind(COMMODITYID);
                    dr["MULTIPLENAME"] = "";
                    dr["SOURCECODE"] = SourceCode;
                    dr["ORDERKIND"] = "";
                    dr["TRADEDATE"] = Tradedate;
                    _Reply.Rows.Add(dr);
                }
                _BySeq[netSeq] = dr;
            }
            stringForConfirm = body.ToString();
            return Frame(AccountSockClientParserFunction.SOLNOBEXSocketHead.GeneralTrade, netSeq, stringForConfirm);
        }

        /// <summary>
        /// 签章委托电文: the order with the ID of the certificate and the signature over signedText
        /// (the order itself, so it is not sent twice).
        /// </summary>
        public byte[] CombineCA(string order, string signedText, string signature, string ID, int signatureLength, string netSeq)
        {
            string body = order + ID.PadRight(10).Substring(0, 10) + signatureLength.ToString("0000") + signature;
            return Frame(AccountSockClientParserFunction.SOLNOBEXSocketHead.CATrade, netSeq, body);
        }

        /// <summary>
        /// 加入登入时回补的委托 (a row of the order history), so that later replies to it are matched.
        /// </summary>
        public void AddRow(string futureId, DataRow row)
        {
            lock (_Reply)
            {
                DataRow dr = _Reply.NewRow();
                foreach (DataColumn column in _Reply.Columns)
                    if (row.Table.Columns.Contains(column.ColumnName) && row[column.ColumnName] != DBNull.Value)
                        dr[column] = row[column.ColumnName];
                if (row.Table.Columns.Contains("CompanyID"))
                    dr["BROKERID"] = futureId + row["CompanyID"].ToString().Trim();
                _Reply.Rows.Add(dr);
                string seq = dr["SEQ"].ToString().Trim();
                int number;
                if (seq.Length > 0)
                    _BySeq[seq] = dr;
                if (int.TryParse(seq, out number) && number > _seq)
                    _seq = number;
                _ByOrderNo[dr["BROKERID"].ToString().Trim() + dr["ORDERNO"].ToString().Trim()] = dr;
            }
        }

        public void Clear()
        {
            lock (_Reply)
            {
                _BySeq.Clear();
                _ByOrderNo.Clear();
                _Reply.Clear();
                _Match.Clear();
            }
        }

        /// <summary>
        /// 解析交易主机电文: raises ReceivedReturn for the connect, the order replies and the
        /// fills, and returns the frame.
        /// </summary>
        public byte[] Received(byte[] buffer)
        {
            try
            {
                string newSeq = SockClientParserFunction.getSOLNOBEXRawDataNewSeq(buffer);
                switch (buffer[0])
                {
                    case AccountSockClientParserFunction.SOLNOBEXSocketHead.Connected:
                        OnReceivedReturn(new ReceivedReturnEventArgs { ReceiveAcion = ReceivedAcion.SerialNumberRequest });
                        break;
                    case AccountSockClientParserFunction.SOLNOBEXSocketHead.GeneralTrade:
                        string body = Encoding.ASCII.GetString(buffer, 50, buffer.Length - 51);
                        ReceivedReturnEventArgs e = ParseReply(Split(body, ReplyWidths), newSeq);
                        if (e != null)
                            OnReceivedReturn(e);
                        break;
                }
            }
            catch (Exception ex)
            {
                OnError("Received():" + ex.Message);
            }
            return buffer;
        }

        ReceivedReturnEventArgs ParseReply(string[] f, string newSeq)
        {
            bool fill = f[0] == "M";
            if ((f[0] != "R" || f.Length < 13) && (!fill || f.Length < 17))
            {
                OnError("Received(): unknown reply " + string.Join("|", f));
                return null;
            }
            DataRow dr, match = null;
            lock (_Reply)
            {
                if (!_BySeq.TryGetValue(f[1], out dr) && !_ByOrderNo.TryGetValue(f[2] + f[3], out dr))
                {
                    OnError("Received(): no order for SEQ " + f[1] + " / " + f[2] + f[3]);
                    return null;
                }
                string status = f[4];
                dr.BeginEdit();
                // A refused request leaves the order as it was, but for the status.
                if (status.StartsWith("000"))
                {
                    dr["BROKERID"] = f[2];
                    dr["ORDERNO"] = f[3];
                    dr["ORDERPRICE"] = decimal.Parse(f[5], CultureInfo.InvariantCulture);
                    dr["ORDERQTY"] = int.Parse(f[6]);
                    dr["MATCHQTY"] = int.Parse(f[7]);
                    dr["NOMATCHQTY"] = int.Parse(f[8]);
                    dr["DELQTY"] = int.Parse(f[9]);
                    dr["NETWORKID"] = f[10];
                    dr["WEBCODE"] = f[11];
                    dr["ORDERTIME"] = f[12];
                    _ByOrderNo[f[2] + f[3]] = dr;
                }
                foreach (string column in new[] { "ORDERQTY", "MATCHQTY", "NOMATCHQTY", "DELQTY" })
                    if (dr[column] == DBNull.Value)
                        dr[column] = 0;
                if (dr["ORDERPRICE"] == DBNull.Value)
                    dr["ORDERPRICE"] = 0m;
                dr["STATUSCODE"] = status;
                dr["TRADEDATE"] = Tradedate;
                dr["MDATE"] = DateTime.Now.ToString("HH:mm:ss:fff");
                dr.EndEdit();
                if (fill)
                {
                    match = _Match.NewRow();
                    foreach (string column in new[] { "INVESTORACNO", "SUBACT", "ORDERNO", "TRADEDATE", "BS", "NETWORKID", "PRODUCTKIND", "OPENOFFSETFLAG", "MDATE", "MULTIPLEKIND", "MULTIPLENAME" })
                        match[column] = dr[column];
                    match["BROKERID"] = dr["BROKERID"];
                    match["MATCHSEQ"] = f[13];
                    match["MATCHPRICE"] = decimal.Parse(f[14], CultureInfo.InvariantCulture);
                    match["MATCHQTY"] = int.Parse(f[15]);
                    match["MATCHTIME"] = f[16];
                    _Match.Rows.Add(match);
                }
            }
            ReceivedAcion action = ReceivedAcion.ReceivedErrorReply;
            if (fill)
                action = ReceivedAcion.TradeResult;
            else if (f[4] == "0000")
                action = ReceivedAcion.ReceivedOrder;
            else if (f[4] == "0002")
                action = ReceivedAcion.ReceivedDeleteReply;
            else if (f[4].StartsWith("000"))
                action = ReceivedAcion.ReceivedReply;
            return new ReceivedReturnEventArgs
            {
                ReceiveAcion = action,
                ReplyObject = new ReplyObject { ReplyDr = dr, ReplyMatchDr = match, NewSeq = newSeq },
            };
        }

        void OnReceivedReturn(ReceivedReturnEventArgs e)
        {
            var handler = ReceivedReturn;
            if (handler != null)
                handler(e);
        }

        void OnError(string msg)
        {
            var handler = Error;
            if (handler != null)
                handler(msg);
        }
    }
}
