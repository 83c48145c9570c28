/*
 * Turns incoming fill events and binary position responses into rows of the shared order, fill and
 * fill-detail DataTables, and sends new, reduce, cancel and reprice orders over the trade socket.
 * Both parse paths end by passing a fill-detail-shaped row to displayMatchToPosition. Two-leg
 * positions are first reduced to one combined product id by MultipleProductId, with the leg-swap
 * helpers putting the legs in a fixed order. Shared tables are changed only inside a lock on that
 * table, and lookups go through the keyed index helpers (SearchBy…/Add…). Every failure is caught
 * and reported through errorMessage, which calls the error handler and writes the error log.
 */
using System;
using System.Linq;
using System.Text;

using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Data;
using System.Security.Cryptography;
using com.solnobex.tool;
using com.solnobex.BI;

namespace NorneTra
{
    public partial class NorneTraAPI
    {

        #region 處理即時成交回報
        /// <summary>
        /// 將成交回報資料填寫入對應的DataTable
        /// </summary>
        /// <param name="ee"></param>
        public void parseMatchReplyData(MatchUIObject.MatchEventArgs ee)
        {
            // Any exception from the parsing, table writes or event raising is caught below and
            // sent to errorMessage, so the caller that raised the fill event never sees it.
            try
            {
                //處理成交回報
                #region 處理成交回報
                string SUBACT = ee.SUBACT.Trim();
                string investorAcno = ee.INVESTORACNO;
                string BROKERID = ee.BROKERID;
                string orderNo = ee.ORDERNO;
                string matchTime = ee.MATCHTIME;
                string BS = ee.BS;
                string productId = ee.PRODUCTID;
                decimal MatchPrice = ee.MATCHPRICE;
                int MatchQty = ee.MATCHQTY;
                string netWorkId = ee.NETWORKID;
                string productKind = ee.PRODUCTKIND;
                string matchseq = ee.MATCHSEQ;
                string webcode = ee.WEBCODE;
                string multipleKind = ee.MULTIPLEKIND;
                string Tradedate = ee.TRADEDATE;
                string ORDERKIND = ee.ORDERKIND;
                string mdate = ee.MDATE;
                DataRow dr = null;

                // The aggregate table and its index are read and changed under one lock, so two
                // fills of the same order can't both miss the lookup and add two rows.
                lock (_MatchReply)
                {
                    // The aggregate row is keyed by broker id plus order number, which is the same
                    // key AddOrderNoMatchData registers below; keying on orderNo alone would merge
                    // orders from different brokers.
                    dr = SearchByOrderNoMatchData(BROKERID + orderNo);
                    if (dr == null)
                    {
                        // First fill of this order: a new aggregate row is created with the fill's
                        // own price, quantity and MDATE, and is added to the table before it is
                        // indexed.
                        dr = _MatchReply.NewRow();
                        dr["investorAcno"] = investorAcno;
                        dr["SUBACT"] = SUBACT;
                        dr["orderNo"] = orderNo;
                        dr["matchTime"] = matchTime;
                        dr["BS"] = BS;
                        dr["productId"] = productId.Trim();
                        dr["MatchPrice"] = MatchPrice;
                        dr["MatchQty"] = MatchQty;
                        dr["netWorkId"] = netWorkId;
                        dr["productKind"] = productKind;
                        dr["webcode"] = webcode;
                        dr["MDATE"] = mdate;
                        dr["ORDERKIND"] = ORDERKIND;
                        dr["TRADEDATE"] = Tradedate;
                        dr["multipleKind"] = multipleKind;
                        _MatchReply.Rows.Add(dr);

                        AddOrderNoMatchData(BROKERID + orderNo, dr);
                    }
                    else
                    {
                        // A repeat fill keeps the row as a quantity-weighted average price.
                        // Example: stored price 100 for qty 2 and a new fill at 103 for qty 1 give
                        // 200 + 103 = 303 over qty 3, so the average is 101.
                        decimal _MatchPrice = (decimal.Parse(dr["MatchPrice"].ToString()) * int.Parse(dr["MatchQty"].ToString())) + (MatchPrice * MatchQty);
                        int _MatchQty = int.Parse(dr["MatchQty"].ToString()) + MatchQty;
                        dr.BeginEdit();
                        // The average is written as text with at most four decimals, so a value
                        // such as 100.33333 is stored as "100.3333".
                        dr["MatchPrice"] = string.Format("{0:#0.####}", _MatchPrice / _MatchQty);
                        dr["MatchQty"] = _MatchQty;
                        // On updates mdate is replaced by the local clock time (HH:mm:ss:fff)
                        // rather than the event's MDATE, which only the first row receives.
                        dr["mdate"] = System.DateTime.Now.ToString("HH:mm:ss:fff");
                        dr.EndEdit();
                    }
                }

                // Each fill also gets its own detail row, whatever happened to the aggregate row.
                // The aggregate lock is already released here, so the two locks are never held
                // together.
                lock (_MatchDetailReply)
                {
                    dr = _MatchDetailReply.NewRow();
                    dr["investorAcno"] = investorAcno;
                    dr["SUBACT"] = SUBACT;
                    dr["orderNo"] = orderNo;
                    dr["matchTime"] = matchTime;
                    dr["BS"] = BS;
                    dr["productId"] = productId.Trim();
                    dr["MatchPrice"] = MatchPrice;
                    dr["MatchQty"] = MatchQty;
                    dr["netWorkId"] = netWorkId;
                    dr["productKind"] = productKind;
                    dr["matchseq"] = matchseq;
                    dr["webcode"] = webcode;
                    dr["multipleKind"] = multipleKind;
                    dr["MDATE"] = mdate;
                    dr["ORDERKIND"] = ORDERKIND;
                    dr["TRADEDATE"] = Tradedate;
                    _MatchDetailReply.Rows.Add(dr);
                }
                // dr now refers to the new detail row, so both displayMatchToPosition and the
                // event arguments below read from the detail row, not from the aggregate.
                displayMatchToPosition(dr);
                #region call Event
                // The event gets this single fill's price and quantity, not the averaged ones,
                // with the price formatted to at most four decimals.
                if (_matchReplyDataHandler != null) _matchReplyDataHandler(SUBACT, orderNo, matchTime, BS, productId, string.Format("{0:#0.####}", MatchPrice), MatchQty.ToString(), netWorkId, productKind, matchseq, dr["multipleName"].ToString(), dr["tradedate"].ToString(), dr["ORDERKIND"].ToString());
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                errorMessage("parseMatchReplyData():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }
        #endregion


        #region Parser查詢部位回應的訊息
        /// <summary>
        /// Parser查詢部位回應的訊息
        /// </summary>
        /// <param name="buffer"></param>
        private void parseAccountPositionResponse(byte[] buffer)
        {
            // Any failure while parsing, including a numeric field that can't be parsed, ends in
            // errorMessage and nothing is shown.
            try
            {

                com.solnobex.BI.Account.AccountSockClientParserFunction.SOLNOBEXPositionResponse response = new com.solnobex.BI.Account.AccountSockClientParserFunction.SOLNOBEXPositionResponse();
                // The raw socket buffer is mapped onto the fixed-layout response struct, whose
                // fields are ASCII byte arrays decoded one by one below.
                com.solnobex.BI.Account.ParserStruct<com.solnobex.BI.Account.AccountSockClientParserFunction.SOLNOBEXPositionResponse>.ByteArrayToStructure(buffer, ref response);
                // An empty position reply (TOTALCNT of zero) is ignored. A non-numeric count
                // throws and is reported by the catch.
                if (int.Parse(System.Text.Encoding.ASCII.GetString(response.TOTALCNT)) == 0) return;
                string FIRM = System.Text.Encoding.ASCII.GetString(response.FIRM);
                string ACTNO = System.Text.Encoding.ASCII.GetString(response.ACTNO);
                string GROUP = System.Text.Encoding.ASCII.GetString(response.GROUP);
                string TRADER = System.Text.Encoding.ASCII.GetString(response.TRADER);
                string EXH = System.Text.Encoding.ASCII.GetString(response.EXH);

                string ORDERNO1 = System.Text.Encoding.ASCII.GetString(response.ORDERNO1);
                string MATCHSEQ1 = System.Text.Encoding.ASCII.GetString(response.MATCHSEQ1);
                string DIVIDESEQ1 = System.Text.Encoding.ASCII.GetString(response.DIVIDESEQ1);
                string TRDDT1 = System.Text.Encoding.ASCII.GetString(response.TRDDT1);
                string PS1 = System.Text.Encoding.ASCII.GetString(response.PS1);

                string COMTYPE1 = System.Text.Encoding.ASCII.GetString(response.COMTYPE1);
                string COMNO1 = System.Text.Encoding.ASCII.GetString(response.COMNO1);
                string COMYM1 = System.Text.Encoding.ASCII.GetString(response.COMYM1);
                // Numeric fields come as fixed-width digit strings and VMoneyformat puts the
                // decimal point back: width 13 with 6 decimals for prices, 13 with 2 for amounts,
                // 5 with 0 for quantities.
                string STKPRC1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.STKPRC1), 13, 6);
                string CALLPUT1 = System.Text.Encoding.ASCII.GetString(response.CALLPUT1);

                string OTQTY1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.OTQTY1), 5, 0);
                string TRDPRE1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.TRDPRE1), 13, 6);
                string REALPRE1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.REALPRE1), 13, 6);
                string SPRTLOS1 = System.Text.Encoding.ASCII.GetString(response.SPRTLOS1);
                string PRTLOS1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.PRTLOS1), 13, 2);

                string IAMT1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.IAMT1), 13, 2);
                string MAMT1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.MAMT1), 13, 2);
                string CURRENCY1 = System.Text.Encoding.ASCII.GetString(response.CURRENCY1);
                string STRDPRC1 = System.Text.Encoding.ASCII.GetString(response.STRDPRC1);
                string TRDPRC1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.TRDPRC1), 13, 6);

                string ORDERNO2 = System.Text.Encoding.ASCII.GetString(response.ORDERNO2);
                string MATCHSEQ2 = System.Text.Encoding.ASCII.GetString(response.MATCHSEQ2);
                string DIVIDESEQ2 = System.Text.Encoding.ASCII.GetString(response.DIVIDESEQ2);
                string TRDDT2 = System.Text.Encoding.ASCII.GetString(response.TRDDT2);
                string PS2 = System.Text.Encoding.ASCII.GetString(response.PS2);

                string COMTYPE2 = System.Text.Encoding.ASCII.GetString(response.COMTYPE2);
                string COMNO2 = System.Text.Encoding.ASCII.GetString(response.COMNO2);
                string COMYM2 = System.Text.Encoding.ASCII.GetString(response.COMYM2);
                string STKPRC2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.STKPRC2), 13, 6);
                string CALLPUT2 = System.Text.Encoding.ASCII.GetString(response.CALLPUT2);

                string OTQTY2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.OTQTY2), 5, 0);
                string TRDPRE2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.TRDPRE2), 13, 6);
                string REALPRE2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.REALPRE2), 13, 6);
                string SPRTLOS2 = System.Text.Encoding.ASCII.GetString(response.SPRTLOS2);
                string PRTLOS2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.PRTLOS2), 13, 2);

                string IAMT2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.IAMT2), 13, 2);
                string MAMT2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.MAMT2), 13, 2);
                string CURRENCY2 = System.Text.Encoding.ASCII.GetString(response.CURRENCY2);
                string STRDPRC2 = System.Text.Encoding.ASCII.GetString(response.STRDPRC2);
                string TRDPRC2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.TRDPRC2), 13, 6);

                string DTRADE = System.Text.Encoding.ASCII.GetString(response.DTRADE);
                string COMBINATION = System.Text.Encoding.ASCII.GetString(response.COMBINATION);
                string SOURCE1 = System.Text.Encoding.ASCII.GetString(response.SOURCE1);
                string SOURCE2 = System.Text.Encoding.ASCII.GetString(response.SOURCE2);

                string MATCHSTOCK1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.MATCHSTOCK1), 16, 10);
                string SETCASH1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.SETCASH1), 9, 4);
                string MATCHTIME1 = System.Text.Encoding.ASCII.GetString(response.MATCHTIME1);
                string MATCHTIME2 = System.Text.Encoding.ASCII.GetString(response.MATCHTIME2);
                string REF1 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.REF1), 13, 2);
                string REF2 = VMoneyformat(System.Text.Encoding.ASCII.GetString(response.REF2), 13, 2);


                string productKind = "";
                string productId = "";
                // Kind is "1" for a single futures leg, "4" for a futures combination and "3" for
                // anything else. MultipleProductId only produces a combined id for "3" and "4".
                productKind = (COMTYPE1 == "1" && COMBINATION == "0") ? "1" : ((COMTYPE1 == "1" && COMBINATION != "0") ? "4" : "3");

                DataRow dr = null;
                // "0" means a single leg and the id comes straight from the lookup tables. The
                // three combination markers build a combined id from both legs. Any other marker
                // leaves productId empty.
                switch (COMBINATION)
                {
                    case "0":
                        productId = getProductId(COMTYPE1, COMNO1, COMYM1, STKPRC1, CALLPUT1);
                        break;
                    case "/":
                    case ":":
                    case "-":
                        // Only element 0 of MultipleProductId is used, the combined id. When no
                        // combination rule matches, that element is null.
                        productId = MultipleProductId(productKind, getProductId(COMTYPE1, COMNO1, COMYM1, STKPRC1, CALLPUT1), getProductId(COMTYPE2, COMNO2, COMYM2, STKPRC2, CALLPUT2), PS1, PS2)[0];
                        break;
                }

                // The row is shaped like a fill-detail row but is never added to
                // _MatchDetailReply; it only carries the values into displayMatchToPosition.
                dr = _MatchDetailReply.NewRow();
                dr["investorAcno"] = ACTNO;
                dr["SUBACT"] = TRADER;
                dr["orderNo"] = ORDERNO1;
                dr["matchTime"] = "";
                dr["BS"] = PS1;
                dr["productId"] = productId;
                // TRDPRC1 was already rebuilt to 6 decimals, so parsing and reformatting trims
                // trailing zeros, e.g. "12.500000" becomes "12.5".
                dr["MatchPrice"] = string.Format("{0:#0.####}", decimal.Parse(TRDPRC1));
                // OTQTY1 was formatted with zero decimals, so it holds only an integer string and
                // int.Parse works on it.
                dr["MatchQty"] = int.Parse(OTQTY1);
                dr["netWorkId"] = "";
                dr["productKind"] = COMTYPE1;
                dr["multipleKind"] = COMBINATION;
                // The match sequence is the account plus date, order number, match and split
                // sequence of both legs, giving one key per position record.
                dr["matchseq"] = ACTNO + TRDDT1 + ORDERNO1 + MATCHSEQ1 + DIVIDESEQ1 + TRDDT2 + ORDERNO2 + MATCHSEQ2 + DIVIDESEQ2;
                dr["mdate"] = System.DateTime.Now.ToString("HH:mm:ss:fff");
                dr["webcode"] = "";
                displayMatchToPosition(dr);
            }
            catch (Exception ex)
            {
                errorMessage("parseAccountPositionResponse():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        #region 複式轉換
        /// <summary>
        /// Builds a combined product id from two leg ids and their buy/sell sides. type "3" follows
        /// the option rules and type "4" the futures rules. The returned array holds the combined
        /// id in [0], the combination code in [1], the possibly swapped legs in [3]..[6], and for
        /// options the call/put flags in [7]/[8]. [0] and [1] stay null when no rule matches.
        /// </summary>
        private string[] MultipleProductId(string type, string ID_1st, string ID_2nd, string bs1, string bs2)
        {
            string[] ss = new string[9];
            // The class is taken from the first three characters of the first leg id, and each
            // leg's period from its last two characters: a month letter and then one year digit.
            string productid = ID_1st.Substring(0, 3);
            string period1 = ID_1st.Substring(ID_1st.Length - 2, 2);
            string period2 = ID_2nd.Substring(ID_2nd.Length - 2, 2);
            // Periods become yyyyMM integers so they can be compared: "201", the year digit and
            // the month from getOptionPeriod padded to two digits. For example, "C5" gives "2015"
            // + "03" = 201503.
            int data_period1 = int.Parse("201" + period1.Substring(1, 1) + getOptionPeriod(period1.Substring(0, 1)).ToString().PadLeft(2, '0'));
            int data_period2 = int.Parse("201" + period2.Substring(1, 1) + getOptionPeriod(period2.Substring(0, 1)).ToString().PadLeft(2, '0'));
            string strikeprice1, strikeprice2, cp1, cp2;
            if (type == "3")
            {
                // For options the strike is the five characters after the class code and is
                // compared as text or int. The call/put side comes from the period letter, not
                // from a separate field.
                strikeprice1 = ID_1st.Substring(3, 5);
                strikeprice2 = ID_2nd.Substring(3, 5);
                cp1 = getOptionCP(period1.Substring(0, 1));
                cp2 = getOptionCP(period2.Substring(0, 1));
                // Same buy/sell side, same month, different call/put: the put leg is moved to
                // second place so the call always comes first in the id.
                if (bs1 == bs2)//方向相同
                {
                    if (data_period1 == data_period2)
                    {
                        if (cp1 != cp2)
                        {
                            if (cp1 == "P")
                            {
                                changeOptionFoot(ref ID_1st, ref ID_2nd, ref bs1, ref bs2, ref period1, ref period2, ref strikeprice1, ref strikeprice2, ref cp1, ref cp2);
                            }


                            // Equal strikes give "class strike period1:period2" with code "3".
                            // Different strikes add the second strike after the colon and use code
                            // "4".
                            if (strikeprice1 == strikeprice2)
                            {
                                ss[0] = productid + strikeprice1 + period1 + ":" + period2;
                                ss[1] = "3";
                            }
                            else
                            {
                                ss[0] = productid + strikeprice1 + period1 + ":" + strikeprice2 + period2;
                                ss[1] = "4";
                            }


                        }
                    }
                }
                else
                {
                    // Opposite sides, different strikes, same month and same call/put make code
                    // "1".
                    if (strikeprice1 != strikeprice2)
                    {
                        if (data_period1 == data_period2)
                        {
                            if (cp1 == cp2)
                            {
                                // The legs are swapped so that calls show the higher strike first
                                // and puts the lower strike first. Example: call legs 09800 and
                                // 10000 are swapped, giving "class10000/09800" plus the period.
                                if ((cp1 == "C" && int.Parse(strikeprice1) < int.Parse(strikeprice2)) ||
                                    (cp1 == "P" && int.Parse(strikeprice1) > int.Parse(strikeprice2)))
                                {
                                    changeOptionFoot(ref ID_1st, ref ID_2nd, ref bs1, ref bs2, ref period1, ref period2, ref strikeprice1, ref strikeprice2, ref cp1, ref cp2);
                                }
                                ss[0] = productid + strikeprice1 + "/" + strikeprice2 + period2;
                                ss[1] = "1";
                            }
                        }
                    }
                    else
                    {
                        // Opposite sides, same strike, different months, same call/put make code
                        // "2", with the earlier month moved into first place.
                        if (data_period1 != data_period2)
                        {
                            if (cp1 == cp2)
                            {
                                if (data_period1 > data_period2)
                                {
                                    changeOptionFoot(ref ID_1st, ref ID_2nd, ref bs1, ref bs2, ref period1, ref period2, ref strikeprice1, ref strikeprice2, ref cp1, ref cp2);
                                }
                                ss[0] = productid + strikeprice1 + period1 + "/" + period2;
                                ss[1] = "2";
                            }
                        }
                        else
                        {
                            // Opposite sides, same strike, same month, different call/put make
                            // code "5", with the call leg first and "-" between the two periods.
                            if (data_period1 == data_period2)
                            {
                                //strikeprice1 == strikeprice2
                                if (cp1 != cp2)
                                {
                                    if (cp1 == "P")
                                    {
                                        changeOptionFoot(ref ID_1st, ref ID_2nd, ref bs1, ref bs2, ref period1, ref period2, ref strikeprice1, ref strikeprice2, ref cp1, ref cp2);
                                    }
                                    ss[0] = productid + strikeprice1 + period1 + "-" + period2;
                                    ss[1] = "5";
                                }
                            }
                        }
                    }

                }
                ss[7] = cp1;
                ss[8] = cp2;
            }
            else if (type == "4")
            {
                // Futures combine only across different months, with the earlier month first and
                // code "0". Same-month legs leave [0] and [1] null.
                if (data_period1 != data_period2)
                {

                    if (data_period1 > data_period2)
                    {
                        changeFutureFoot(ref ID_1st, ref ID_2nd, ref bs1, ref bs2, ref period1, ref period2);
                    }
                    ss[0] = productid + period1 + "/" + period2;
                    ss[1] = "0";
                }
            }
            ss[2] = bs2; //第2腳的買賣別
            ss[3] = ID_1st; //分解後的第1腳的productId
            ss[4] = ID_2nd; //分解後的第2腳的productId
            ss[5] = bs1; //分解後的第1腳的買賣別
            ss[6] = bs2; //分解後的第2腳的買賣別

            return ss;
        }
        /// <summary>
        /// Swaps every attribute of the two option legs together through ref, so id, side, period,
        /// strike and call/put stay matched after reordering.
        /// </summary>
        private void changeOptionFoot(ref string productid1, ref string productid2, ref string bs1, ref string bs2, ref string period1, ref string period2, ref string strikeprice1, ref string strikeprice2, ref string cp1, ref string cp2)
        {
            string buffer_period = "", buffer_strikeprice = "", buffer_cp = "", buffer_bs = "", buffer_productid = "";
            buffer_period = period1;
            buffer_strikeprice = strikeprice1;
            buffer_cp = cp1;
            buffer_bs = bs1;
            buffer_productid = productid1;


            period1 = period2;
            strikeprice1 = strikeprice2;
            cp1 = cp2;
            bs1 = bs2;
            productid1 = productid2;

            period2 = buffer_period;
            strikeprice2 = buffer_strikeprice;
            cp2 = buffer_cp;
            bs2 = buffer_bs;
            productid2 = buffer_productid;

        }
        /// <summary>
        /// Same as changeOptionFoot for futures legs, which have no strike or call/put to swap.
        /// </summary>
        private void changeFutureFoot(ref string productid1, ref string productid2, ref string bs1, ref string bs2, ref string period1, ref string period2)
        {
            string buffer_period = "", buffer_bs = "", buffer_productid = "";
            buffer_period = period1;
            buffer_bs = bs1;
            buffer_productid = productid1;


            period1 = period2;
            bs1 = bs2;
            productid1 = productid2;

            period2 = buffer_period;
            bs2 = buffer_bs;
            productid2 = buffer_productid;
        }
        /// <summary>
        /// Letters A–L mean call and M–X mean put. Any other letter returns an empty string, which
        /// never equals "C" or "P" in the comparisons above.
        /// </summary>
        private string getOptionCP(string period)
        {
            period = period.ToUpper();
            string[] callPeriod = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };
            string[] putPeriod = { "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X" };
            string cp = "";
            if (Array.IndexOf(callPeriod, period) != -1)
            {
                cp = "C";
            }
            else if (Array.IndexOf(putPeriod, period) != -1)
            {
                cp = "P";
            }

            return cp;
        }
        /// <summary>
        /// Turns the period letter into a month number 1–12 by its place in either list, so "A" and
        /// "M" both give 1. An unknown letter gives 0.
        /// </summary>
        private int getOptionPeriod(string period)
        {
            period = period.ToUpper();
            string[] callPeriod = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };
            string[] putPeriod = { "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X" };
            int p = 0;
            if (Array.IndexOf(callPeriod, period) != -1)
            {
                p = Array.IndexOf(callPeriod, period) + 1;
            }
            else if (Array.IndexOf(putPeriod, period) != -1)
            {
                p = Array.IndexOf(putPeriod, period) + 1;
            }

            return p;
        }
        #endregion
        /// <summary>
        /// 將給定的數字,位數進行處理.
        /// </summary>
        /// <param Name="data">數值</param>
        /// <param Name="i">數值包含小數的總長度</param>
        /// <param Name="d">數值小數點的長度</param>
        /// <returns></returns>
        private string VMoneyformat(string data, int i, int d)
        {
            // Blank or whitespace-only input returns "0". Otherwise the data must be at least i
            // characters long or Substring throws.
            if (data.Trim().Length > 0)
            {
                // The integer part is parsed to drop leading zeros, but the decimal digits are
                // kept as they are. Example: "0000012345600" with i=13, d=6 gives "0000012" →
                // "12", then "345600", so the result is "12.345600".
                string reData = decimal.Parse(data.Substring(0, i - d)).ToString("0");
                string DotData = "";
                if (d > 0)
                {
                    DotData = data.Substring(i - d, d);
                    return reData + "." + DotData;
                }
                else
                    return reData;
            }

            else
                return "0";
        }
        /// <summary>
        /// 解壓縮
        /// </summary>
        /// <param Name="data"></param>
        /// <returns></returns>
        private DataSet SerialUnZip(byte[] data)
        {
            // Reverses the sender's packing: gzip decompression first, then binary deserialization
            // into a DataSet. Any SystemException is logged and null is returned, so callers must
            // check for null.
            try
            {
                MemoryStream ms = new MemoryStream();
                // Read and write the decompressed data.


                ms.Write(data, 0, data.Length);
                //Reset the memory stream position to begin decompression.
                ms.Position = 0;

                // Use the newly created memory stream for the compressed data.
                System.IO.Compression.GZipStream cs = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);
                // The decompressed size is unknown, so the data is read in 4096-byte chunks until
                // Read returns 0, and the chunks are collected in a growing MemoryStream.
                System.IO.MemoryStream destination = new System.IO.MemoryStream();
                byte[] dataByteArray = new byte[4096];
                int numBytes = -1;


                // Copy the decompressed data into the destination stream.
                // The read method accepts num bytes to read as 3rd parameter
                numBytes = cs.Read(dataByteArray, 0, dataByteArray.Length);

                while (numBytes > 0)
                {
                    destination.Write(dataByteArray, 0, numBytes);
                    numBytes = cs.Read(dataByteArray, 0, dataByteArray.Length);
                }
                // The GZipStream was opened with leaveOpen true, so closing it leaves ms open, and
                // ms is closed separately below.
                cs.Close();
                byte[] buff2 = destination.ToArray();
                destination.Close();
                ms.Close();

                // Deserialization reads from a new stream over the fully decompressed bytes; the
                // cast throws if the payload is not a DataSet.
                MemoryStream aa = new MemoryStream(buff2);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return (DataSet)bf.Deserialize(aa);

            }
            catch (SystemException ex)
            {
                errorMessage("SerialUnZip():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Returns the order's network sequence number, or "" when the order is refused or fails.
        /// For new orders (EXECTYPE "0") it also adds a pending row to _OrderReply; for reduce
        /// ("5"), cancel ("4") or reprice ("M") it marks the existing row as in progress.
        /// </summary>
        private string sendOrder(string Note, string Flag, string productkind, string EXECTYPE, string FCMNO, string ORDERNO, string INVESTORACNO, string SUBACT, string COMMODITYID, string BS, string ORDERTYPE, decimal ORDERPRICE, int ORDERQUANTITY, string ORDERCONDITION, string OPENOFFSETFLAG, string NETWORKID,string WEBCODE,string MULTIPLEKIND,string ID)
        {
            string netSeq = "";
            try
            {
                // An account flagged "0" can't place orders. The message goes straight to
                // _errorHandler, not through errorMessage, so it is not written to the error log.
                if (_OrderFlag == "0")
                {
                    _errorHandler("該帳號不允許下單!");
                    return "";
                }

                // Orders are not queued while the trade socket is disconnected; the call returns
                // "" at once.
                if (!_TradeAPClient.Socket.Connected)
                {
                    _errorHandler("委託斷線!");
                    return "";
                }

                string orderTime = System.DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff");
                string stringForConfirm = "";
                // Combine builds the message bytes and, through ref, fills netSeq with the new
                // sequence and stringForConfirm with the plain text that is logged and, in
                // internet mode, signed.
                byte[] totalBytes = _ReplyIntegration.Combine(productkind, EXECTYPE, FCMNO, ORDERNO, INVESTORACNO, SUBACT, COMMODITYID, BS, ORDERTYPE, ORDERPRICE, ORDERQUANTITY, ORDERCONDITION, OPENOFFSETFLAG, NETWORKID, WEBCODE, ref netSeq, ref  stringForConfirm);//取得電文

                _LM.WriteLog("TradeStringHandleOrder", orderTime + netSeq + "  " + stringForConfirm);
                // In internet mode the confirm text is signed with the certificate for ID, and on
                // success the message is rebuilt with CombineCA. If signing fails, the error is
                // reported and totalBytes still holds the Combine output that is sent below.
                if (_InternetMode)
                {
                    int SignStatus, SignLength;
                    String SignCert, SignString;
                    String ErrorStr;
                    CASign(ID.Trim(), stringForConfirm, out SignStatus, out SignCert, out SignString, out ErrorStr);
                    if (SignStatus == 0)
                    {
                        totalBytes = _ReplyIntegration.CombineCA(stringForConfirm, stringForConfirm, SignString, ID.Trim(), SignString.Length, netSeq);
                    }
                    else
                    {
                        _errorHandler("CASign():" + GetErrorMsg(SignStatus));
                    }
                }

                lock (_OrderReply)
                {
                    // A new order gets a placeholder row with an empty order number and zero fill,
                    // remaining and cancelled quantities. It is indexed by netSeq so the later
                    // exchange reply can find it before an order number exists.
                    if (EXECTYPE == "0")
                    {

                        DataRow drCol = _OrderReply.NewRow();
                        drCol["orderNo"] = "";
                        drCol["orderTime"] = System.DateTime.Now.ToString("HH:mm:ss");
                        drCol["investorAcno"] = INVESTORACNO;
                        drCol["BS"] = BS;
                        drCol["productId"] = COMMODITYID.Trim();
                        drCol["orderPrice"] = ORDERPRICE;
                        drCol["orderQty"] = ORDERQUANTITY;
                        drCol["matchQty"] = "0";
                        drCol["NoMatchQty"] = "0";
                        drCol["DelQty"] = "0";
                        drCol["orderStatus"] = "委託處理中";
                        drCol["Statuscode"] = "STAR";
                        drCol["netWorkId"] = NETWORKID;
                        drCol["UpdateCount"] = "0";
                        drCol["productKind"] = productkind;

                        // Open/offset flag "2" is shown as a day-trade mark in the dtrade column,
                        // and the flag column is left empty.
                        if (OPENOFFSETFLAG != "2") drCol["OpenOffSetFlag"] = OPENOFFSETFLAG;
                        else
                        {
                            drCol["OpenOffSetFlag"] = "";
                            drCol["dtrade"] = "當沖";
                        }

                        drCol["OrderCondition"] = ORDERCONDITION;
                        drCol["Cancel"] = "";
                        drCol["Delete"] = "";
                        drCol["webcode"] = WEBCODE;
                        drCol["multipleKind"] = MULTIPLEKIND;
                        drCol["SourceCode"] = _SourceCode;
                        drCol["seq"] = netSeq;
                        drCol["FCMNO"] = FCMNO;
                        drCol["mdate"] = System.DateTime.Now.ToString("HH:mm:ss:fff");

                        _OrderReply.Rows.Add(drCol);

                        AddSeqData(netSeq, drCol);

                    }
                    else
                    {
                        DataRow dr=null;
                        // Orders from webcode "LIV" are found by broker id plus order number, and
                        // all others by webcode plus trimmed network id, matching how those rows
                        // were indexed.
                        if(WEBCODE=="LIV") dr = SearchByOrderNo(FCMNO + ORDERNO);
                        else dr =  SearchByNetWorkID(WEBCODE + NETWORKID.Trim());
                        if (dr != null)
                        {
                            if (EXECTYPE == "5") dr["orderStatus"] = "減量中";
                            else if (EXECTYPE == "4") dr["orderStatus"] = "刪單中";
                            else if (EXECTYPE == "M") dr["orderStatus"] = "改價中";

                            dr["Statuscode"] = "STAR";
                            // netSeq is replaced with the row's original sequence, so the return
                            // value points to the first order's row. When no row is found, the
                            // sequence from Combine is returned.
                            netSeq = dr["seq"].ToString();

                            dr["orderTime"] = System.DateTime.Now.ToString("HH:mm:ss");
                            dr["mdate"] = System.DateTime.Now.ToString("HH:mm:ss:fff");
                        }

                    }


                }

                //委託
                totalBytes = com.solnobex.BI.SockClientParserFunction.EncodeData(totalBytes);
                // The message is encoded and sent after the _OrderReply lock is released, so a
                // slow socket send doesn't block other readers of the order table.
                _TradeAPClient.Send(totalBytes);
            }
            catch (Exception ex)
            {
                // On exception the failure goes to both the trade log and errorMessage, and the
                // empty netSeq tells the caller nothing was sent.
                _LM.WriteLog("TradeStringHandleLog", "sendOrder:" + ex.Message + ex.StackTrace.ToString() + ex.Source.ToString());
                errorMessage("sendOrder():" + ex.Message);
                netSeq = "";
            }
            return netSeq;//回傳最新委託序號
        }

        #region 商品認證


        #region 取得商品的對應檔
        /// <summary>
        /// ClassId "1" looks in the futures table by class and month. Anything else looks in the
        /// options table, which also needs call/put and strike. The first match's trimmed
        /// Commodity_Id is returned.
        /// </summary>
        private string getProductId(string ClassId, string Class_Name, string Settlement_month, string Strike_Price, string CP)
        {
            if (ClassId == "1")
            {
                // When no row matches, the id falls back to the concatenated inputs, so a result
                // is always returned, even for products missing from the table.
                DataRow[] dr = _FutureData.Select("Class_Name='" + Class_Name + @"' and Settlement_month='" + Settlement_month + "'");
                if (dr.Length > 0)
                    return dr[0]["Commodity_Id"].ToString().Trim();//商品ID
                else
                    return Class_Name + Settlement_month;
            }
            else
            {
                DataRow[] dr = _OptionData.Select("Class_Name='" + Class_Name + @"' and Settlement_month='" + Settlement_month + "' and CP='" + CP + @"' and Strike_Price='" + Strike_Price + "'");
                if (dr.Length > 0)
                    return dr[0]["Commodity_Id"].ToString().Trim();
                else
                    return Class_Name + Settlement_month + Strike_Price + CP;
            }

        }
        #endregion

        #region 商品ID轉商品來源
        /// <summary>
        /// Returns "1" when the id is in the futures table and "2" when it is in the options table.
        /// An id found in neither also gives "1".
        /// </summary>
        private string getProductKind(string ProductId)
        {
            DataRow[] dr = _FutureData.Select("Commodity_Id='" + ProductId + "'");
            if (dr.Length > 0)
            {
                return "1";
            }

            DataRow[] op = _OptionData.Select("Commodity_Id='" + ProductId + "'");
            if (op.Length > 0)
            {
                return "2";
            }
            return "1";
        }
        #endregion
        #endregion

        #region 設定確認

        #region 確認帳號是否可以下單
        /// <summary>
        /// An account may trade only if its trimmed number is a key in _OrderSettingKeyData;
        /// otherwise the refusal is reported and false is returned.
        /// </summary>
        private bool checkACTNO(string ACTNO)
        {
            if (_OrderSettingKeyData.ContainsKey(ACTNO.Trim()))
                return true;
            else
            {
                errorMessage(ACTNO + "該帳號不允許下單!");
                return false;
            }
        }
        #endregion

        #region 確認用戶是否登入的flag
        /// <summary>
        /// 確認用戶是否登入的flag
        /// </summary>
        /// <returns></returns>
        private bool checkloginStatusFlag()
        {
            // Reads the flag set by showLoginMessage, so it only returns true after a login status
            // update has set it.
            if (_loginStatusFlag)
            {
                return true;
            }
            else
            {
                errorMessage("尚未登入!");
                return false;
            }
        }
        #endregion
        #endregion

        #region  取得委託單狀態
        /// <summary>
        /// Turns a reply status code into display text. "Error" and "ERRDS48" pass the caller's
        /// text through unchanged; the fixed codes map to success, fill and failure texts; any
        /// other code is looked up in _ErrorMapping.
        /// </summary>
        private string getOrderStatus(string Statuscode, string orderstatus)
        {
            String orderStatus = "";
            // The code is trimmed before matching because fixed-width reply fields can carry
            // padding that would miss every case.
            Statuscode = Statuscode.Trim();

            switch (Statuscode)
            {

                case "Error":
                case "ERRDS48":
                    return orderstatus;
                case "MSG0200":
                    orderStatus = "保證金不足";
                    break;
                case "0000":
                    orderStatus = "委託成功";
                    break;
                case "0001":
                    orderStatus = "減量成功";
                    break;
                case "0002":
                    orderStatus = "刪單成功";
                    break;
                case "0003":
                    orderStatus = "部分成交";
                    break;
                case "0004":
                    orderStatus = "完全成交";
                    break;
                case "0006":
                    orderStatus = "改價成功";
                    break;
                case "ERR1":
                case "ERR9":
                    orderStatus = "委託傳送失敗";
                    break;
                case "ERR3":
                    orderStatus = "驗章失敗";
                    break;
                case "ERR4":
                    orderStatus = "簽章失敗";
                    break;
                case "ERR2":
                    orderStatus = "尚未開盤,委託傳送失敗";
                    break;
                case "ERR5":
                    orderStatus = "已收盤,委託傳送失敗";
                    break;
                case "MSG0090":
                    orderStatus = "委託數量已完全刪除";
                    break;
                default:
                    // Codes missing from both the switch and _ErrorMapping give an empty string,
                    // not the code itself.
                    orderStatus = getErrorMsg(Statuscode);
                    break;
            }

            return orderStatus;
        }
        #endregion

        #region 取得錯誤訊息
        private string getErrorMsg(string msgcode)
        {
            string msgdata = "";
            // Only the first matching row is used, and its text is trimmed; an empty string means
            // no mapping.
            DataRow[] dr = _ErrorMapping.Select("msgcode='" + msgcode + "' ");
            if (dr.Length > 0)
            {
                msgdata = dr[0]["msgdata"].ToString().Trim();
            }
            return msgdata;
        }

        #endregion

        #region 事件處理
        #region 訊息顯示物件
        /// <summary>
        /// The handler is optional and skipped when nobody has subscribed, but the message is
        /// always written to the "error" log.
        /// </summary>
        private void errorMessage(string msg)
        {
            if (_errorHandler != null) _errorHandler(msg);
            _LM.WriteLog("error", msg);
        }

        private void showLoginMessage(bool loginStatusFlag, string msg)
        {
            // The flag is set before the handler runs, so a handler calling checkloginStatusFlag
            // sees the new state.
            _loginStatusFlag = loginStatusFlag;
            if (_loginStatusHandler != null) _loginStatusHandler(msg);
        }

        #endregion

        #endregion


        #region 各項參數檢查

        #region 確認買賣別
        private bool checkBS(string BS)
        {
            // Buy/sell is checked without case, so "b" and "s" pass, but the value is not
            // normalized for later use.
            if (BS.ToUpper() != "B"
                && BS.ToUpper() != "S")
            {
                errorMessage("BS:" + BS + "-買賣別輸入錯誤!(B/S)");
                return false;
            }
            return true;
        }
        #endregion

        #region 確認委託價
        private bool checkPrice(string price)
        {
            try
            {
                // Only parsing is checked, using the current culture's number format; any
                // exception, including on null, is reported as a format error.
                decimal p = decimal.Parse(price);
            }
            catch
            {
                errorMessage("price:" + price + "-格式錯誤");
                return false;
            }
            return true;
        }

        private bool checkPriceEmpty(string price)
        {
            // Whitespace-only input counts as empty, while null throws here instead of returning
            // false.
            if (price.Trim().Length == 0)
            {
                errorMessage("price:" + price + "-必輸欄位!");
                return false;
            }

            return true;
        }
        #endregion

        #region 委託量
        private bool checkORDQTYEmpty(string ORDQTY)
        {
            if (ORDQTY.Trim().Length == 0)
            {
                errorMessage("ORDQTY:" + ORDQTY + "-必輸欄位!");
                return false;
            }
            return true;
        }

        private bool checkORDQTY(string ORDQTY)
        {
            try
            {
                // Quantity is parsed as decimal, so a fractional value such as "1.5" passes this
                // check. Zero and negative values are refused after parsing succeeds.
                decimal p = decimal.Parse(ORDQTY);
                if (p <= 0)
                {
                    errorMessage("ORDQTY:" + ORDQTY + "-必需大於零!");
                    return false;
                }
            }
            catch
            {
                // Any parse failure, including overflow or null, is reported as a format error and
                // returns false.
                errorMessage("ORDQTY:" + ORDQTY + "-格式錯誤");
                return false;
            }
            return true;
        }

        #endregion
        #endregion
    }
}
