/*
 * Runs three TcpClient links, for market data, trading and accounts. Each is opened by an
 * enabled...Socket(true) call that wires five event handlers and connects, and is shut by a false
 * call that closes and unwires them. On connect each link sends a connect frame built by
 * _ReplyIntegration. Incoming frames are decoded, logged and dispatched: market payloads go to
 * _MarketParser's queue, trade frames update _Now and the trade date, and position replies go to
 * parseAccountPositionResponse. parseMarketInfoData turns '@'-separated quote text into match and
 * order-book callbacks. parseReplyData merges order replies into the shared _OrderReply table.
 */
using System;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;


using com.solnobex.tool;
using com.solnobex.net;

using com.solnobex.BI;

namespace NorneTra
{
    public partial class NorneTraAPI
    {
        /// <summary>
        /// 已協商初始資料
        /// </summary>
        private void INIDATA()
        {
            // The flag is true only while the stored future and option rows are being replayed to
            // the FutureData and OptionData handlers.
            _findINIdata = true;
            // Walks every stored future row even when no handler is attached. The null check sits
            // inside the loop, so with no subscriber the rows are visited and nothing is raised.
            foreach (DataRow dr in _FutureData.Rows)
            {
                // Every column is passed as its ToString() text, so a DBNull cell reaches the
                // handler as an empty string.
                if (_futureDataHandler != null)
                    _futureDataHandler(dr["Class_Name"].ToString(), dr["Commodity_Id"].ToString(), dr["Class_Description"].ToString(), dr["Settlement_month"].ToString(), dr["Max_Price"].ToString(), dr["Min_Price"].ToString());
            }
            // Option rows are replayed after all future rows, so a subscriber to both sees every
            // future before any option.
            foreach (DataRow dr in _OptionData.Rows)
            {
                // Adds the CP and Strike_Price columns, which the future handler does not receive.
                if (this._optionDataHandler != null)
                    _optionDataHandler(dr["Class_Name"].ToString(), dr["Commodity_Id"].ToString(), dr["Class_Description"].ToString(), dr["Settlement_month"].ToString(), dr["CP"].ToString(), dr["Strike_Price"].ToString(), dr["Max_Price"].ToString(), dr["Min_Price"].ToString());
            }
            // Cleared only after both tables are replayed.
            _findINIdata = false;
        }

        #region MarketInfo Socket API
        /// <summary>
        /// enabled MarketInfo Request52279
        /// </summary>
        /// <param name="bol_status">true/false=開啟或關閉</param>
        private void enabledMarketInfoSocket(bool bol_status)
        {
            // Any exception while building, wiring or connecting the client is caught here and
            // passed to errorMessage, so the caller never sees it.
            try
            {
                // True builds and connects a fresh client. False tears down whatever client the
                // field currently holds.
                if (bol_status)
                {
                    // Each true call creates a new client and stores it in the field, replacing
                    // whatever reference was there.
                    this._MarketAPClient = new TcpClient();
                    //設定client連線失敗或中斷後嘗試重新連線的時間間隔
                    this._MarketAPClient.ReconnectTime = 2;
                    //設定連線錯誤時要執行的函式
                    this._MarketAPClient.Error += new TcpClient.ErrorHandler(_MarketAPClient_Error);
                    //設定連線中斷要執行的函式
                    this._MarketAPClient.Disconnected += new TcpClient.disconnectedHandler(_MarketAPClient_Disconnected);
                    //設定收到Server端回應時要執行的函式
                    this._MarketAPClient.Received += new TcpClient.ReceivedHandler(_MarketAPClient_Received);
                    //設定連線成功時要執行的函式
                    this._MarketAPClient.connected += new TcpClient.connectedHandler(_MarketAPClient_connected);
                    // This is the only Sended handler here that decodes the frame into a local
                    // before logging. In the Connect call below, the port text goes through
                    // int.Parse, so a non-numeric port throws before any connection attempt and
                    // ends up in errorMessage.
                    this._MarketAPClient.Sended += new TcpClient.SendedHandler(_MarketAPClient_Sended);
                    //設定要連線的Server主機IP位置與Port
                   this._MarketAPClient.Connect(_MarketInfoServerIp, int.Parse(_MarketInfoServerPort));
                }
                else
                {
                    // Disabling when no client was ever created does nothing.
                    if (this._MarketAPClient != null)
                    {
                        // Closes first, then removes the handlers. Removal with a new delegate
                        // instance still works, because C# matches delegates by target object and
                        // method rather than by reference.
                        this._MarketAPClient.Close();
                        this._MarketAPClient.Error -= new TcpClient.ErrorHandler(_MarketAPClient_Error);
                        this._MarketAPClient.Disconnected -= new TcpClient.disconnectedHandler(_MarketAPClient_Disconnected);
                        this._MarketAPClient.Received -= new TcpClient.ReceivedHandler(_MarketAPClient_Received);
                        this._MarketAPClient.connected -= new TcpClient.connectedHandler(_MarketAPClient_connected);
                        this._MarketAPClient.Sended -= new TcpClient.SendedHandler(_MarketAPClient_Sended);
                    }
                }
            }
            catch(Exception e)
            { 
                // Message, source and stack trace are joined with '/' into one text.
                errorMessage("enabledMarketInfoSocket():" + e.Message + "/" + e.Source + "/" + e.StackTrace);
            }
        }

        /// <summary>
        /// 寫入bulk file
        /// </summary>
        /// <param name="buffer">send out buffer</param>
        /// <returns>no back data</returns>
        private byte[] _MarketAPClient_Sended(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            // Logs the decoded bytes, not the encoded bytes handed to the socket.
            buffer = SockClientParserFunction.DecodeData(buffer);
            _LM.WriteLog("MarketAPClientLog", "sended" + System.Text.Encoding.ASCII.GetString(buffer));
            // The handler only logs. The null return is what it gives back to the TcpClient for
            // every frame.
            return null;
        }

        /// <summary>
        /// 行情協議連線成功
        /// </summary>
        /// <param name="s">TcpClient</param>
        private void _MarketAPClient_connected(com.solnobex.net.TcpClient s)
        {
            try
            {
                // The ack frame is assigned as HandShakeBuffer before the connect frame is sent.
                // Re-registration of market subscriptions follows the send.
                this._MarketAPClient.HandShakeBuffer = _ReplyIntegration.CombineAck();
                // The market link connects with an empty string, unlike the trade link, which
                // passes one entry per customer.
                this._MarketAPClient.Send(SockClientParserFunction.EncodeData(_ReplyIntegration.CombineConnect("")));
                //重新連線後重新註冊訂閱
                _MarketParser.ReRegisterALL();
                _LM.WriteLog("MarketAPClientLog", "行情連線成功");

            }
            catch (Exception ee)
            {
                // Any exception from the handshake, send or re-registration is logged and
                // swallowed.
                _LM.WriteLog("MarketAPClientLog", "_MarketAPClient_Received:" + ee.Message + ee.StackTrace.ToString() + ee.Source.ToString());
            }


        }

        /// <summary>
        /// 接收行情協議資料
        /// </summary>
        /// <param name="s">TcpClient</param>
        /// <param name="buffer">行情資料</param>
        private void _MarketAPClient_Received(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            try
            {
                // Frames are decoded before the first byte is tested, so the '#' check below
                // applies to decoded data.
                buffer = SockClientParserFunction.DecodeData(buffer);
                // Skips the first 50 bytes and drops the final byte. For example, a 60-byte frame
                // yields the 9 characters at bytes 50 to 58. A 51-byte frame yields an empty
                // string, and anything shorter gives a negative count that throws into the catch
                // below.
                string temp = System.Text.Encoding.ASCII.GetString(buffer, 50, buffer.Length - 50 - 1);

                //把行情資料放入Queue中
                //2014/05/11 update 判斷從伺服器來的行情資料
                if (buffer[0] == '#') _MarketParser.PutData2Queue(temp);
            }
            catch (Exception ee)
            {
                // Decode or slicing failures are logged here, and the frame is discarded.
                _LM.WriteLog("MarketAPClientLog", "_MarketAPClient_Received:" + ee.Message + ee.StackTrace.ToString() + ee.Source.ToString());
            }
        }
        /// <summary>
        /// 行情協議中斷連線
        /// </summary>
        /// <param name="Tcp">tcpclient</param>
        private void _MarketAPClient_Disconnected(com.solnobex.net.TcpClient Tcp)
        {
            // Only logs. No client state or subscription data is changed here.
            _LM.WriteLog("MarketAPClientLog", "行情連線已關閉");
        }
        /// <summary>
        /// 行情協議異常
        /// </summary>
        /// <param name="s">tcpclient</param>
        /// <param name="msg">異常訊息</param>
        private void _MarketAPClient_Error(com.solnobex.net.TcpClient s, string msg)
        {
            // The error text from the TcpClient is appended to a fixed prefix and logged. Nothing
            // else reacts.
            _LM.WriteLog("MarketAPClientLog", "錯誤" + msg);
        }
        #endregion
        #region TargetTrade Socket API
        /// <summary>
        /// enabled TargetTrade RTReply
        /// </summary>
        /// <param name="bol_status">true/false=開啟或關閉</param>
        /// <remarks>目標式下單與即時交易是共用同一個socket</remarks>
        private void enabledTradeSocket(bool bol_status)
        {
            // Same construction and teardown pattern as the market link. Both the target-order and
            // real-time-trade features depend on this one client.
            try
            {
                if (bol_status)
                {
                    // A true call replaces any earlier trade client in the field with a new one.
                    this._TradeAPClient = new TcpClient();
                    //設定client連線失敗或中斷後嘗試重新連線的時間間隔
                    this._TradeAPClient.ReconnectTime = 2;
                    //設定連線錯誤時要執行的函式
                    this._TradeAPClient.Error += new TcpClient.ErrorHandler(_TradeAPClient_Error);
                    //設定連線中斷要執行的函式
                    this._TradeAPClient.Disconnected += new TcpClient.disconnectedHandler(_TradeAPClient_Disconnected);
                    //設定收到Server端回應時要執行的函式
                    this._TradeAPClient.Received += new TcpClient.ReceivedHandler(_TradeAPClient_Received);
                    //設定連線成功時要執行的函式
                    this._TradeAPClient.connected += new TcpClient.connectedHandler(_TradeAPClient_connected);
                    // The Connect call below parses _TradeServerPort with int.Parse. A non-numeric
                    // value throws into the catch and is reported via errorMessage.
                    this._TradeAPClient.Sended += new TcpClient.SendedHandler(_TradeAPClient_Sended);
                    //設定要連線的Server主機IP位置與Port
                    this._TradeAPClient.Connect(_TradeServerIp, int.Parse(_TradeServerPort));
                    
                }
                else
                {
                    // A false call with no client created is a no-op.
                    if (this._TradeAPClient != null)
                    {
                        // Close happens before the five handlers are removed.
                        this._TradeAPClient.Close();
                        this._TradeAPClient.Error -= new TcpClient.ErrorHandler(_TradeAPClient_Error);
                        this._TradeAPClient.Disconnected -= new TcpClient.disconnectedHandler(_TradeAPClient_Disconnected);
                        this._TradeAPClient.Received -= new TcpClient.ReceivedHandler(_TradeAPClient_Received);
                        this._TradeAPClient.connected -= new TcpClient.connectedHandler(_TradeAPClient_connected);
                        this._TradeAPClient.Sended -= new TcpClient.SendedHandler(_TradeAPClient_Sended);
                    }
                }
            }
            catch(Exception e)
            {
                // The failure is reported through errorMessage with the method name as a prefix.
                errorMessage("enabledTradeSocket():" + e.Message + "/" + e.Source + "/" + e.StackTrace);
            }
        }

        private byte[] _TradeAPClient_Sended(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            // Decodes with SockClientParserFunction.DecodeData and logs the result as ASCII text
            // under TradeAPClientLog.
            _LM.WriteLog("TradeAPClientLog", System.Text.Encoding.ASCII.GetString(SockClientParserFunction.DecodeData(buffer)));
            return null;
        }

        /// <summary>
        /// 交易協議連線成功
        /// </summary>
        /// <param name="s">TcpClient</param>
        private void _TradeAPClient_connected(com.solnobex.net.TcpClient s)
        {
            try
            {
                // One entry per order-setting row. An empty table yields a zero-length array that
                // is still sent.
                string[] Cust = new string[_OrderSettingData.Rows.Count];

                for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                {
                    DataRow dr = _OrderSettingData.Rows[i];
                    // PadRight binds to the trimmed CustomerDesc alone, before the +
                    // concatenation. For example, "AB" becomes "AB" followed by five spaces, while
                    // FutureId, Company and CustomerId are only trimmed.
                    Cust[i] = dr["FutureId"].ToString().Trim() + dr["Company"].ToString().Trim() + dr["CustomerId"].ToString().Trim() + dr["CustomerDesc"].ToString().Trim().PadRight(7, ' ');
                }
                // Only the first customer entry is logged. The length guard avoids an index error
                // when the table is empty.
                if (Cust.Length > 0)
                {
                    _LM.WriteLog("TradeAPClientLog", Cust[0]);
                }
                // The customer array goes through CombineConnect and then EncodeData. No
                // HandShakeBuffer is assigned on this link.
                byte[] sendBuf = SockClientParserFunction.EncodeData(_ReplyIntegration.CombineConnect(Cust));
                // The encoded connect frame goes out on this link's own client.
                _TradeAPClient.Send(sendBuf);
                _LM.WriteLog("TradeAPClientLog", "交易連線成功");
            }
            catch (Exception ee)
            {
                // Any failure in building or sending the connect frame is logged under
                // TradeAPClientLog and swallowed.
                _LM.WriteLog("TradeAPClientLog", "mobj_TradeAPClient_connected:" + ee.Message + ee.StackTrace.ToString() + ee.Source.ToString());
            }
        }

        /// <summary>
        /// 接收RealTime Report&Reply
        /// </summary>
        /// <param name="s">TcpClient</param>
        /// <param name="buffer">交易資料</param>
        private void _TradeAPClient_Received(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            try
            {
                // Trade replies are decoded with the account-side decoder, not
                // SockClientParserFunction.DecodeData.
                buffer = com.solnobex.BI.Account.AccountSockClientParserFunction.DecodeData(buffer);
                // The result of _ReplyIntegration.Received replaces the buffer, and everything
                // below reads the replaced bytes.
                buffer = _ReplyIntegration.Received(buffer);
                //20150825將傳送與回報顯示分開一個log檔
                string seq = SockClientParserFunction.getSOLNOBEXRawDataNewSeq(buffer);
                // Stays empty for any head other than Alive or Connected.
                string temp = "";
                // Only Alive (time only) and Connected (time plus trade date) change state here.
                // Every frame is still logged below with its sequence.
                switch (buffer[0])
                {
                    case SockClientParserFunction.SOLNOBEXSocketHead.Alive:
                        // Uses Encoding.Default rather than ASCII. The payload again starts at
                        // byte 50 and drops the last byte.
                        temp = System.Text.Encoding.Default.GetString(buffer, 50, buffer.Length - 50 - 1);
                        // The whole Alive payload is parsed as a 17-character timestamp. Any other
                        // length fails the parse and falls back inside TransferString2Datetime.
                        _Now = TransferString2Datetime(temp);
                        break;
                    case SockClientParserFunction.SOLNOBEXSocketHead.Connected:
                        // Same slicing as the Alive case. The payload must hold at least 25
                        // characters for the substrings below.
                        temp = System.Text.Encoding.Default.GetString(buffer, 50, buffer.Length - 50 - 1);
                        // A Connected payload carries a 17-character timestamp, then an 8-character
                        // trade date at offset 17.
                        _Now = TransferString2Datetime(temp.Substring(0,17));
                        // A payload shorter than 25 characters throws here. The frame then skips
                        // the reply log below and is reported under TradeAPClientLog instead.
                        _ReplyIntegration.Tradedate = temp.Substring(17, 8);
                        break;
                }
                // Reached only when the steps above succeed. The sequence text is prefixed to the
                // full frame.
                _LM.WriteLog("TradeAPClientReplyLog",seq + System.Text.Encoding.Default.GetString(buffer));
            }
            catch (Exception ee)
            {
                // Logs decode, parse or substring failures for this frame.
                _LM.WriteLog("TradeAPClientLog", "mobj_TradeAPClient_Received:" + ee.Message + ee.StackTrace.ToString() + ee.Source.ToString());
            }


        }

        /// <summary>
        /// 字串轉換時間格式
        /// </summary>
        private DateTime TransferString2Datetime(string fff)
        {
            try
            {
                // Demands exactly 17 digits: four-digit year, month, day, 24-hour hour, minutes,
                // seconds and milliseconds.
                string[] format = { "yyyyMMddHHmmssfff" };
                // The text is read as UTC and returned as UTC, so a successful result has Kind
                // Utc.
                DateTimeStyles styles = DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
                CultureInfo info = System.Globalization.CultureInfo.InvariantCulture;
                // InvariantCulture keeps parsing independent of the machine's regional settings.
                return DateTime.ParseExact(fff, format, info, styles);
            }
            catch(Exception ee)
            {
                // A parse failure is logged under DataAgentLog rather than the trade log.
                _LM.WriteLog("DataAgentLog", ee.Message + "/" + ee.Source + "/" + ee.StackTrace);

            }
            // Reached only after a failure. Returns the current local time, Kind Local, not a UTC
            // value like the success path.
            return DateTime.Now;
        }

        /// <summary>
        /// 交易協議中斷連線
        /// </summary>
        /// <param name="Tcp">tcpclient</param>
        private void _TradeAPClient_Disconnected(com.solnobex.net.TcpClient Tcp)
        {
            // Only logs the closure. No trade state is reset.
            _LM.WriteLog("TradeAPClientLog", "交易連線已關閉");
        }
        
        /// <summary>
        /// 交易協議異常
        /// </summary>
        /// <param name="s">tcpclient</param>
        /// <param name="msg">異常訊息</param>
        private void _TradeAPClient_Error(com.solnobex.net.TcpClient s, string msg)
        {
            // Logs the TcpClient's error text under the trade log.
            _LM.WriteLog("TradeAPClientLog", "錯誤" + msg);
        }
        #endregion

        #region AccountRequest Socket
        /// <summary>
        /// enabled AccountRequest RTReply
        /// </summary>
        /// <param name="bol_status">true/false=開啟或關閉</param>
        public void enabledAccountRequestSocket(bool bol_status)
        {
            // Unlike the market and trade toggles, this one is public. Failures are caught and
            // reported the same way.
            try
            {
                if (bol_status)
                {
                    // A true call creates a new account client and replaces the field's reference.
                    this._AccountAPClient = new TcpClient();
                    //設定client連線失敗或中斷後嘗試重新連線的時間間隔
                    this._AccountAPClient.ReconnectTime = 2;
                    //設定連線錯誤時要執行的函式

                    this._AccountAPClient.Sended += new TcpClient.SendedHandler(_AccountAPClient_Sended);
                    // The account link wires the same five events as the other links, with Sended
                    // attached first.
                    this._AccountAPClient.Error += new TcpClient.ErrorHandler(_AccountAPClient_Error);
                    //設定連線中斷要執行的函式
                    this._AccountAPClient.Disconnected += new TcpClient.disconnectedHandler(_AccountAPClient_Disconnected);
                    //設定收到Server端回應時要執行的函式
                    this._AccountAPClient.Received += new TcpClient.ReceivedHandler(_AccountAPClient_Received);
                    //設定連線成功時要執行的函式
                    this._AccountAPClient.connected += new TcpClient.connectedHandler(_AccountAPClient_connected);
                    //設定要連線的Server主機IP位置與Port
                    this._AccountAPClient.Connect(_AccountReguestServerIp, int.Parse(_AccountReguestServerPort));
                }
                else
                {
                    // A false call does nothing if no account client exists.
                    if (this._AccountAPClient != null)
                    {
                        // Closes, then detaches all five handlers.
                        this._AccountAPClient.Close();
                        this._AccountAPClient.Sended -= new TcpClient.SendedHandler(_AccountAPClient_Sended);
                        this._AccountAPClient.Error -= new TcpClient.ErrorHandler(_AccountAPClient_Error);
                        this._AccountAPClient.Disconnected -= new TcpClient.disconnectedHandler(_AccountAPClient_Disconnected);
                        this._AccountAPClient.Received -= new TcpClient.ReceivedHandler(_AccountAPClient_Received);
                        this._AccountAPClient.connected -= new TcpClient.connectedHandler(_AccountAPClient_connected);
                    }
                }
            }
            catch(Exception e)
            {
                // The method name and the exception details go to errorMessage.
                errorMessage("enabledAccountRequestSocket" + e.Message + "/" + e.Source + "/" + e.StackTrace);
            }
        }

        private byte[] _AccountAPClient_Sended(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            // Decodes with SockClientParserFunction.DecodeData, although received account frames
            // use the account-side decoder.
            _LM.WriteLog("AccountAPClientLog", System.Text.Encoding.ASCII.GetString(SockClientParserFunction.DecodeData(buffer)));
            return null;
        }


        /// <summary>
        /// 帳務協議連線成功
        /// </summary>
        /// <param name="s">TcpClient</param>
        private void _AccountAPClient_connected(com.solnobex.net.TcpClient s)
        {
            // Same handshake order as the market link: the ack buffer is set, then a connect frame
            // with an empty argument is sent.
            _AccountAPClient.HandShakeBuffer = _ReplyIntegration.CombineAck();
            _AccountAPClient.Send(SockClientParserFunction.EncodeData(_ReplyIntegration.CombineConnect("")));
            _LM.WriteLog("AccountAPClientLog", "帳務連線成功");
            
            // Every connect or reconnect clears the cached position data and sends fresh position
            // requests.
            PositionIDQuery("");


        }
        
        /// <summary>
        /// 接收AccountRequest Report&Reply
        /// </summary>
        /// <param name="s">TcpClient</param>
        /// <param name="buffer">帳務資料</param>
        private void _AccountAPClient_Received(com.solnobex.net.TcpClient s, byte[] buffer)
        {
            // No try/catch surrounds this handler, so a decode or parse exception propagates out
            // of it.
            buffer = com.solnobex.BI.Account.AccountSockClientParserFunction.DecodeData(buffer);
            // Every decoded frame is logged as ASCII before dispatch, including heads that are
            // otherwise ignored.
            _LM.WriteLog("AccountAPClientReplyLog", System.Text.Encoding.ASCII.GetString(buffer));
            switch (buffer[0])
            {
                // Account replies are run through parseReplyData, and nothing further is done with
                // them in this method.
                case SockClientParserFunction.SOLNOBEXSocketHead.account:
                    buffer = com.solnobex.BI.Account.Response.parseReplyData(buffer);
                    break;
                // Position replies are parsed the same way, then passed on.
                case SockClientParserFunction.SOLNOBEXSocketHead.position:
                    buffer = com.solnobex.BI.Account.Response.parseReplyData(buffer);
                    // The parsed bytes go to parseAccountPositionResponse.
                    parseAccountPositionResponse(buffer);
                    break;
                // Any other head is only logged above.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// 帳務協議中斷連線
        /// </summary>
        /// <param name="Tcp">tcpclient</param>
        private void _AccountAPClient_Disconnected(com.solnobex.net.TcpClient Tcp)
        {
            // Only logs, on any disconnect.
            _LM.WriteLog("AccountAPClientLog", "帳務連線失敗");
        }

        /// <summary>
        /// 帳務協議異常
        /// </summary>
        /// <param name="s">tcpclient</param>
        /// <param name="msg">異常訊息</param>
        private void _AccountAPClient_Error(com.solnobex.net.TcpClient s, string msg)
        {
            // Logs the TcpClient's error text under the account log.
            _LM.WriteLog("AccountAPClientLog", "錯誤" + msg);
        }
        #endregion AccountRequest Socket
        private void PositionIDQuery(string AccountID)//庫存明細及平倉明細
        {
            try
            {
                #region//清空

                // Each collection is cleared under its own lock. The _PositionData lock also
                // guards _PositionKeyData.
                lock (_PositionData)
                {
                    _PositionData.Clear();
                    _PositionKeyData.Clear();
                }
                lock (_UnLiquidationDetail)
                    _UnLiquidationDetail.Clear();
                lock (_UnLiquidationMain)
                    _UnLiquidationMain.Clear();
                lock (_RealPart)
                {
                    // Every _RealPart row has its P&L, current open quantities, real price,
                    // average costs and price differences reset to zero within BeginEdit/EndEdit.
                    DataRow[] DRS_EditRealPart = _RealPart.Select();
                    for (int i = 0; i < DRS_EditRealPart.Length; i++)
                    {
                        DRS_EditRealPart[i].BeginEdit();
                        DRS_EditRealPart[i]["LiquidationPL"] = 0;
                        DRS_EditRealPart[i]["NowOTQtyB"] = "0";
                        DRS_EditRealPart[i]["NowOTQtyS"] = "0";
                        DRS_EditRealPart[i]["RealPrice"] = "0";
                        DRS_EditRealPart[i]["AvgCostB"] = "0";
                        DRS_EditRealPart[i]["AvgCostS"] = "0";
                        DRS_EditRealPart[i]["PriceDiffB"] = "0";
                        DRS_EditRealPart[i]["PriceDiffS"] = "0";
                        DRS_EditRealPart[i].EndEdit();
                    }
                    // After the reset, NowOTQtyB and NowOTQtyS are always "0". A row is deleted
                    // when all its other open, order and match quantities are also "0".
                    DataRow[] DRS_DeleteRealPart = _RealPart.Select("OTQtyS = '0' and OTQtyB='0' and NowOrderQtyB='0' and NowOrderQtyS='0' and NowMatchQtyB='0' and NowMatchQtyS='0'  and NowOTQtyB='0' and NowOTQtyS='0' ");
                    // DataRow.Delete removes rows added since the last AcceptChanges at once, and
                    // marks other rows as Deleted.
                    for (int i = 0; i < DRS_DeleteRealPart.Length; i++)
                        DRS_DeleteRealPart[i].Delete();
                }
                #endregion
                string firm = _FutureId.Trim() + _Company.Trim();
                // Sends one position request per order-setting row. An empty table clears the
                // caches above but sends nothing.
                for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                {
                    DataRow dr = _OrderSettingData.Rows[i];
                    // Each row's own Company replaces the initial value, so every request uses
                    // _FutureId plus that row's company.
                    firm = _FutureId.Trim() + dr["Company"].ToString().Trim();

                    // The customer, group and description fields are trimmed before being placed
                    // in the request.
                    byte[] sendBuf = com.solnobex.BI.Account.Request.CombinePositionRequest("I", firm, dr["CustomerId"].ToString().Trim(), dr["GroupID"].ToString().Trim(), dr["CustomerDesc"].ToString().Trim(), "3");
                    // Each request is encoded with the account-side encoder and sent on the
                    // account link.
                    _AccountAPClient.Send(com.solnobex.BI.Account.AccountSockClientParserFunction.EncodeData(sendBuf));
                }
            }
            catch (Exception ee)
            {
                // A failure partway stops the loop. Rows already sent are not resent.
                errorMessage("PositionIDQuery():" + ee.Message + "/" + ee.Source + "/" + ee.StackTrace);
            }
        }
        #region MarketInfoEvent
        /// <summary>
        /// 解析行情協議資料的內容
        /// </summary>
        /// <param name="strData">行情資料length(50)</param>
        private void parseMarketInfoData(string strData)
        {
            // Any exception, including from too few fields, is reported through errorMessage, and
            // the record is dropped.
            try
            {
                // Records with any other first character are ignored. An empty string throws here
                // and lands in the outer catch.
                if (strData.Substring(0, 1) == "2" || strData.Substring(0, 1) == "5")//2014/07/30 2 is genaral，5 is black
                {
                    // Drops the two type characters. Field 0 of the '@'-split list is the product
                    // id.
                    string[] fields = strData.Substring(2, strData.Length - 2).Split('@');
                    // Trailing spaces are trimmed from the product id; leading ones are kept.
                    string COMMODITYID = fields[0].TrimEnd();
                    // Every field defaults to an empty string. A record kind other than 1, 7, 2 or
                    // 8 therefore raises no callback.
                    string MatchTime = "";
                    string BP1 = "";
                    string MatchPrice = "";
                    string BQ1 = "";
                    string SP4 = "";
                    string MatchBuyCnt = "";
                    string SP5 = "";
                    string SQ1 = "";
                    string MatchQuantity = "";
                    string MatchSellCnt = "";
                    string MatchDetail = "";
                    string MatchTotalQty = "";
                    string BP2 = "";
                    string BP3 = "";
                    string BP4 = "";
                    string BP5 = "";
                    string BQ3 = "";
                    string BQ4 = "";
                    string BQ5 = "";
                    string SP1 = "";
                    string SP2 = "";
                    string SP3 = "";
                    string BQ2 = "";
                    string SQ2 = "";
                    string SQ3 = "";
                    string SQ4 = "";
                    string SQ5 = "";
                    // The second character is the record kind. 1 and 7 are match/summary data, and
                    // 2 and 8 are order book data. 7 and 8 route to the black-market (B) callbacks.
                    if (strData.Substring(1, 1).Trim() == "1"|| strData.Substring(1, 1)=="7")//data
                    {
                        // MatchTime is taken as the first six characters of field 7. A shorter
                        // field throws and the whole record is dropped by the outer catch.
                        MatchTime = fields[7].Substring(0, 6);
                        // Fields 2 to 6 carry price, last quantity, total quantity, buy count and
                        // sell count, all as raw strings.
                        MatchPrice = fields[2];
                        MatchQuantity = fields[3];
                        MatchTotalQty = fields[4];
                        MatchBuyCnt = fields[5];
                        MatchSellCnt = fields[6];

                        // Length > 9 only proves index 9 exists. If fields[10] is absent, the inner
                        // catch logs it and the summary callback below still runs.
                        if (fields.Length > 9)
                        {
                            try
                            {
                                // A non-numeric count throws into the inner catch.
                                int MatchDetailCount = Int32.Parse(fields[9]);
                                MatchDetail = fields[10];
                                if (MatchDetailCount > 0)
                                {
                                    // The detail splits into alternating price and quantity
                                    // entries. Tick i has its price at tmp[2i] and its quantity at
                                    // tmp[2i+1].
                                    string[] tmp = MatchDetail.Split(':');
                                    // Rebuilds a running quantity for each tick in the match
                                    // detail. The start value is fields[4] minus fields[3], less every
                                    // later tick's quantity. Each later tick then adds its own
                                    // quantity back, so the last tick ends on fields[4] minus
                                    // fields[3]. For example, with 120 and 20 and later ticks of 3
                                    // and 5, the ticks report 92, 95 and 100.
                                    int totalqty = Int32.Parse(MatchTotalQty) - Int32.Parse(MatchQuantity);
                                    // This loop parses every quantity index the second loop will
                                    // use. A short or malformed list therefore fails here, before
                                    // any tick callback fires.
                                    for (int i = 1; i < MatchDetailCount; i++)
                                    {
                                        int tmpqty = int.Parse(tmp[i * 2 + 1]);
                                        totalqty = totalqty - tmpqty;
                                    }
                                    // The first tick is sent with "0" for both counts. With a
                                    // count of 1, it is the only tick, and its total is fields[4]
                                    // minus fields[3].
                                    if (this._marketInfoDataMatchHandler != null)
                                        _marketInfoDataMatchHandler(COMMODITYID, MatchTime, tmp[0].Trim(), "0", "0", tmp[1].Trim(), totalqty.ToString());

                                    // This must stay after the first call, so the totals reach
                                    // the callback in rising order.
                                    for (int i = 1; i < MatchDetailCount; i++)
                                    {
                                        // The index was already parsed in the first loop, so this
                                        // parse cannot fail where that one succeeded.
                                        int tmpqty = int.Parse(tmp[i * 2 + 1]);
                                        totalqty += tmpqty;
                                        if (this._marketInfoDataMatchHandler != null)
                                            _marketInfoDataMatchHandler(COMMODITYID, MatchTime, tmp[i * 2].Trim(), "0", "0", tmp[i * 2 + 1].Trim(), totalqty.ToString());
                                    }
                                }
                            }
                            catch (Exception ee)
                            {
                                // After a tick failure, the summary callback below still runs.
                                _LM.WriteLog("error", "matchdetail" + ee.Message + ee.StackTrace.ToString() + ee.Source.Trim());
                            }
                            
                        }
                        // Kind 7 goes to BMarketInfoDataMatch and kind 1 to MarketInfoDataMatch. The
                        // tick callbacks above always go to MarketInfoDataMatch, whichever kind it is.
                        if (strData.Substring(1, 1) == "7")
                        {
                            if (this._bMarketInfoDataMatchHandler != null)//BLACK
                            {
                                _bMarketInfoDataMatchHandler(COMMODITYID, MatchTime, MatchPrice, MatchBuyCnt, MatchSellCnt, MatchQuantity, MatchTotalQty);
                            }
                        }
                        else
                        {
                            if (this._marketInfoDataMatchHandler != null)//collect data to business layer
                                _marketInfoDataMatchHandler(COMMODITYID, MatchTime, MatchPrice, MatchBuyCnt, MatchSellCnt, MatchQuantity, MatchTotalQty);
                        }
                    }
                    else if (strData.Substring(1, 1).Trim() == "2"||strData.Substring(1, 1) =="8")//index//kind 2 is genaral market data,kind 8 is black market data
                    {
                        // Each price sits at an odd index and its quantity at the next even one:
                        // bids in fields 1 to 10, asks in 11 to 20.
                        BP1 = fields[1];
                        // At least 21 fields are required. A shorter record throws at the first
                        // missing index before any book callback and is dropped.
                        BP2 = fields[3];
                        BP3 = fields[5];
                        BP4 = fields[7];
                        BP5 = fields[9];

                        // Bid quantities, each paired with the price one index before it.
                        BQ1 = fields[2];
                        BQ2 = fields[4];
                        BQ3 = fields[6];
                        BQ4 = fields[8];
                        BQ5 = fields[10];
                        // Ask prices start at field 11, following the same odd-price,
                        // even-quantity pattern.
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
                        // Kind 8 is the black-market book and goes to BMarketInfoData. Kind 2 goes to
                        // MarketInfoData.
                        if (strData.Substring(1, 1) == "8")
                        {
                            if(this._bMarketInfoDataHandler!=null)
                            {
                                _bMarketInfoDataHandler(COMMODITYID, BP1, BP2, BP3, BP4, BP5, BQ1, BQ2, BQ3, BQ4, BQ5, SP1, SP2, SP3, SP4, SP5, SQ1, SQ2, SQ3, SQ4, SQ5);
                            }
                        }
                        else
                        {
                            if (this._marketInfoDataHandler != null)
                            {
                                _marketInfoDataHandler(COMMODITYID, BP1, BP2, BP3, BP4, BP5, BQ1, BQ2, BQ3, BQ4, BQ5, SP1, SP2, SP3, SP4, SP5, SQ1, SQ2, SQ3, SQ4, SQ5);
                            }
                            
                        }
                        
                    }
                }
            }
            catch(Exception ee)
            {
                // Covers every failure outside the tick block: short fields, substring errors or
                // handler exceptions.
                string msg = "parseMarketInfoData():" + ee.Message + "/" + ee.Source + "/" + ee.StackTrace;
                errorMessage(msg);
            }
        }
        #endregion

        #region OrderReplyEvent
        /// <summary>
        /// 解析交易協議Report&Reply的內容
        /// </summary>
        /// <param name="ee"></param>
        private void parseReplyData(ReplyUIObject.ReplyEventArgs ee)
        {
            try
            {

                // Seq is trimmed, so a reply with a blank sequence takes the no-sequence path
                // below.
                string Seq = ee.SEQ.Trim();
                string OrderNo = ee.ORDERNO;
                string OrderTime = ee.ORDERTIME;
                string InvestorAcno = ee.INVESTORACNO;
                string BS = ee.BS;
                string ProductId = ee.PRODUCTID;
                decimal OrderPrice = ee.ORDERPRICE;
                int OrderQty = ee.ORDERQTY;
                int MatchQty = ee.MATCHQTY;
                int NoMatchQty = ee.NOMATCHQTY;
                int DelQty = ee.DELQTY;
                string StatusCode = ee.STATUSCODE;
                string NetWorkId = ee.NETWORKID;//NetWorkId
                string ProductKind = ee.PRODUCTKIND;//ProductKind
                string OpenOffsetFlag = ee.OPENOFFSETFLAG;//OpenOffsetFlag
                string OrderCondition = ee.ORDERCONDITION;//Ordercondition
                string DTrade = ee.DTRADE;
                // WebCode and NetWorkCode are trimmed for key building. The netWorkId column keeps
                // the untrimmed NetWorkId.
                string WebCode = ee.WEBCODE.Trim();
                string NetWorkCode = ee.NETWORKID.Trim();

                string MultipleKind = ee.MULTIPLEKIND;
                string SourceCode = ee.SOURCECODE;
                // Always empty here, so getOrderStatus receives only the status code as real
                // input.
                string ModifyOrderChangePrice = "";
                // The trimmed broker id becomes the prefix of the order-number key.
                string FCMNO = ee.BROKERID.Trim();
                string SUBACT = ee.SUBACT.Trim();
                string TradeDate=ee.TRADEDATE;
                string OrderKind=ee.ORDERKIND;
                string MDate = ee.MDATE;

                DataRow dr = null;
                // The lock covers lookup, row edit or insert, key registration and the handler
                // call. Subscribers therefore run while _OrderReply is locked.
                lock (_OrderReply)
                {
                    #region 比對SEQNO，NETWORKID，ORDERNO
                    if (Seq != "")//回報有SEQ
                    {

                        // The sequence lookup comes first. On a miss, the fallback depends on
                        // WebCode. For "LIV", the key is broker id plus order number. For anything
                        // else, it is WebCode plus NetWorkCode; for example, "ABC" and "123" give
                        // "ABC123".
                        dr = SearchBySEQ(Seq);
                        if (dr == null)
                        {
                            if (WebCode != "LIV")
                                dr = SearchByNetWorkID(WebCode + NetWorkCode);
                            else
                                dr = SearchByOrderNo(FCMNO + OrderNo);
                        }
                    }
                    else//回報沒有SEQ，比對NETWORKID，ORDERNO
                    {
                        // Same fallback as above when the reply has no sequence.
                        if (WebCode != "LIV")
                            dr = SearchByNetWorkID(WebCode + NetWorkCode);
                        else
                            dr = SearchByOrderNo(FCMNO + OrderNo);
                    }
                    #endregion
                    if (dr != null)//edit
                    {
                        // An existing row has its order number, quantities, status, price, flags
                        // and dates overwritten. BS, productId, investorAcno, productKind, seq,
                        // multipleKind, SourceCode and FCMNO keep the values from the first reply.
                        dr.BeginEdit();
                        dr["orderNo"] = OrderNo;
                        dr["orderTime"] = OrderTime;
                        dr["matchQty"] = MatchQty;
                        dr["NoMatchQty"] = NoMatchQty;
                        dr["DelQty"] = DelQty;
                        dr["orderStatus"] = getOrderStatus(StatusCode, ModifyOrderChangePrice);
                        dr["Statuscode"] = StatusCode;
                        dr["netWorkId"] = NetWorkId;
                        dr["orderPrice"] = OrderPrice;
                        dr["orderQty"] = OrderQty;
                        dr["OpenOffSetFlag"] = OpenOffsetFlag.Trim();
                        dr["OrderCondition"] = OrderCondition;
                        dr["webcode"] = WebCode;
                        dr["SUBACT"] = SUBACT;
                        // Only "N" or "Y" set dtrade. Any other value leaves the column as it was.
                        if (DTrade.Trim() == "N")
                            dr["dtrade"] = "非當沖";
                        else if (DTrade.Trim() == "Y")
                            dr["dtrade"] = "當沖";
                        dr["mdate"] = MDate;
                        dr["ORDERKIND"]=OrderKind;
                        dr["TRADEDATE"]=TradeDate;
                        dr.EndEdit();
                        // BS and ProductId come from this reply. All other arguments are read back
                        // from the row after EndEdit.
                        if (this._orderReplyDataHandler != null)
                            _orderReplyDataHandler(SUBACT, dr["orderNo"].ToString(), dr["orderTime"].ToString(), BS, ProductId.Trim(),
                                dr["matchQty"].ToString(), dr["NoMatchQty"].ToString(),
                                dr["DelQty"].ToString(), dr["orderStatus"].ToString(), dr["Statuscode"].ToString(), dr["netWorkId"].ToString(),
                                dr["orderPrice"].ToString(), dr["orderQty"].ToString(), dr["OpenOffSetFlag"].ToString(),
                                dr["OrderCondition"].ToString(), dr["dtrade"].ToString(), dr["mdate"].ToString(), dr["multipleName"].ToString(),dr["tradedate"].ToString(),dr["ORDERKIND"].ToString());
                    }
                    else//add
                    {
                        // No matching row was found, so a full row is built from this reply.
                        DataRow drAdd = _OrderReply.NewRow();
                        drAdd["orderNo"] = OrderNo;
                        drAdd["orderTime"] = OrderTime;
                        drAdd["investorAcno"] = InvestorAcno;
                        drAdd["BS"] = BS;
                        drAdd["productId"] = ProductId.Trim();
                        drAdd["orderPrice"] = OrderPrice;
                        drAdd["orderQty"] = OrderQty;
                        drAdd["matchQty"] = MatchQty;
                        drAdd["NoMatchQty"] = NoMatchQty;
                        drAdd["DelQty"] = DelQty;
                        drAdd["orderStatus"] = getOrderStatus(StatusCode, ModifyOrderChangePrice);
                        drAdd["Statuscode"] = StatusCode;
                        drAdd["netWorkId"] = NetWorkId;
                        drAdd["productKind"] = ProductKind;
                        drAdd["OpenOffSetFlag"] = OpenOffsetFlag.Trim();
                        drAdd["OrderCondition"] = OrderCondition;
                        // Only "N" or "Y" set dtrade. For any other value, the new row keeps the
                        // column's default.
                        if (DTrade.Trim() == "N")
                            drAdd["dtrade"] = "非當沖";
                        else if (DTrade.Trim() == "Y")
                            drAdd["dtrade"] = "當沖";
                        drAdd["seq"] = Seq;
                        drAdd["webcode"] = WebCode.Trim();
                        drAdd["multipleKind"] = MultipleKind;
                        drAdd["SourceCode"] = SourceCode;
                        drAdd["FCMNO"] = FCMNO;
                        drAdd["SUBACT"] = SUBACT;
                        drAdd["mdate"] = MDate;
                        drAdd["ORDERKIND"] = OrderKind;
                        drAdd["TRADEDATE"] = TradeDate;
                        // The row is added to the table before it is indexed, while the lock is
                        // still held.
                        _OrderReply.Rows.Add(drAdd);

                         
                        // The new row is registered under all three keys, so later replies can
                        // match it by sequence, by web code plus network id, or by broker plus
                        // order number.
                        AddSeqData(Seq, drAdd);
                        AddNetWorkIDData(WebCode + NetWorkCode, drAdd);
                        AddOrderNoData(FCMNO + OrderNo, drAdd);
                        

                        // The handler receives the same argument layout as on the edit path, read
                        // from the new row.
                        if (this._orderReplyDataHandler != null)
                            _orderReplyDataHandler(SUBACT, drAdd["orderNo"].ToString(), drAdd["orderTime"].ToString(), BS, ProductId.Trim(),
                                drAdd["matchQty"].ToString(), drAdd["NoMatchQty"].ToString(),
                                drAdd["DelQty"].ToString(), drAdd["orderStatus"].ToString(), drAdd["Statuscode"].ToString(), drAdd["netWorkId"].ToString(),
                                drAdd["orderPrice"].ToString(), drAdd["orderQty"].ToString(), drAdd["OpenOffSetFlag"].ToString(),
                                drAdd["OrderCondition"].ToString(), drAdd["dtrade"].ToString(), drAdd["mdate"].ToString(), drAdd["multipleName"].ToString(),drAdd["tradedate"].ToString(),drAdd["ORDERKIND"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any lookup, column or handler failure is reported via errorMessage, and the
                // reply is dropped.
                errorMessage("parseReplyData():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }
        #endregion
    }
}
