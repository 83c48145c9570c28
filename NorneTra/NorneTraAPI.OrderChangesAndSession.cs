/*
 * Handles work on orders that already exist and the lifetime of a logged-in session. ChangePrice,
 * cancelSend and deleteSend filter the shared _OrderReply table for one account's order and send
 * each row that still has unmatched lots through sendOrder, with function codes "M", "4" and "5".
 * getWB and getWS total the remaining lots, and DoMatchReplyData and DoOrderReplyData replay
 * stored rows to the query handlers. start builds the session objects, sockets and a one-minute
 * timer, and stop tears them down; both act only while _loginStatusFlag is set. Incoming replies
 * reach _ReplyIntegration_ReceivedReturn, which turns each row into event args for parseReplyData
 * and parseMatchReplyData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using com.solnobex.BI;
using System.Timers;

namespace NorneTra {
    public partial class NorneTraAPI {

        /// <summary>
        /// Re-sends every open row of one order at a new price, effective type and ML value. The
        /// caller gives the account and order number, and the other order fields come from the
        /// stored reply row.
        /// </summary>
        public void ChangePrice(string ACTNO, string orderno, string price, string effType, string ML) {
            ACTNO = ACTNO.ToUpper();
            orderno = orderno.ToUpper();

            // The checks run in this order, and the first one that fails ends the call before the
            // table is read or anything is sent.
            if (!checkloginStatusFlag()) return;
            if (!checkACTNO(ACTNO)) return;
            if (!checkPrice(price)) return;
            if (!checkEffType(effType)) return;
            if (!checkML(ML)) return;

            DataRow[] array = null;
            // The filter runs under a lock on _OrderReply, so it cannot overlap other code that
            // locks the same table. The loop below runs after the lock is released.
            lock (_OrderReply) {
                array = _OrderReply.Select("SUBACT ='" + ACTNO + "' and orderno='" + orderno + "' ");
            }
            if (array.Length > 0) {
                foreach (DataRow dr in array) {
                    // Rows with no unmatched lots left are skipped, so a fully matched or
                    // cancelled row gets no amend.
                    if (int.Parse(dr["NoMatchQty"].ToString()) > 0) {

                        string openOffSetFlag = " ";
                        // The new price comes from the caller, not from the row. There is no catch
                        // here, so text that decimal.Parse cannot read throws out of ChangePrice.
                        decimal orderPrice = decimal.Parse(price);
                        // The market ID is _FutureId followed by the company that GetCompany
                        // returns for the account.
                        string marketID = _FutureId + GetCompany(ACTNO);                                        //市場代號
                        string mlParam = ML;
                        string orderno_param = dr["orderNo"].ToString();                                        //委託書號
                        string investorAcno = dr["investorAcno"].ToString();                                    //投資人帳號
                        string ACNO = dr["SUBACT"].ToString();                                                  //帳號
                        string productID = dr["productId"].ToString();                                          //商品代號
                        string bs = dr["bs"].ToString();                                                        //買賣別
                        // PadLeft only adds leading zeros, which int.Parse ignores. For example,
                        // "3" becomes "0003" and then 3, so the whole remaining quantity is sent
                        // again.
                        int ordQty = int.Parse(dr["NoMatchQty"].ToString().PadLeft(4, '0'));                    //委託口數
                        string effType_param = effType;                                                         //效期
                        string productKind = dr["productKind"].ToString();                                      //商品商別
                        string networkid = dr["netWorkId"].ToString();                                          //網路單位別
                        string webcode = dr["webcode"].ToString();                                              //WEBCODE
                        // An empty open/offset flag is sent as a blank, as cancel and reduce do. A
                        // value other than "0" or "1" also stays a single blank.
                        if (dr["OpenOffSetFlag"].ToString().Trim() == "0") //新倉
                            openOffSetFlag = "0";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "1") //平倉
                            openOffSetFlag = "1";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "") //若為空值則預設為非當沖
                            openOffSetFlag = " ";

                        // The first two arguments are empty. The second-to-last is "/" for product
                        // kind "4" and "0" for any other kind.
                        sendOrder("", "", productKind, "M", marketID, orderno_param, investorAcno, ACNO, productID, bs, mlParam, orderPrice,
                            ordQty, effType_param, openOffSetFlag, networkid, webcode, (productKind == "4") ? "/" : "0", GetID(ACTNO));
                    }
                }
            }
        }
        /// <summary>
        /// Cancels every unmatched lot of the order rows that match the account, product, order
        /// number and, if given, the buy/sell side and price.
        /// </summary>
        public void cancelSend(string ACTNO, string ProductId, string orderno, string bs, string price) {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            bs = bs.ToUpper();
            orderno = orderno.ToUpper();

            if (!checkloginStatusFlag()) return;
            if (!checkACTNO(ACTNO)) return;
            // This check gets all five raw inputs after they are uppercased, and only if login and
            // the account check have passed.
            if (!checkCancelSend(ACTNO, ProductId, orderno, bs, price)) return;

            DataRow[] array = null;

            lock (_OrderReply) {
                string query = "";
                // An empty buy/sell side drops the side filter, so the cancel covers every matching
                // row of the order. checkCancelSend has refused an empty price already, so the
                // price filter always applies.
                if (price != "") {
                    query = "SUBACT ='" + ACTNO + "' and orderprice=" + price;
                } else {
                    query = "SUBACT ='" + ACTNO + "' ";
                }
                if (bs != "") {
                    query += " and bs='" + bs.ToUpper() + "' ";
                }
                // NoMatchQty>0 is already part of the filter. For account A1, order X9, product P,
                // side B and price 100, the filter reads orderno='X9' and productId='P' and
                // NoMatchQty>0 and SUBACT ='A1' and orderprice=100 and bs='B'.
                DataRow[] drs = _OrderReply.Select("orderno='" + orderno + "' and productId='" + ProductId + "' and NoMatchQty>0 and " + query);
                // The matches are copied into a new array inside the lock, and the sends happen
                // outside it.
                array = new DataRow[drs.Length];
                drs.CopyTo(array, 0);
            }
            if (array.Length > 0) {
                foreach (DataRow dr in array) {
                    if (int.Parse(dr["NoMatchQty"].ToString()) > 0) {

                        string openOffSetFlag = " ";

                        string marketID = _Company;                                                 //市場代號
                        string investorAcno = ACTNO.Trim();                                         //投資人帳號
                        string productID = ProductId.Trim();                                        //商品代號
                        string BuySale = dr["bs"].ToString().PadLeft(1, ' ');                       //買賣別
                        string orderQty = dr["NoMatchQty"].ToString().PadLeft(4, '0');              //委託口數
                        string orderNumber = dr["orderNo"].ToString();                              //委託書號
                        string accountNumber = dr["investorAcno"].ToString();                       //帳號
                        string subAccountNumber = dr["SUBACT"].ToString();
                        string productID1 = dr["productId"].ToString();
                        string BuySale1 = dr["bs"].ToString();                                      //買賣別
                        // The price sent is the caller's price text, parsed again here, and not
                        // the price stored in the row.
                        decimal orderPrice = decimal.Parse(price);
                        // The lot count is the row's full remaining quantity, so each matching row
                        // is cancelled completely.
                        int orderLotNumber = int.Parse(dr["NoMatchQty"].ToString().PadLeft(4, '0'));    //委託口數

                        // sendOrder gets "L" in the slot where ChangePrice passes the caller's ML
                        // and "R" in the slot where ChangePrice passes effType. The local names do
                        // not change this order.
                        string ML = "R";                                                            //交易別	R、S
                        string effType = "L";                                                       //效期	L、F、M、D
                        string productKind = dr["productKind"].ToString();                          //商品商別
                        // This market ID, built like the one in ChangePrice, is the one sent. The
                        // _Company value above is not used in the call.
                        string marketID1 = _FutureId + GetCompany(ACTNO);                           //市場代號
                        string networkid = dr["netWorkId"].ToString();                              //網路單位別
                        string webcode = dr["webcode"].ToString();                                  //WEBCODE

                        if (dr["OpenOffSetFlag"].ToString().Trim() == "0") //新倉
                            openOffSetFlag = "0";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "1") //平倉
                            openOffSetFlag = "1";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "") //若為空值則預設為非當沖
                            openOffSetFlag = " ";

                        // Function code "4", with all order details taken from the row except the
                        // price.
                        sendOrder("", "", productKind, "4", marketID1, orderNumber, accountNumber, subAccountNumber, productID1, BuySale1, effType, orderPrice,
                            orderLotNumber, ML, openOffSetFlag, networkid, webcode, (productKind == "4") ? "/" : "0", GetID(ACTNO));
                    }
                }
            }
        }
        /// <summary>
        /// Cancels up to ORDQTY lots across the matching open rows of one order. Rows are taken in
        /// the filter's sort order, and each send covers at most the lots left to cancel.
        /// </summary>
        public void deleteSend(string ACTNO, string ProductId, string orderno, string bs, string price, string ORDQTY) {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            bs = bs.ToUpper();
            orderno = orderno.ToUpper();

            if (!checkloginStatusFlag()) return;
            if (!checkACTNO(ACTNO)) return;
            if (!checkDeleteSend(ACTNO, ProductId, orderno, bs, price, ORDQTY)) return;

            // There is no catch here, so text that int.Parse cannot read throws out of deleteSend.
            int doqty = int.Parse(ORDQTY);
            DataRow[] array = null;

            lock (_OrderReply) {
                string query = "";
                if (price != "") {
                    query = "SUBACT ='" + ACTNO + "' and orderprice=" + price;
                } else {
                    query = "SUBACT ='" + ACTNO + "'";
                }
                if (bs != "") {
                    query += " and bs='" + bs + "' ";
                }
                // The filter matches cancelSend's, but the rows are sorted by orderno descending,
                // which sets the order in which the quantity is used up.
                DataRow[] drs = _OrderReply.Select("orderno='" + orderno + "' and productId='" + ProductId + "' and NoMatchQty>0 and " + query, " orderno desc");
                array = new DataRow[drs.Length];
                drs.CopyTo(array, 0);
            }
            if (array.Length > 0) {
                foreach (DataRow dr in array) {
                    // Once doqty reaches zero or below, the rest of the rows are skipped.
                    if (int.Parse(dr["NoMatchQty"].ToString()) > 0 && doqty > 0) {
                        int doSendqty = 0;
                        // Each send takes the smaller of the row's remaining lots and the lots
                        // still to cancel. With ORDQTY 5 and rows of 3 and 4 remaining, the first
                        // row sends 3 and leaves 2, and the second row sends 2.
                        if (int.Parse(dr["NoMatchQty"].ToString()) < doqty) {
                            doSendqty = int.Parse(dr["NoMatchQty"].ToString());
                        } else {
                            doSendqty = doqty;
                        }
                        // The full remaining amount of the row is subtracted, not the amount sent.
                        // When a row covers the rest, doqty drops below zero, as with 2 minus 4
                        // above, and that only ends the loop.
                        doqty -= int.Parse(dr["NoMatchQty"].ToString());

                        string openOffSetFlag = " ";

                        // The zero padding has no effect on the value, so orderQty equals
                        // doSendqty.
                        int orderQty = int.Parse(doSendqty.ToString().PadLeft(4, '0'));             //委託口數
                        decimal orderPrice = decimal.Parse(price);
                        string orderNumber = dr["orderNo"].ToString();                              //委託書號
                        string accountNumber = dr["investorAcno"].ToString();                       //帳號
                        string subAccountNumber = dr["SUBACT"].ToString();
                        string productID1 = dr["productId"].ToString();
                        string BuySale = dr["bs"].ToString();                                       //買賣別
                        string orderQty1 = dr["NoMatchQty"].ToString().PadLeft(4, '0');            //委託口數
                        // As in cancelSend, "L" goes in the slot ChangePrice uses for ML and "R"
                        // in the slot it uses for effType.
                        string BuySale1 = "R";                                                      //買賣別	R、S
                        string ML = "L";                                                            //交易別	R、S
                        string productKind = dr["productKind"].ToString();                          //商品商別
                        string networkid = dr["netWorkId"].ToString();                              //網路單位別
                        string webcode = dr["webcode"].ToString();                                  //WEBCODE

                        if (dr["OpenOffSetFlag"].ToString().Trim() == "0") //新倉
                            openOffSetFlag = "0";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "1") //平倉
                            openOffSetFlag = "1";
                        else if (dr["OpenOffSetFlag"].ToString().Trim() == "") //若為空值則預設為非當沖
                            openOffSetFlag = " ";

                        string marketID1 = _FutureId + GetCompany(ACTNO);

                        // Function code "5", with the reduced quantity in place of the row's
                        // remaining lots.
                        sendOrder("", "", productKind, "5", marketID1, orderNumber, accountNumber, subAccountNumber, productID1, BuySale, ML, orderPrice,
                            orderQty, BuySale1, openOffSetFlag, networkid, webcode, (productKind == "4") ? "/" : "0", GetID(ACTNO));
                    }
                }
            }
        }
        /// <summary>
        /// Returns the unmatched buy lots of one product for one account. It returns 0 when not
        /// logged in or when no row matches.
        /// </summary>
        public int getWB(string ACTNO, string ProductId) {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            if (!checkloginStatusFlag()) return 0;
            // substring(Statuscode,1,3) reads the first three characters, because DataTable
            // expressions count from 1. Only rows whose status starts with "000" are counted.
            // Unlike the order methods, this Compute call does not lock _OrderReply.
            object objWB = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + ProductId + "' and SUBACT='" + ACTNO + "'and bs='B'  and substring(Statuscode,1,3) ='000'  ");
            // Sum over zero rows returns DBNull. That case is mapped to "0", so the parse gives 0.
            objWB = (objWB == DBNull.Value) ? "0" : objWB;
            return int.Parse(objWB.ToString());
        }
        /// <summary>
        /// Same as getWB, but it totals the sell side (bs='S').
        /// </summary>
        public int getWS(string ACTNO, string ProductId) {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            if (!checkloginStatusFlag()) return 0;
            object objWS = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + ProductId + "' and SUBACT='" + ACTNO + "'and bs='S'  and substring(Statuscode,1,3) ='000'  ");
            objWS = (objWS == DBNull.Value) ? "0" : objWS;
            return int.Parse(objWS.ToString());
        }
        /// <summary>
        /// Replays stored fill rows for one account to the QueryHMatchReply handlers, with an
        /// optional inclusive range of order numbers.
        /// </summary>
        public void DoMatchReplyData(string investorAcno, string orderno_st, string orderno_ed) {
            try {
                investorAcno = investorAcno.ToUpper();
                orderno_st = orderno_st.ToUpper();
                orderno_ed = orderno_ed.ToUpper();

                DataRow[] orows;
                // A bound counts as empty after Trim, but the untrimmed bound goes into the
                // filter. The four branches cover: start only (>=), end only (<=), neither (whole
                // account), and both (inclusive range).
                if (orderno_st.Trim().Length > 0 && orderno_ed.Trim().Length == 0) {
                    orows = _MatchDetailReply.Select("SUBACT ='" + investorAcno + "' and orderNo >='" + orderno_st.ToUpper() + "' ");
                } else if (orderno_st.Trim().Length == 0 && orderno_ed.Trim().Length > 0) {
                    orows = _MatchDetailReply.Select("SUBACT ='" + investorAcno + "' and orderNo <='" + orderno_ed.ToUpper() + "' ");
                } else if (orderno_st.Trim().Length == 0 && orderno_ed.Trim().Length == 0) {
                    orows = _MatchDetailReply.Select("SUBACT ='" + investorAcno + "' ");
                } else {
                    orows = _MatchDetailReply.Select("SUBACT ='" + investorAcno + "' and orderNo >='" + orderno_st.ToUpper() + "' and orderNo <='" + orderno_ed.ToUpper() + "' ");
                }

                // The no-data message is reported, but the method carries on, and the loop below
                // then runs zero times.
                if (orows.Length == 0) {
                    errorMessage("查無資料!");
                }

                string[,] st = new string[orows.Length, 17];

                for (int i = 0; i < orows.Length; i++) {
                    // Each fill row is replayed to the QueryHMatchReply handlers in table order.
                    // Nothing is sent when no handler is attached.
                    if (_queryHMatchReplyHandler != null) _queryHMatchReplyHandler(orows[i]["SUBACT"].ToString(), orows[i]["orderNo"].ToString(), orows[i]["matchTime"].ToString(), orows[i]["BS"].ToString(),
                        orows[i]["productId"].ToString().Trim(), orows[i]["MatchPrice"].ToString(), orows[i]["MatchQty"].ToString(), orows[i]["netWorkId"].ToString(),
                        orows[i]["productKind"].ToString(), orows[i]["matchseq"].ToString(), orows[i]["multipleName"].ToString(), orows[i]["tradedate"].ToString(),
                        orows[i]["ORDERKIND"].ToString());
                }
            } catch (Exception ex) {
                // Any exception, including one from a null argument or a bad filter, is reported
                // as its message, and nothing is thrown to the caller.
                errorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Replays stored order rows for one account to the QueryHOrderReply handlers. The range
        /// and empty-bound rules are the same as in DoMatchReplyData.
        /// </summary>
        public void DoOrderReplyData(string investorAcno, string orderno_st, string orderno_ed) {
            try {
                investorAcno = investorAcno.ToUpper();
                orderno_st = orderno_st.ToUpper();
                orderno_ed = orderno_ed.ToUpper();

                DataRow[] orows;
                if (orderno_st.Trim().Length > 0 && orderno_ed.Trim().Length == 0) {
                    // These selects read _OrderReply without the lock that the amend, cancel and
                    // reduce methods take.
                    orows = _OrderReply.Select("SUBACT ='" + investorAcno + "' and orderNo >='" + orderno_st.ToUpper() + "' ");
                } else if (orderno_st.Trim().Length == 0 && orderno_ed.Trim().Length > 0) {
                    orows = _OrderReply.Select("SUBACT ='" + investorAcno + "' and orderNo <='" + orderno_ed.ToUpper() + "' ");
                } else if (orderno_st.Trim().Length == 0 && orderno_ed.Trim().Length == 0) {
                    orows = _OrderReply.Select("SUBACT ='" + investorAcno + "' ");
                } else {
                    orows = _OrderReply.Select("SUBACT ='" + investorAcno + "' and orderNo >='" + orderno_st.ToUpper() + "' and orderNo <='" + orderno_ed.ToUpper() + "' ");
                }

                // The no-data message is reported, but the method carries on, and the loop below
                // then runs zero times.
                if (orows.Length == 0) {
                    errorMessage("查無資料!");
                }

                string[,] st = new string[orows.Length, 17];

                for (int i = 0; i < orows.Length; i++) {
                    // Each order row is replayed to the QueryHOrderReply handlers, including the
                    // remaining, cancelled and matched lots.
                    if (_queryHOrderReplyHandler != null) _queryHOrderReplyHandler(orows[i]["SUBACT"].ToString(), orows[i]["orderNo"].ToString(), orows[i]["orderTime"].ToString(), orows[i]["BS"].ToString(),
                        orows[i]["productId"].ToString(), orows[i]["matchQty"].ToString(), orows[i]["NoMatchQty"].ToString(), orows[i]["DelQty"].ToString(),
                        orows[i]["orderStatus"].ToString(), orows[i]["Statuscode"].ToString(), orows[i]["netWorkId"].ToString(), orows[i]["orderPrice"].ToString(),
                        orows[i]["orderQty"].ToString(), orows[i]["OpenOffSetFlag"].ToString(), orows[i]["OrderCondition"].ToString(), orows[i]["dtrade"].ToString(), orows[i]["mdate"].ToString(),
                        orows[i]["multipleName"].ToString(), orows[i]["tradedate"].ToString(), orows[i]["ORDERKIND"].ToString());
                }
            } catch (Exception ex) {
                errorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Returns the ProductId of each registered item in table row order. It returns null, not
        /// an empty array, when the table has no rows or when reading it throws.
        /// </summary>
        public string[] QueryRegItemList() {
            try {
                if (_dtRegItem.Rows.Count == 0) return null;
                string[] prods = new string[_dtRegItem.Rows.Count];
                for (int i = 0; i < _dtRegItem.Rows.Count; i++) {
                    prods[i] = _dtRegItem.Rows[i]["ProductId"].ToString();
                }
                return prods;
            } catch (Exception ex) {
                errorMessage(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the per-session objects when logged in. A call while logged out does nothing.
        /// </summary>
        private void start() {
            try {
                if (_loginStatusFlag) {
                    // The lookup dictionaries are new at each start, so no entries carry over from
                    // an earlier session.
                    _SeqData = new Dictionary<string, System.Data.DataRow>();
                    _NetWorkIDData = new Dictionary<string, DataRow>();
                    _OrderNoData = new Dictionary<string, System.Data.DataRow>();
                    _OrderNoMatchData = new Dictionary<string, DataRow>();

                    _MarketParser = new MarketParser();
                    // The market parser's output is passed on to parseMarketInfoData through
                    // _MarketParser_parseMarket.
                    _MarketParser.parseMarket += new MarketParser.parseMarketInfoDataEventHandler(_MarketParser_parseMarket);

                    // The reply integration gets the source code and user ID, and its error and
                    // return events are wired before the sockets are enabled below.
                    _ReplyIntegration = new com.solnobex.BI.ReplyIntegration();
                    _ReplyIntegration.SourceCode = _SourceCode;
                    _ReplyIntegration.UserID = _UserId;
                    _ReplyIntegration.Error += new com.solnobex.BI.ReplyIntegration.ErrorEventHandler(_ReplyIntegration_Error);
                    _ReplyIntegration.ReceivedReturn += new ReceivedReturnEventHandler(_ReplyIntegration_ReceivedReturn);

                    // InitializeAll runs after the parser and reply objects exist and before any
                    // socket is enabled.
                    InitializeAll();//初始化

                    // _SEQ is the loopback address text followed by a new GUID, so it differs on
                    // every start.
                    _SEQ = System.Net.IPAddress.Loopback.ToString() + System.Guid.NewGuid().ToString();
                    // The market-info, trade and account-request sockets are enabled in this
                    // order. stop disables them in the same order.
                    enabledMarketInfoSocket(true);
                    enabledTradeSocket(true);
                    enabledAccountRequestSocket(true);

                    _watchCount = new com.solnobex.tool.watchCount();
                    _watchCount.MaxCountSecond = _counts;
                    _watchCount.traceFlag = true;

                    // The flow-group timer fires every 60000 ms, which is one minute. Each tick
                    // also moves _Now forward by that interval.
                    _CheckTime = new Timer();
                    _CheckTime.Interval = 60000;
                    _CheckTime.Elapsed += new ElapsedEventHandler(_CheckTime_Elapsed);
                    _CheckTime.Start();
                }


            } catch (Exception ex) {
                // Errors are reported with the message, source and stack trace. Steps after the
                // failing one do not run.
                errorMessage("start():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// On each tick, finds ORDERKIND '2' flow groups whose begin time has just passed since
        /// login, and loads and marks their product data once.
        /// </summary>
        private void _CheckTime_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // The timer is switched off for the whole tick, so a slow tick does not overlap the
            // next one. It is switched back on at the end, even after an exception.
            _CheckTime.Enabled = false;
            try {
                // _Now moves forward by exactly one interval per tick, not by the time that has
                // really passed.
                _Now = _Now.AddMilliseconds(_CheckTime.Interval);
                if (_FlowGroup != null) {
                    DataRow[] flowGrouprows = _FlowGroup.Select("ORDERKIND ='2' ");
                    foreach (DataRow row in flowGrouprows) {

                        // TRANSTIMEPARM is a number of minutes to subtract from the begin time.
                        int TRANSTIMEPARM = int.Parse(row["TRANSTIMEPARM"].ToString());

                        // ORDERBEGINTIME is read as HHmm from its first four characters. A shorter
                        // value makes Substring throw, which ends the whole tick in the catch
                        // below.
                        int hour = int.Parse(row["ORDERBEGINTIME"].ToString().Substring(0, 2));
                        int minute = int.Parse(row["ORDERBEGINTIME"].ToString().Substring(2, 2));

                        // The begin time falls on _Now's date. For example, "0845" with
                        // TRANSTIMEPARM 5 gives 08:40 on that day.
                        DateTime beginDateTime = new DateTime(_Now.Year, _Now.Month, _Now.Day, hour, minute, 0);
                        beginDateTime = beginDateTime.AddMinutes(-1 * TRANSTIMEPARM);

                        // This only fires when the shifted begin time lies after the login and
                        // before _Now. A group whose time had already passed at login is never
                        // handled.
                        if (_Now > beginDateTime && _Login < beginDateTime) {
                            _LM.WriteLog("DataAgentLog", row["FLOW_GROUP"].ToString() + " Transfer to UI begin");
                            // A group already marked in _FlowGroupData skips the download. The
                            // start and end log lines are still written on every tick that meets
                            // the time test.
                            if (!_FlowGroupData.ContainsKey(row["FLOW_GROUP"].ToString())) {
                                DataSet dsSerial;
                                // The serial data comes from the web service as zipped bytes, and
                                // SerialUnZip turns it into a DataSet.
                                byte[] serZipXml = _WSDataSet.WS_GetSerialZipINI();
                                //解壓縮
                                dsSerial = SerialUnZip(serZipXml);
                                // Each download replaces _FutureData and _OptionData with the
                                // "future" and "option" tables.
                                _FutureData = dsSerial.Tables["future"];
                                _OptionData = dsSerial.Tables["option"];
                                DataRow[] rows1 = _FutureData.Select("FLOW_GROUP ='" + row["FLOW_GROUP"].ToString() + "' ");
                                DataRow[] rows2 = _OptionData.Select("FLOW_GROUP ='" + row["FLOW_GROUP"].ToString() + "' "); ;

                                // The group is marked only if either table has rows for it. An
                                // unmarked group is downloaded again on the next tick that meets
                                // the time test.
                                if (rows1.Length > 0 || rows2.Length > 0)
                                    _FlowGroupData[row["FLOW_GROUP"].ToString()] = "Y";
                            }
                            _LM.WriteLog("DataAgentLog", row["FLOW_GROUP"].ToString() + " Transfer to UI end");

                        }
                    }
                }

            } catch (Exception ex) {
                // Errors are only logged, and the rest of the groups are skipped for this tick.
                _LM.WriteLog("DataAgentLog", "_CheckTime_Tick:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
            }
            _CheckTime.Enabled = true;
        }

        /// <summary>
        /// Turns each reply from the integration object into event args. A serial-number request
        /// instead sets the trade client's handshake buffer.
        /// </summary>
        private void _ReplyIntegration_ReceivedReturn(ReceivedReturnEventArgs e) {
            String cDataTime = System.DateTime.Now.ToString("HHmmssfff");
            // A serial-number request answers with the encoded acknowledgement from CombineAck and
            // builds no event.
            if (e.ReceiveAcion == ReceivedAcion.SerialNumberRequest) {
                _TradeAPClient.HandShakeBuffer = com.solnobex.BI.SockClientParserFunction.EncodeData(_ReplyIntegration.CombineAck());
            } else if (e.ReceiveAcion != ReceivedAcion.InitSocket && e.ReceiveAcion != ReceivedAcion.SerialNumberRequest) {
                NorneTraAPI.ReplyUIObject.ReplyEventArgs earg = new NorneTraAPI.ReplyUIObject.ReplyEventArgs();

                earg.TRADEDATE = e.ReplyObject.ReplyDr["TRADEDATE"].ToString();         //交易日
                earg.ORDERNO = e.ReplyObject.ReplyDr["ORDERNO"].ToString();             //委託書號
                earg.ORDERTIME = e.ReplyObject.ReplyDr["ORDERTIME"].ToString();         //委託時間
                earg.BROKERID = e.ReplyObject.ReplyDr["BROKERID"].ToString();           //執行應號
                earg.INVESTORACNO = e.ReplyObject.ReplyDr["INVESTORACNO"].ToString();   //主帳號
                earg.SUBACT = e.ReplyObject.ReplyDr["SUBACT"].ToString();               //分帳
                earg.BS = e.ReplyObject.ReplyDr["BS"].ToString();                       //買賣別
                earg.PRODUCTID = e.ReplyObject.ReplyDr["PRODUCTID"].ToString().Trim();           //商品代號
                // This is an unboxing cast, so it throws if the stored value is not a decimal.
                // There is no catch in this method.
                earg.ORDERPRICE = (decimal)e.ReplyObject.ReplyDr["ORDERPRICE"];     //委託價格
                earg.ORDERQTY = int.Parse(e.ReplyObject.ReplyDr["ORDERQTY"].ToString());               //委託量
                earg.MATCHQTY = int.Parse(e.ReplyObject.ReplyDr["MATCHQTY"].ToString());               //成交量
                earg.NOMATCHQTY = int.Parse(e.ReplyObject.ReplyDr["NOMATCHQTY"].ToString());           //剩餘量
                earg.DELQTY = int.Parse(e.ReplyObject.ReplyDr["DELQTY"].ToString());                   //刪單量
                earg.STATUSCODE = e.ReplyObject.ReplyDr["STATUSCODE"].ToString();           //回應代碼
                earg.ORDERSTATUS = e.ReplyObject.ReplyDr["ORDERSTATUS"].ToString();         //委託狀態別
                earg.NETWORKID = e.ReplyObject.ReplyDr["NETWORKID"].ToString();             //網路單位
                earg.PRODUCTKIND = e.ReplyObject.ReplyDr["PRODUCTKIND"].ToString();         //商品船別
                earg.OPENOFFSETFLAG = e.ReplyObject.ReplyDr["OPENOFFSETFLAG"].ToString();           //新倉、平倉、當沖
                earg.ORDERCONDITION = e.ReplyObject.ReplyDr["ORDERCONDITION"].ToString();           //委託條件
                earg.ORDERTYPE = e.ReplyObject.ReplyDr["ORDERTYPE"].ToString();             //委託別
                earg.MDATE = e.ReplyObject.ReplyDr["MDATE"].ToString();
                earg.SEQ = e.ReplyObject.ReplyDr["SEQ"].ToString();             //SEQ
                // Day trade is "Y" only when the open/offset flag is "2".
                earg.DTRADE = (earg.OPENOFFSETFLAG == "2") ? "Y" : "N";     //當沖
                earg.MULTIPLEKIND = e.ReplyObject.ReplyDr["MULTIPLEKIND"].ToString();       //複式單類型
                earg.MULTIPLENAME = e.ReplyObject.ReplyDr["MULTIPLENAME"].ToString();       //複式單描述名稱
                earg.SOURCECODE = e.ReplyObject.ReplyDr["SOURCECODE"].ToString();       //交易帳號的來源代號
                earg.ORDER_SRC = e.ReplyObject.ReplyDr["ORDER_SRC"].ToString();       //UI代碼
                earg.WEBCODE = e.ReplyObject.ReplyDr["WEBCODE"].ToString();
                earg.ORDERKIND = e.ReplyObject.ReplyDr["ORDERKIND"].ToString();           //1:ES單,2:定時單
                parseReplyData(earg);
                // The log line joins the tag, time, account, new sequence and network ID with no
                // separator.
                String[] d = new String[] { "reply:", cDataTime, e.ReplyObject.ReplyDr["investorAcno"].ToString(), e.ReplyObject.NewSeq, e.ReplyObject.ReplyDr["netWorkId"].ToString() };
                _LM.WriteLog("reply", String.Concat(d));
            }
            //成交回報
            if (e.ReceiveAcion == ReceivedAcion.TradeResult) {
                //傳送到對應的API
                MatchUIObject.MatchEventArgs earg = new MatchUIObject.MatchEventArgs();
                // These fields come from the match row, ReplyMatchDr. Product, order and remaining
                // quantities, SEQ, WEBCODE and ORDERKIND are read from the order row, ReplyDr.
                earg.INVESTORACNO = e.ReplyObject.ReplyMatchDr["INVESTORACNO"].ToString();       //=>INVESTORACNO
                earg.SUBACT = e.ReplyObject.ReplyMatchDr["SUBACT"].ToString().Trim();           //=>SUBACT
                earg.ORDERNO = e.ReplyObject.ReplyMatchDr["ORDERNO"].ToString();             //=>ORDERNO
                earg.TRADEDATE = e.ReplyObject.ReplyMatchDr["TRADEDATE"].ToString();         //=>TRADEDATE
                earg.MATCHTIME = e.ReplyObject.ReplyMatchDr["MATCHTIME"].ToString();         //=>MATCHTIME
                earg.BS = e.ReplyObject.ReplyMatchDr["BS"].ToString();               //=>BS
                earg.PRODUCTID = e.ReplyObject.ReplyDr["PRODUCTID"].ToString().Trim();       //=>PRODUCTID
                earg.MATCHPRICE = (decimal)e.ReplyObject.ReplyMatchDr["MATCHPRICE"];     //=>MATCHPRICE
                earg.MATCHQTY = int.Parse(e.ReplyObject.ReplyMatchDr["MATCHQTY"].ToString());               //=>MATCHQTY
                earg.NETWORKID = e.ReplyObject.ReplyMatchDr["NETWORKID"].ToString();             //=>NETWORKID
                earg.PRODUCTKIND = e.ReplyObject.ReplyMatchDr["PRODUCTKIND"].ToString();         //=>PRODUCTKIND
                earg.OPENOFFSETFLAG = e.ReplyObject.ReplyMatchDr["OPENOFFSETFLAG"].ToString();           //=>OPENOFFSETFLAG
                earg.MATCHSEQ = e.ReplyObject.ReplyMatchDr["MATCHSEQ"].ToString();           //=>MATCHSEQ
                earg.MDATE = e.ReplyObject.ReplyMatchDr["MDATE"].ToString();             //=>MDATE
                earg.BS1 = e.ReplyObject.ReplyMatchDr["BS1"].ToString();                     //交叉成交
                earg.PRODUCTID1 = e.ReplyObject.ReplyMatchDr["PRODUCTID1"].ToString();       //交叉成交
                // The second price, the quantities and both cross-trade legs are filled only when
                // MATCHPRICE1 has text. Otherwise this method leaves them unset.
                if (e.ReplyObject.ReplyMatchDr["MATCHPRICE1"].ToString() != "") {
                    earg.MATCHPRICE1 = (decimal)e.ReplyObject.ReplyMatchDr["MATCHPRICE1"];         //交叉成交成交價1
                    earg.MATCHQTY1 = int.Parse(e.ReplyObject.ReplyMatchDr["MATCHQTY1"].ToString());           //交叉成交成交量1
                    earg.MATCHPRICE2 = (decimal)e.ReplyObject.ReplyMatchDr["MATCHPRICE2"];         //交叉成交成交價2
                    earg.MATCHQTY2 = int.Parse(e.ReplyObject.ReplyMatchDr["MATCHQTY2"].ToString());           //交叉成交成交量2
                }
                earg.BS2 = e.ReplyObject.ReplyMatchDr["BS2"].ToString();                     //交叉成交
                earg.PRODUCTID2 = e.ReplyObject.ReplyMatchDr["PRODUCTID2"].ToString();       //交叉成交
                earg.MULTIPLEKIND = e.ReplyObject.ReplyMatchDr["MULTIPLEKIND"].ToString();           // 複式單類型
                earg.MULTIPLENAME = e.ReplyObject.ReplyMatchDr["MULTIPLENAME"].ToString();           // 複式單名稱
                earg.BROKERID = e.ReplyObject.ReplyMatchDr["BROKERID"].ToString();           // 經紀商ID          
                earg.ORDERQTY = int.Parse(e.ReplyObject.ReplyDr["ORDERQTY"].ToString());               //委託量
                earg.NOMATCHQTY = int.Parse(e.ReplyObject.ReplyDr["NOMATCHQTY"].ToString());               //剩餘量
                earg.DTRADE = ((earg.OPENOFFSETFLAG == "2") ? "Y" : "N");           //當沖
                earg.SEQ = e.ReplyObject.ReplyDr["SEQ"].ToString();             //SEQ
                earg.WEBCODE = e.ReplyObject.ReplyDr["WEBCODE"].ToString();       //WEBCODE        
                earg.ORDERKIND = e.ReplyObject.ReplyDr["ORDERKIND"].ToString();  //1:ES單,2:定時單
                // The match event is parsed and logged after the order reply for the same return.
                parseMatchReplyData(earg);
                String[] d = new String[] { "Matchreply:", cDataTime, e.ReplyObject.ReplyDr["investorAcno"].ToString(), e.ReplyObject.NewSeq, e.ReplyObject.ReplyDr["netWorkId"].ToString() };
                _LM.WriteLog("reply", String.Concat(d));
            }

        }

        /// <summary>
        /// Passes raw market text from the parser to parseMarketInfoData.
        /// </summary>
        private void _MarketParser_parseMarket(string strData) {
            parseMarketInfoData(strData);
        }

        /// <summary>
        /// Reports integration errors through errorMessage, prefixed with this handler's name.
        /// </summary>
        private void _ReplyIntegration_Error(string msg) {
            errorMessage("_ReplyIntegration_Error():" + msg);
        }

        /// <summary>
        /// Tears down the session only while logged in. The dictionaries are cleared, not replaced,
        /// and start replaces them at the next login.
        /// </summary>
        private void stop() {
            try {
                if (_loginStatusFlag) {

                    _SeqData.Clear();
                    _NetWorkIDData.Clear();
                    _OrderNoData.Clear();
                    _OrderNoMatchData.Clear();

                    if (_MarketParser != null) {
                        // Removing a new delegate instance works because delegate equality
                        // compares the target and the method. The parser is then disposed.
                        _MarketParser.parseMarket -= new MarketParser.parseMarketInfoDataEventHandler(_MarketParser_parseMarket);
                        _MarketParser.Dispose(); //資源回收
                    }

                    //TCP關閉
                    enabledMarketInfoSocket(false);
                    // The sockets are closed in the same order that start opened them.
                    enabledTradeSocket(false);
                    enabledAccountRequestSocket(false);

                    //log關閉
                    _LM.CloseWriteLog("error");
                    // Each named log writer is closed separately.
                    _LM.CloseWriteLog("order");
                    _LM.CloseWriteLog("reply");
                    _LM.CloseWriteLog("TradeAPClientLog");
                    _LM.CloseWriteLog("TradeAPClientReplyLog");
                    _LM.CloseWriteLog("MarketAPClientLog");
                    _LM.CloseWriteLog("AccountAPClientLog");
                    _LM.CloseWriteLog("AccountAPClientReplyLog");

                    // start makes a new flow-group timer at the next login.
                    if (_CheckTime != null) _CheckTime.Dispose();
                }
            } catch (Exception ex) {
                // An exception ends the teardown at the step that failed, and it is reported with
                // its source and stack trace.
                errorMessage("stop():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

    }
}
