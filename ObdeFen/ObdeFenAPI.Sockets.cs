/*
 * Manages three TCP links, for market data, trades and accounts. Each one is built by an enable
 * method that creates a TcpClient, wires its events to handlers here and connects, and each is
 * torn down on false by closing it and unhooking the same handlers. On connect each link sends a
 * connect frame built by _ReplyIntegration; the market and account links first hand the client
 * that object's ack frame as the handshake buffer. Market frames starting with '#' are queued to
 * _MarketParser, and parseMarketInfoData turns match and depth records into handler events. Trade
 * replies refresh _Now and the trade date on _ReplyIntegration, account position replies go to
 * parseAccountPositionResponse, and parseReplyData merges order replies into _OrderReply under its
 * lock.
 */
using System;

using System.Text;

using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using com.solnobex.tool;
using com.solnobex.net;
using com.solnobex.BI;
using Account = com.solnobex.BI.Account;
namespace  ObdeFen
{
    public partial class ObdeFenAPI
    {

        /// <summary>
        /// Passing true builds a new client, hooks all five events before calling Connect so the
        /// handlers are in place when connected or Error fires, and connects to the market host.
        /// Passing false on a null client does nothing. A non-numeric port makes int.Parse throw
        /// before Connect, and that exception, like any other here, is reported through
        /// errorMessage rather than rethrown.
        /// </summary>
        private void enabledMarketInfoSocket(bool bol_status)
        {
            try
            {
                if (bol_status)
                {
                    _MarketAPClient = new TcpClient();
                    _MarketAPClient.ReconnectTime = 2;
                    _MarketAPClient.Error += new TcpClient.ErrorHandler(_MarketAPClient_Error);
                    _MarketAPClient.Disconnected += new TcpClient.disconnectedHandler(_MarketAPClient_Disconnected);
                    _MarketAPClient.Received += new TcpClient.ReceivedHandler(_MarketAPClient_Received);
                    _MarketAPClient.connected += new TcpClient.connectedHandler(_MarketAPClient_connected);
                    _MarketAPClient.Sended += new TcpClient.SendedHandler(_MarketAPClient_Sended);
                    _MarketAPClient.Connect(_MarketInfoServerIp, int.Parse(_MarketInfoServerPort));
                }
                else
                {
                    if (_MarketAPClient != null)
                    {
                        // Close comes before the handlers are removed, so any Disconnected event
                        // raised during Close still reaches its handler. Each -= builds a new
                        // delegate, which still removes the earlier one because delegates compare
                        // equal by target and method.
                        _MarketAPClient.Close();
                        _MarketAPClient.Error -= new TcpClient.ErrorHandler(_MarketAPClient_Error);
                        _MarketAPClient.Disconnected -= new TcpClient.disconnectedHandler(_MarketAPClient_Disconnected);
                        _MarketAPClient.Received -= new TcpClient.ReceivedHandler(_MarketAPClient_Received);
                        _MarketAPClient.connected -= new TcpClient.connectedHandler(_MarketAPClient_connected);
                        _MarketAPClient.Sended -= new TcpClient.SendedHandler(_MarketAPClient_Sended);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("enabledMarketInfoSocket():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Logs the decoded outgoing frame as ASCII text. Reassigning buffer only changes the local
        /// reference, and the handler returns null on every call.
        /// </summary>
        private byte[] _MarketAPClient_Sended(TcpClient s, byte[] buffer)
        {
            buffer = SockClientParserFunction.DecodeData(buffer);
            _LM.WriteLog("MarketAPClientLog", "sended" + Encoding.ASCII.GetString(buffer));
            return null;
        }
        private void _MarketAPClient_connected(TcpClient s)
        {
            try
            {
                // The ack frame is given to the client before the connect frame, which carries a
                // single empty entry, is sent. _MarketParser.ReRegisterALL then runs on every
                // connect, reconnects included.
                _MarketAPClient.HandShakeBuffer = this._ReplyIntegration.CombineAck();
                _MarketAPClient.Send(SockClientParserFunction.EncodeData(this._ReplyIntegration.CombineConnect(new string[] { "" })));

                //ReRegister
                _MarketParser.ReRegisterALL();
                _LM.WriteLog("MarketAPClientLog", "行情連線成功");
            }
            catch (Exception ex)
            {
                _LM.WriteLog("MarketAPClientLog", "_MarketAPClient_Received:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
            }
        }
        private void _MarketAPClient_Received(TcpClient s, byte[] buffer)
        {
            try
            {
                // The payload runs from byte 50 to the byte before the last. A 60-byte frame gives
                // 60-51 = 9 characters at offsets 50 to 58. A frame shorter than 51 bytes makes
                // GetString throw, and the catch logs it.
                buffer = SockClientParserFunction.DecodeData(buffer);

                string DSData = Encoding.ASCII.GetString(buffer, 50, buffer.Length - 50 - 1);
                // Only frames whose first decoded byte is '#' reach the parser queue. A frame with
                // any other head byte is dropped after decoding, with no log entry.
                if (buffer[0] == '#')
                {
                    _MarketParser.PutData2Queue(DSData);
                }

            }
            catch (Exception ex)
            {
                _LM.WriteLog("MarketAPClientLog", "_MarketAPClient_Received:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
            }
        }

        /// <summary>
        /// Only logs that the market link closed; no state is reset here.
        /// </summary>
        private void _MarketAPClient_Disconnected(TcpClient Tcp)
        {
            _LM.WriteLog("MarketAPClientLog", "行情連線已關閉");
        }

        private void _MarketAPClient_Error(TcpClient s, string msg)
        {
            _LM.WriteLog("MarketAPClientLog", "錯誤" + msg);
        }

        /// <summary>
        /// Follows the market link's build-and-teardown pattern against the trade host, with
        /// handlers that log to TradeAPClientLog.
        /// </summary>
        private void enabledTradeSocket(bool bol_status)
        {
            try
            {
                if (bol_status)
                {
                    _TradeAPClient = new TcpClient();
                    _TradeAPClient.ReconnectTime = 2;
                    _TradeAPClient.Error += new TcpClient.ErrorHandler(_TradeAPClient_Error);
                    _TradeAPClient.Disconnected += new TcpClient.disconnectedHandler(_TradeAPClient_Disconnected);
                    _TradeAPClient.Received += new TcpClient.ReceivedHandler(_TradeAPClient_Received);
                    _TradeAPClient.connected += new TcpClient.connectedHandler(_TradeAPClient_connected);
                    _TradeAPClient.Sended += new TcpClient.SendedHandler(_TradeAPClient_Sended);
                    _TradeAPClient.Connect(_TradeServerIp, int.Parse(_TradeServerPort));
                }
                else
                {
                    if (_TradeAPClient != null)
                    {
                        _TradeAPClient.Close();
                        _TradeAPClient.Error -= new TcpClient.ErrorHandler(_TradeAPClient_Error);
                        _TradeAPClient.Disconnected -= new TcpClient.disconnectedHandler(_TradeAPClient_Disconnected);
                        _TradeAPClient.Received -= new TcpClient.ReceivedHandler(_TradeAPClient_Received);
                        _TradeAPClient.connected -= new TcpClient.connectedHandler(_TradeAPClient_connected);
                        _TradeAPClient.Sended -= new TcpClient.SendedHandler(_TradeAPClient_Sended);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("enabledTradeSocket():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Logs each outgoing trade frame after decoding it with the common parser, and returns
        /// null every time.
        /// </summary>
        private byte[] _TradeAPClient_Sended(TcpClient s, byte[] buffer)
        {

            _LM.WriteLog("TradeAPClientLog", Encoding.ASCII.GetString(SockClientParserFunction.DecodeData(buffer)));
            return null;
        }
        private void _TradeAPClient_connected(TcpClient s)
        {
            try
            {
                // Builds one connect entry per order setting row, in row order. With no rows the
                // array is empty and the connect frame carries no entries.
                string[] aa = new string[_OrderSettingData.Rows.Count];

                for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                {
                    DataRow dr = _OrderSettingData.Rows[i];
                    // Each entry is FutureId, Company and CustomerId, each trimmed and joined with
                    // no separator, then followed by seven spaces. For example, "F", "C01" and
                    // "123" give "FC01123" plus seven spaces.
                    aa[i] = dr["FutureId"].ToString().Trim() + dr["Company"].ToString().Trim() + dr["CustomerId"].ToString().Trim() + "".PadLeft(7, ' ');
                }

                // Only the first entry is logged, and the length check stops an empty table from
                // indexing aa[0].
                if (aa.Length > 0)
                {
                    _LM.WriteLog("TradeAPClientLog", aa[0]);
                }

                // Unlike the market and account links, the trade link sets no handshake buffer
                // before this send.
                byte[] bBuffer = SockClientParserFunction.EncodeData(this._ReplyIntegration.CombineConnect(aa));
                _TradeAPClient.Send(bBuffer);

                _LM.WriteLog("TradeAPClientLog", "交易連線成功");


            }
            catch (Exception ex)
            {
                _LM.WriteLog("TradeAPClientLog", "mobj_TradeAPClient_connected:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
            }
        }
        /// <summary>
        /// Every step sits in one try, so a failed decode, reply parse or substring stops
        /// processing for this frame only and is logged to TradeAPClientLog.
        /// </summary>
        private void _TradeAPClient_Received(TcpClient s, byte[] buffer)
        {
            try
            {
                // Trade replies are decoded with Account.AccountSockClientParserFunction, then
                // _ReplyIntegration.Received turns the frame into the buffer read below. The
                // sequence is taken from that result.
                buffer = Account.AccountSockClientParserFunction.DecodeData(buffer);

                byte[] reBuffer = this._ReplyIntegration.Received(buffer);

                string seq = SockClientParserFunction.getSOLNOBEXRawDataNewSeq(reBuffer);

                string DTime = "";
                // For Alive and Connected frames the payload after the 50-byte header (minus the
                // trailing byte) holds a yyyyMMddHHmmssfff timestamp, and this refreshes _Now from
                // it.
                switch (reBuffer[0])
                {
                    case SockClientParserFunction.SOLNOBEXSocketHead.Alive:
                        DTime = Encoding.Default.GetString(reBuffer, 50, reBuffer.Length - 51);
                        _Now = TransferString2Datetime(DTime);
                        break;
                    case SockClientParserFunction.SOLNOBEXSocketHead.Connected:
                        DTime = Encoding.Default.GetString(reBuffer, 50, reBuffer.Length - 51);
                        // For Connected the 17-character timestamp is followed by an 8-character
                        // trade date. That date feeds later network-id keys, so a short payload
                        // throws and leaves Tradedate unchanged.
                        _Now = TransferString2Datetime(DTime.Substring(0, 17));
                        this._ReplyIntegration.Tradedate = DTime.Substring(17, 8);
                        break;
                }
                // Every reply, Alive and Connected frames included, is logged as its sequence
                // followed by the full reply text.
                _LM.WriteLog("TradeAPClientReplyLog", seq + Encoding.Default.GetString(reBuffer));
            }
            catch (Exception ex)
            {
                _LM.WriteLog("TradeAPClientLog", "mobj_TradeAPClient_Received:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
            }
        }


        /// <summary>
        /// Parses the 17-digit yyyyMMddHHmmssfff form with the invariant culture. AssumeUniversal
        /// reads the text as UTC and AdjustToUniversal keeps the result in UTC. Text of any other
        /// length, or with a non-digit, makes ParseExact throw; the catch logs it and the method
        /// then returns the local DateTime.Now.
        /// </summary>
        private DateTime TransferString2Datetime(string fff)
        {
            try
            {
                string[] formats = {"yyyyMMddHHmmssfff"};
                System.Globalization.DateTimeStyles styles = System.Globalization.DateTimeStyles.AdjustToUniversal|System.Globalization.DateTimeStyles.AssumeUniversal ;
                
                System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
                return System.DateTime.ParseExact(fff, formats, invariantCulture, styles);
            }
            catch (Exception ex)
            {
                _LM.WriteLog("DataAgentLog", ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
            return DateTime.Now;
        }

        private void _TradeAPClient_Disconnected(TcpClient Tcp)
        {
            _LM.WriteLog("TradeAPClientLog", "交易連線已關閉");
        }

        private void _TradeAPClient_Error(TcpClient s, string msg)
        {
            _LM.WriteLog("TradeAPClientLog", "錯誤" + msg);
        }


        /// <summary>
        /// Follows the same pattern against the account host, hooking Sended first. Its connect
        /// handler below starts the position query once the link is up.
        /// </summary>
        public void enabledAccountRequestSocket(bool bol_status)
        {
            try
            {
                if (bol_status)
                {
                    _AccountAPClient = new TcpClient();
                    _AccountAPClient.ReconnectTime = 2;
                    _AccountAPClient.Sended += new TcpClient.SendedHandler(_AccountAPClient_Sended);
                    _AccountAPClient.Error += new TcpClient.ErrorHandler(_AccountAPClient_Error);
                    _AccountAPClient.Disconnected += new TcpClient.disconnectedHandler(_AccountAPClient_Disconnected);
                    _AccountAPClient.Received += new TcpClient.ReceivedHandler(_AccountAPClient_Received);
                    _AccountAPClient.connected += new TcpClient.connectedHandler(_AccountAPClient_connected);
                    _AccountAPClient.Connect(_AccountReguestServerIp, int.Parse(_AccountReguestServerPort));
                }
                else
                {
                    if (_AccountAPClient != null)
                    {
                        _AccountAPClient.Close();
                        _AccountAPClient.Sended -= new TcpClient.SendedHandler(_AccountAPClient_Sended);
                        _AccountAPClient.Error -= new TcpClient.ErrorHandler(_AccountAPClient_Error);
                        _AccountAPClient.Disconnected -= new TcpClient.disconnectedHandler(_AccountAPClient_Disconnected);
                        _AccountAPClient.Received -= new TcpClient.ReceivedHandler(_AccountAPClient_Received);
                        _AccountAPClient.connected -= new TcpClient.connectedHandler(_AccountAPClient_connected);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("enabledAccountRequestSocket" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }
        private byte[] _AccountAPClient_Sended(TcpClient s, byte[] buffer)
        {
            _LM.WriteLog("AccountAPClientLog", Encoding.ASCII.GetString(SockClientParserFunction.DecodeData(buffer)));
            return null;
        }
        private void _AccountAPClient_connected(TcpClient s)
        {
            // There is no catch here. A failure in CombineAck, CombineConnect or Send leaves this
            // handler before the log line and before positions are requested.
            this._AccountAPClient.HandShakeBuffer = this._ReplyIntegration.CombineAck();
            this._AccountAPClient.Send(SockClientParserFunction.EncodeData(this._ReplyIntegration.CombineConnect(new string[] { "" })));

            _LM.WriteLog("AccountAPClientLog", "帳務連線成功");

            // On each connect, reconnects included, cached positions are cleared and requested
            // again for every order setting row.
            PositionIDQuery("");
        }
        private void _AccountAPClient_Received(TcpClient s, byte[] buffer)
        {
            // There is no catch here either. A frame that decodes to an empty array throws on
            // buffer[0].
            buffer = Account.AccountSockClientParserFunction.DecodeData(buffer);
            _LM.WriteLog("AccountAPClientReplyLog", Encoding.ASCII.GetString(buffer));


            // Account replies go through Account.Response.parseReplyData, and nothing from them is
            // passed on from here. Position replies are parsed the same way and then handed to
            // parseAccountPositionResponse. Frames with any other head byte are logged above and
            // otherwise ignored.
            switch (buffer[0])
            {
                case SockClientParserFunction.SOLNOBEXSocketHead.account:
                    buffer = Account.Response.parseReplyData(buffer);
                    break;
                case SockClientParserFunction.SOLNOBEXSocketHead.position:
                    buffer = Account.Response.parseReplyData(buffer);
                    parseAccountPositionResponse(buffer);
                    break;
            }
        }

        private void _AccountAPClient_Disconnected(TcpClient Tcp)
        {
            // Only logs the closure under a failure message; nothing is reset.
            _LM.WriteLog("AccountAPClientLog", "帳務連線失敗");
        }

        private void _AccountAPClient_Error(TcpClient s, string msg)
        {
            _LM.WriteLog("AccountAPClientLog", "錯誤" + msg);
        }



        /// <summary>
        /// Rebuilds positions from scratch. Each cache is cleared under its own lock and _RealPart
        /// rows are reset, and only then are requests sent, so replies handled by
        /// parseAccountPositionResponse land in emptied stores. The locks are taken one after
        /// another and never nested.
        /// </summary>
        private void PositionIDQuery(string AccountID)
        {
            try
            {

                lock (_PositionData)
                {
                    _PositionData.Clear();
                    _PositionKeyData.Clear();
                }

                lock (_UnLiquidationDetail)
                {
                    _UnLiquidationDetail.Clear();
                }
                lock (_UnLiquidationMain)
                {
                    _UnLiquidationMain.Clear();
                }
                lock (_RealPart)
                {
                    // Select() with no filter returns every current row. Each row's live position
                    // figures are set to the string "0", except LiquidationPL, which gets the
                    // number 0.
                    DataRow[] drs = _RealPart.Select();

                    for (int i = 0; i < drs.Length; i++)
                    {
                        drs[i].BeginEdit();
                        drs[i]["LiquidationPL"] = 0;
                        drs[i]["NowOTQtyB"] = "0";
                        drs[i]["NowOTQtyS"] = "0";
                        drs[i]["RealPrice"] = "0";
                        drs[i]["AvgCostB"] = "0";
                        drs[i]["AvgCostS"] = "0";
                        drs[i]["PriceDiffB"] = "0";
                        drs[i]["PriceDiffS"] = "0";
                        drs[i].EndEdit();
                    }
                    // NowOTQtyB and NowOTQtyS were just set to "0", so in effect this filter picks
                    // rows whose OTQty, NowOrderQty and NowMatchQty columns are also "0" on both
                    // sides. Those rows are then deleted.
                    drs = _RealPart.Select("OTQtyS = '0' and OTQtyB='0' and NowOrderQtyB='0' and NowOrderQtyS='0' and NowMatchQtyB='0' and NowMatchQtyS='0'  and NowOTQtyB='0' and NowOTQtyS='0' ");

                    // Delete removes rows added since the last AcceptChanges outright. Other rows
                    // stay in the table as Deleted until changes are accepted.
                    for (int i = 0; i < drs.Length; i++)
                        drs[i].Delete();



                }


                string firm = _FutureId.Trim() + _Company.Trim();
                string tmpStr = _WebCode.PadLeft(3, ' ');


                // One position request goes out per order setting row, with firm rebuilt from
                // _FutureId and that row's Company, so the value set before the loop is replaced
                // on the first pass. An empty table sends nothing.
                for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                {
                    DataRow dr = _OrderSettingData.Rows[i];



                    firm = _FutureId.Trim() + dr["Company"].ToString().Trim();

                    // The request is built from the firm and the row's trimmed CustomerId, then
                    // encoded with the account encoder before it is sent.
                    byte[] reBuffer = Account.Request.CombinePositionRequest("I", firm, dr["CustomerId"].ToString().Trim(), "", "", "3");

                    _AccountAPClient.Send(Account.AccountSockClientParserFunction.EncodeData(reBuffer));

                }




            }
            catch (Exception ex)
            {
                errorMessage("PositionIDQuery():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Handles one market record string. Only records starting with "2" or "5" are parsed;
        /// anything else is logged and ignored. Any exception, including a too-short record or a
        /// missing field index, stops the parse through errorMessage, and no further events are
        /// raised for that record.
        /// </summary>
        private void parseMarketInfoData(string strData)
        {

            try
            {
                _LM.WriteLog("MarketAPClientLog", "begin" + strData);
                if (strData.Substring(0, 1) == "2" || strData.Substring(0, 1) == "5")
                {
                    // The first two characters are the record type and subtype. The rest is
                    // '@'-separated, and fields[0] is the product id. A string shorter than two
                    // characters throws and ends up in the outer catch.
                    string[] fields = strData.Substring(2, strData.Length - 2).Split('@');
                    string COMMODITYID = fields[0].TrimEnd();
                    string MatchTime = "";
                    string MatchPrice = "";
                    string MatchBuyCnt = "";
                    string MatchSellCnt = "";
                    string MatchQuantity = "";
                    string MatchTotalQty = "";
                    int MatchDetailCount = 0;
                    string MatchDetail = "";
                    string SP1 = "";
                    string SQ4 = "";

                    string BP1 = "";
                    string BP2 = "";
                    string BP3 = "";
                    string BP4 = "";
                    string BP5 = "";
                    string BQ1 = "";
                    string BQ2 = "";
                    string BQ3 = "";
                    string SQ3 = "";

                    string BQ4 = "";
                    string SQ2 = "";
                    string SQ1 = "";
                    string BQ5 = "";
                    string SP2 = "";
                    string SP3 = "";
                    string SP4 = "";
                    string SP5 = "";
                    string SQ5 = "";
                    // Subtypes "1" and "7" are match records. The reads below reach fields[7], so
                    // a record with fewer than eight fields throws to the outer catch before any
                    // event.
                    if ((strData.Substring(1, 1).Trim() == "1" || strData.Substring(1, 1) == "7"))
                    {
                        // MatchTime keeps the first six characters of fields[7]; a shorter field
                        // throws.
                        MatchTime = fields[7].Substring(0, 6);
                        MatchPrice = fields[2];
                        MatchQuantity = fields[3];
                        MatchTotalQty = fields[4];
                        MatchBuyCnt = fields[5];
                        MatchSellCnt = fields[6];


                        // The check only requires more than nine fields. A record with exactly ten
                        // throws on fields[10] inside the inner try, which logs it and carries on
                        // to the summary event.
                        if (fields.Length > 9)
                        {
                            try
                            {
                                // A non-numeric count makes int.Parse throw here, and it is
                                // handled the same way. A count of zero or less skips the
                                // per-entry events.
                                MatchDetailCount = Int32.Parse(fields[9]);
                                MatchDetail = fields[10];

                                // tmpOthers is read as price:qty pairs. A count larger than the
                                // number of pairs throws, and the catch below logs it; the summary
                                // event after this block still fires.
                                if (MatchDetailCount > 0)
                                {
                                    string[] tmpOthers = MatchDetail.Split(':');
                                    // This rebuilds a running total for each match entry. sumT
                                    // starts at int(MatchTotalQty) - int(MatchQuantity)
                                    // minus the quantities of entries 1..count-1, so the first
                                    // event carries the total before them. For example, with
                                    // 100 and 5 and others "a:5:b:3:c:2" (count 3), sumT is
                                    // 95-3-2=90, and the events carry 90, then 93, then 95.
                                    int sumT = int.Parse(MatchTotalQty) - int.Parse(MatchQuantity);
                                    // The loop starts at 1. Entry 0's quantity is already outside
                                    // sumT because MatchQuantity was subtracted above, and the one below adds
                                    // the same entries back in the same order. Both loops must
                                    // cover the same range or the final total drifts.
                                    for (int i = 1; i < MatchDetailCount; i++)
                                    {
                                        int tmpint = int.Parse(tmpOthers[i * 2 + 1]);

                                        sumT = sumT - tmpint;
                                    }

                                    // The log line joins the first price, "00", the first quantity
                                    // and the starting total. It is written even when no handler
                                    // is attached.
                                    _LM.WriteLog("MarketAPClientLog", "MarketInfoDataMatch:" + COMMODITYID + " " + MatchTime + " " + tmpOthers[0].Trim() + "00" + tmpOthers[1].Trim() + sumT.ToString());
                                    // The first detail event reports entry 0's price and quantity
                                    // with "0" for both counts, and the per-entry events below do
                                    // the same. All of them go to the plain match handler, even
                                    // when the subtype is "7".
                                    if(_marketInfoDataMatchHandler!=null)
                                    //調用通知
                                        _marketInfoDataMatchHandler(COMMODITYID, MatchTime, tmpOthers[0].Trim(), "0", "0", tmpOthers[1].Trim(), sumT.ToString());
                                    for (int i = 1; i < MatchDetailCount; i++)
                                    {
                                        int tmpint = int.Parse(tmpOthers[i * 2 + 1]);

                                        sumT = sumT + tmpint;
                                        if (_marketInfoDataMatchHandler != null)
                                        _marketInfoDataMatchHandler(COMMODITYID, MatchTime, tmpOthers[i * 2].Trim(), "0", "0", tmpOthers[i * 2 + 1].Trim(), sumT.ToString());
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                _LM.WriteLog("error", "matchdetail" + ex.Message + ex.StackTrace.ToString() + ex.Source.Trim());
                            }
                        }

                        // Subtype "7" goes to the B handler and "1" to the plain one. Both carry the
                        // same seven fields, but the quantities come from fields[3] and [4] while
                        // the counts come from [5] and [6], so the argument order differs from the
                        // array order.
                        if (strData.Substring(1, 1) == "7")
                        {
                            if (_bMarketInfoDataMatchHandler != null)
                            {
                                _bMarketInfoDataMatchHandler(COMMODITYID, MatchTime, MatchPrice, MatchBuyCnt, MatchSellCnt, MatchQuantity, MatchTotalQty);
                            }
                        }
                        else
                        {
                            if (_marketInfoDataMatchHandler != null)
                                _marketInfoDataMatchHandler(COMMODITYID, MatchTime, MatchPrice, MatchBuyCnt, MatchSellCnt, MatchQuantity, MatchTotalQty);
                        }

                    }
                    else if ((strData.Substring(1, 1).Trim() == "2" || strData.Substring(1, 1) == "8"))
                    {
                        // For subtypes "2" and "8" each price sits at an odd index and its quantity
                        // at the next even one: bids in fields 1 to 10, asks in 11 to 20. A record
                        // with fewer than 21 parts throws before any event is raised.
                        BP1 = fields[1];
                        BP2 = fields[3];
                        BP3 = fields[5];
                        BP4 = fields[7];
                        BP5 = fields[9];

                        BQ1 = fields[2];
                        BQ2 = fields[4];
                        BQ3 = fields[6];
                        BQ4 = fields[8];
                        BQ5 = fields[10];

                        SP1 = fields[11];
                        SP2 = fields[13];
                        SP3 = fields[15];
                        SP4 = fields[17];
                        SP5 = fields[19];

                        SQ1 = fields[12];
                        SQ2 = fields[14];
                        SQ3 = fields[16];
                        SQ4 = fields[18];
                        SQ5 = fields[20];

                        // "8" goes to the B depth handler with no log line. "2" goes to the plain
                        // handler and is logged only when that handler is attached.
                        if (strData.Substring(1, 1) == "8")
                        {
                            if (_bMarketInfoDataHandler != null)
                            {
                                _bMarketInfoDataHandler(COMMODITYID, BP1, BP2, BP3, BP4, BP5, BQ1, BQ2, BQ3, BQ4, BQ5, SP1, SP2, SP3, SP4, SP5, SQ1, SQ2, SQ3, SQ4, SQ5);
                            }
                        }
                        else
                        {
                            if (_marketInfoDataHandler != null)
                            {
                                _LM.WriteLog("MarketAPClientLog", "MarketInfoData:" + COMMODITYID + " " + BP1 + BP2 + BP3 + BP4 + BP5 + BQ1 + BQ2 + BQ3 + BQ4 + BQ5 + SP1 + SP2 + SP3 + SP4 + SP5 + SQ1 + SQ2 + SQ3 + SQ4 + SQ5);
                                //調用通知.
                                _marketInfoDataHandler(COMMODITYID, BP1, BP2, BP3, BP4, BP5, BQ1, BQ2, BQ3, BQ4, BQ5, SP1, SP2, SP3, SP4, SP5, SQ1, SQ2, SQ3, SQ4, SQ5);
                            }
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("parseMarketInfoData():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }






        /// <summary>
        /// Merges one order reply into _OrderReply. It looks for an existing row by sequence, then
        /// falls back to the network-id key, or for web code "LIV" to BROKERID plus order number.
        /// It then updates that row, or adds a new one indexed under all three keys, and in both
        /// cases raises _orderReplyDataHandler with values read back from the row. Lookup and
        /// change happen inside lock (_OrderReply), so two calls of this method cannot both miss
        /// the lookup and add two rows.
        /// </summary>
        private void parseReplyData(ReplyUIObject.ReplyEventArgs ee)
        {
            try
            {
                string seq = ee.SEQ.Trim();
                string orderNo = ee.ORDERNO;
                string orderTime = ee.ORDERTIME;
                string investorAcno = ee.INVESTORACNO;
                string BS = ee.BS;
                string productId = ee.PRODUCTID;
                decimal orderPrice = ee.ORDERPRICE;
                int orderQty = ee.ORDERQTY;
                int matchQty = ee.MATCHQTY;
                int noMatchQty = ee.NOMATCHQTY;
                int delQty = ee.DELQTY;
                string statuscode = ee.STATUSCODE;
                string netWorkId = ee.NETWORKID;
                string productKind = ee.PRODUCTKIND;
                string openOffsetFlag = ee.OPENOFFSETFLAG;
                string orderCondition = ee.ORDERCONDITION;
                string dtrade = ee.DTRADE;
                // webCode and source are trimmed for building keys, while the netWorkId stored in
                // the row keeps the reply's untrimmed text.
                string webCode = ee.WEBCODE.Trim();
                string source = ee.NETWORKID.Trim();

                string multipleKind = ee.MULTIPLEKIND;
                string SourceCode = ee.SOURCECODE;
                // multipleName stays empty, so getOrderStatus always receives "" as its second
                // argument.
                string multipleName = "";
                string FCMNO = ee.BROKERID;

                string tradeDate = ee.TRADEDATE;
                string orderKind = ee.ORDERKIND;
                string mDate = ee.MDATE;

                DataRow dr = null;
                lock (_OrderReply)
                {
                    // An empty sequence skips the sequence index. A non-empty sequence that is not
                    // found falls through to the same secondary lookup.
                    if (seq != "")
                    {
                        dr = SearchBySEQ(seq);

                        if (dr == null)
                        {
                            if (webCode != "LIV")
                            {
                                // The key is tradeDate, webCode and source joined. With web code
                                // "ABC" and network id " N1 ", it is the trade date followed by
                                // "ABCN1".
                                dr = SearchByNetWorkID(tradeDate + webCode + source);
                            }
                            else
                            {
                                // For "LIV" the key is BROKERID followed by the raw order number.
                                // This matches the key given to AddOrderNoData below, since FCMNO
                                // holds BROKERID.
                                dr = SearchByOrderNo(ee.BROKERID + orderNo);
                            }
                        }



                    }
                    else
                    {
                        if (webCode != "LIV")
                        {
                            dr = SearchByNetWorkID(tradeDate + webCode + source);
                        }
                        else
                        {
                            dr = SearchByOrderNo(ee.BROKERID + orderNo);
                        }
                    }
                    if (dr != null)
                    {
                        // An update rewrites the status, price and quantity columns but leaves
                        // investorAcno, BS, productId, productKind, seq, multipleKind, SourceCode
                        // and FCMNO as first recorded. dtrade is rewritten only for "N" or "Y", so
                        // any other flag keeps the previous text.
                        dr.BeginEdit();
                        dr["orderNo"] = orderNo;
                        dr["orderTime"] = orderTime;
                        dr["matchQty"] = matchQty;
                        dr["NoMatchQty"] = noMatchQty;
                        dr["DelQty"] = delQty;
                        dr["orderStatus"] = getOrderStatus(statuscode, multipleName);
                        dr["Statuscode"] = statuscode;
                        dr["netWorkId"] = netWorkId;
                        dr["orderPrice"] = orderPrice;
                        dr["orderQty"] = orderQty;
                        dr["OpenOffSetFlag"] = openOffsetFlag.Trim();
                        dr["OrderCondition"] = orderCondition;
                        dr["webcode"] = webCode;

                        if (dtrade.Trim() == "N")
                        {
                            dr["dtrade"] = "非當沖";
                        }
                        else if (dtrade.Trim() == "Y")
                        {
                            dr["dtrade"] = "當沖";
                        }

                        dr["tradedate"] = tradeDate;
                        dr["ORDERKIND"] = orderKind;

                        dr["mdate"] = mDate;

                        dr.EndEdit();

                        // The event mixes row values with investorAcno, BS and productId taken
                        // from this reply rather than from the row.
                        if (_orderReplyDataHandler != null)
                            _orderReplyDataHandler(investorAcno, dr["orderNo"].ToString(), dr["orderTime"].ToString(), BS, productId.Trim(), dr["matchQty"].ToString(), dr["NoMatchQty"].ToString(), dr["DelQty"].ToString(), dr["orderStatus"].ToString(), dr["Statuscode"].ToString(), dr["netWorkId"].ToString(), dr["orderPrice"].ToString(), dr["orderQty"].ToString(), dr["OpenOffSetFlag"].ToString(), dr["OrderCondition"].ToString(), dr["dtrade"].ToString(), dr["mdate"].ToString(), dr["multipleName"].ToString(), dr["tradedate"].ToString(), dr["ORDERKIND"].ToString());

                    }
                    else
                    {

                        // A new row is filled from this reply. dtrade keeps the column default
                        // when the flag is neither "N" nor "Y", and multipleName is never set
                        // here.
                        dr = _OrderReply.NewRow();




                        dr["orderNo"] = orderNo;
                        dr["orderTime"] = orderTime;
                        dr["investorAcno"] = investorAcno;
                        dr["BS"] = BS;
                        dr["productId"] = productId.Trim();
                        dr["orderPrice"] = orderPrice;
                        dr["orderQty"] = orderQty;
                        dr["matchQty"] = matchQty;
                        dr["NoMatchQty"] = noMatchQty;
                        dr["DelQty"] = delQty;
                        dr["orderStatus"] = getOrderStatus(statuscode, multipleName);
                        dr["Statuscode"] = statuscode;
                        dr["netWorkId"] = netWorkId;
                        dr["productKind"] = productKind;
                        dr["OpenOffSetFlag"] = openOffsetFlag.Trim();
                        dr["OrderCondition"] = orderCondition;
                        if (dtrade.Trim() == "N")
                        {
                            dr["dtrade"] = "非當沖";
                        }
                        else if (dtrade.Trim() == "Y")
                        {
                            dr["dtrade"] = "當沖";
                        }
                        dr["seq"] = seq;
                        dr["mdate"] = mDate;
                        dr["tradedate"] = tradeDate;
                        dr["ORDERKIND"] = orderKind;
                        dr["webcode"] = webCode.Trim();

                        dr["multipleKind"] = multipleKind;
                        dr["SourceCode"] = SourceCode;
                        dr["FCMNO"] = FCMNO;


                        // The row is added to the table before the three index entries are
                        // written, all under the same lock. A later reply can then find it by
                        // sequence, by network-id key or by broker plus order number.
                        _OrderReply.Rows.Add(dr);


                        AddSeqData(seq, dr);
                        AddNetWorkIDData(tradeDate + webCode + source, dr);
                        AddOrderNoData(FCMNO + orderNo, dr);


                        // This method never assigns dr["multipleName"], so the event reports that
                        // column's default.
                        if (_orderReplyDataHandler != null)
                            _orderReplyDataHandler(investorAcno, dr["orderNo"].ToString(), dr["orderTime"].ToString(), BS, productId.Trim(), dr["matchQty"].ToString(), dr["NoMatchQty"].ToString(), dr["DelQty"].ToString(), dr["orderStatus"].ToString(), dr["Statuscode"].ToString(), dr["netWorkId"].ToString(), dr["orderPrice"].ToString(), dr["orderQty"].ToString(), dr["OpenOffSetFlag"].ToString(), dr["OrderCondition"].ToString(), dr["dtrade"].ToString(), dr["mdate"].ToString(), dr["multipleName"].ToString(), dr["tradedate"].ToString(), dr["ORDERKIND"].ToString());
                    }

                }

            }
            catch (Exception ex)
            {
                errorMessage("parseReplyData():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }




    }
}
