/*
 * Keeps one row per account and product in the _RealPart table in step with the order and match
 * reply tables, and exposes the class's events. Each upRealPart overload holds the _RealPart lock
 * and briefly takes the _OrderReply and then the _MatchReply lock to sum, per side, the unmatched
 * quantity of orders whose Statuscode starts with "000" and the matched quantity. It then updates
 * or creates the row keyed by investorAcno and productId. The overloads differ in what else they
 * write: the first sets side quantities, average costs, PriceDiff clearing and P/L, the second
 * also writes opening quantities, and the third only refreshes the sums. All derive TodayEnd as
 * the smaller of the two side totals and drop rows whose tested fields all read "0".
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

namespace NorneTra
{
    public partial class NorneTraAPI  
    {
        #region

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal of a DataTable
        /// filter expression; for example "A'B" becomes "A''B". A null input returns null, which
        /// the later string concatenation turns into an empty literal.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes the figures passed in for one side: BS picks the side, TotalOTQTY and
        /// AvgMatchPrice fill that side, and the other side gets "0" and "0.00". It then recomputes
        /// order and match sums and TodayEnd, and adds LiquidationPL to the stored total. On an
        /// existing row it leaves OTQtyB and OTQtyS as they are and clears PriceDiffB or PriceDiffS
        /// for a side without positive quantity. BS and TotalOTQTY must be non-null, and
        /// AvgMatchPrice must parse when BS is "B" or "S".
        /// </summary>
        private void upRealPart(int status, string investorAcno, string productId, string productKind, string BS, string TotalOTQTY, string AvgMatchPrice, decimal LiquidationPL, string multipleKind)
        {
            // The escaped copies are used only inside filter strings; the row itself stores the
            // trimmed raw values.
            string productFilter = EscapeFilterValue(productId);
            string acnoFilter = EscapeFilterValue(investorAcno);
            // _RealPart stays locked for the whole update while the reply tables are locked one
            // after another inside it, so other code that locks _RealPart sees either the old row
            // or the finished one.
            lock (_RealPart)
            {
                object objNowOrderQtyB;
                object objNowOrderQtyS;

                lock (_OrderReply)
                {
                    // Only orders whose Statuscode begins with "000" are summed; orders with any
                    // other status prefix add nothing to NowOrderQtyB.
                    objNowOrderQtyB = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'  and substring(Statuscode,1,3) ='000'  ");
                    // Compute returns DBNull when no row matches, so "0" is substituted to make
                    // the later int.Parse give 0 instead of failing.
                    objNowOrderQtyB = objNowOrderQtyB == DBNull.Value ? "0" : objNowOrderQtyB;
                    // Same status filter for the sell side.
                    objNowOrderQtyS = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'  and substring(Statuscode,1,3) ='000'  ");
                    objNowOrderQtyS = objNowOrderQtyS == DBNull.Value ? "0" : objNowOrderQtyS;
                }
                // These stay 0, so NowOrderQtyB and NowOrderQtyS below equal the summed open
                // quantities; for example, a sum of 7 minus 0 is stored as "7".
                object objOrderQtyB = 0;
                object objOrderQtyS = 0;
                object objNowMatchQtyB;
                object objNowMatchQtyS;
                object ObjOTQtyS;
                lock (_MatchReply)
                {
                    //成交
                    objNowMatchQtyB = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'    ");
                    objNowMatchQtyB = objNowMatchQtyB == DBNull.Value ? "0" : objNowMatchQtyB;
                    objNowMatchQtyS = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'     ");
                    objNowMatchQtyS = objNowMatchQtyS == DBNull.Value ? "0" : objNowMatchQtyS;
                    // The sell match sum is reused as the matched part of the sell total when
                    // TodayEnd is derived.
                    ObjOTQtyS = objNowMatchQtyS;
                }

                // Only the first matching row is used; any further rows with the same account and
                // product are left unchanged.
                DataRow[] realrow = _RealPart.Select("investorAcno ='" + acnoFilter + "' and productId='" + productFilter + "' ");
                if (realrow.Length > 0)
                {
                    // BeginEdit holds the proposed values until EndEdit, so change notifications
                    // and constraint checks run once for the whole set of assignments.
                    realrow[0].BeginEdit();
                    // Only a trimmed BS equal to "B" or "S" receives TotalOTQTY; any other value
                    // writes "0" to both sides and "0.00" to both average costs.
                    realrow[0]["NowOTQtyB"] = BS.Trim() == "B" ? TotalOTQTY.Trim() : "0";
                    realrow[0]["NowOTQtyS"] = BS.Trim() == "S" ? TotalOTQTY.Trim() : "0";
                    // decimal.Parse runs only for the matching side and uses the current culture;
                    // the result is stored as text with thousands separators, so 1234.5 becomes
                    // "1,234.50".
                    realrow[0]["AvgCostB"] = BS.Trim() == "B" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    realrow[0]["AvgCostS"] = BS.Trim() == "S" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    // An empty NowOTQtyB is read as 0. When the buy side has no positive quantity,
                    // PriceDiffB is cleared; otherwise its value is kept.
                    if (int.Parse(realrow[0]["NowOTQtyB"].ToString() == "" ? "0" : realrow[0]["NowOTQtyB"].ToString()) > 0)
                    {
                    }
                    else
                    {
                        realrow[0]["PriceDiffB"] = "";
                    }
                    // Same test for the sell side: the sell price difference is cleared unless
                    // NowOTQtyS is positive.
                    if (int.Parse(realrow[0]["NowOTQtyS"].ToString() == "" ? "0" : realrow[0]["NowOTQtyS"].ToString()) > 0)
                    {
                    }
                    else
                    {
                        realrow[0]["PriceDiffS"] = "";
                    }
                    realrow[0]["NowOrderQtyB"] = (int.Parse(objNowOrderQtyB.ToString()) - int.Parse(objOrderQtyB.ToString())).ToString();
                    realrow[0]["NowOrderQtyS"] = (int.Parse(objNowOrderQtyS.ToString()) - int.Parse(objOrderQtyS.ToString())).ToString();
                    realrow[0]["NowMatchQtyB"] = objNowMatchQtyB.ToString();
                    realrow[0]["NowMatchQtyS"] = objNowMatchQtyS.ToString();
                    // Adds the passed amount to the stored total and writes the sum with two
                    // decimals; the cast needs the cell to hold a decimal and fails on DBNull.
                    realrow[0]["LiquidationPL"] = ((decimal)realrow[0]["LiquidationPL"] + LiquidationPL).ToString("#,##0.00");
                    realrow[0]["BS"] = BS.Trim();
                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    // Buy total is the buy match sum plus the opening OTQtyB, and the sell total
                    // is built the same way. Both cells must parse as int, so an empty OTQtyB or
                    // OTQtyS throws here.
                    todaystart = int.Parse(objNowMatchQtyB.ToString()) + int.Parse(realrow[0]["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow[0]["OTQtyS"].ToString());

                    // Every branch stores the smaller total: buys 5+2=7 and sells 3+0=3 give
                    // TodayEnd 3, and equal totals give that shared value.
                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow[0]["TodayEnd"] = todayend.ToString();
                    // The edit is committed before the removal test, so the test reads the values
                    // just written.
                    realrow[0].EndEdit();
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow[0]["OTQtyB"].ToString() == "0" && realrow[0]["OTQtyS"].ToString() == "0" && realrow[0]["NowOTQtyB"].ToString() == "0" && realrow[0]["NowOTQtyS"].ToString() == "0" && realrow[0]["NowOrderQtyB"].ToString() == "0"
                        && realrow[0]["NowOrderQtyS"].ToString() == "0" && realrow[0]["NowMatchQtyB"].ToString() == "0" && realrow[0]["NowMatchQtyS"].ToString() == "0" && realrow[0]["TodayEnd"].ToString() == "0")
                    {
                        // The test compares text, so only cells that read exactly "0" count. When
                        // all nine fields, including NowOTQtyB and NowOTQtyS, read "0", the row is
                        // deleted: a row in the Added state is removed outright, and any other row
                        // is marked Deleted.
                        realrow[0].Delete();
                    }
                }
                else
                {
                    DataRow realrow1;
                    // NewRow gives a detached row filled with column defaults; it joins the table
                    // only in the final else branch. This overload has no opening quantity, so
                    // OTQtyB and OTQtyS start at "0".
                    realrow1 = _RealPart.NewRow();
                    realrow1["OTQtyB"] = "0";
                    realrow1["OTQtyS"] = "0";
                    realrow1["NowOTQtyB"] = BS.Trim() == "B" ? TotalOTQTY.Trim() : "0";
                    realrow1["NowOTQtyS"] = BS.Trim() == "S" ? TotalOTQTY.Trim() : "0";
                    realrow1["AvgCostB"] = BS.Trim() == "B" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    realrow1["AvgCostS"] = BS.Trim() == "S" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    realrow1["investorAcno"] = investorAcno.Trim();
                    realrow1["productId"] = productId.Trim();
                    realrow1["productKind"] = productKind.Trim();
                    realrow1["BS"] = BS.Trim();
                    // The new row gets the same order and match sums as the update branch, so both
                    // paths store identical figures for the same reply data.
                    realrow1["NowOrderQtyB"] = (int.Parse(objNowOrderQtyB.ToString()) - int.Parse(objOrderQtyB.ToString())).ToString();
                    realrow1["NowOrderQtyS"] = (int.Parse(objNowOrderQtyS.ToString()) - int.Parse(objOrderQtyS.ToString())).ToString();
                    realrow1["NowMatchQtyB"] = objNowMatchQtyB.ToString();
                    realrow1["NowMatchQtyS"] = objNowMatchQtyS.ToString();

                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    todaystart = int.Parse(objNowMatchQtyB.ToString()) + int.Parse(realrow1["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow1["OTQtyS"].ToString());
                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow1["TodayEnd"] = todayend.ToString();


                    // On a fresh row the cast reads the LiquidationPL column default, so that
                    // default must be a decimal for this line to succeed.
                    realrow1["LiquidationPL"] = ((decimal)realrow1["LiquidationPL"] + LiquidationPL).ToString("#,##0.00");
                    // Every row created here gets "TWD" as Currency and the passed multipleKind.
                    realrow1["Currency"] = "TWD";
                    realrow1["multipleKind"] = multipleKind;
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow1["OTQtyB"].ToString() == "0" && realrow1["OTQtyS"].ToString() == "0" && realrow1["NowOTQtyB"].ToString() == "0" && realrow1["NowOTQtyS"].ToString() == "0" && realrow1["NowOrderQtyB"].ToString() == "0"
                    && realrow1["NowOrderQtyS"].ToString() == "0" && realrow1["NowMatchQtyB"].ToString() == "0" && realrow1["NowMatchQtyS"].ToString() == "0" && realrow1["TodayEnd"].ToString() == "0")
                    {
                        // A new row whose nine tested fields all read "0" is never added to the
                        // table.
                        realrow1.Delete();
                    }
                    else
                    _RealPart.Rows.Add(realrow1);
                }
            }
        }

      

        /// <summary>
        /// Works like the first overload but also sets OTQtyB and OTQtyS from initBS and initOTQTY,
        /// on both update and insert, so TodayEnd includes them. It does not touch the PriceDiff
        /// columns, and its removal test checks seven fields, which do not include NowOTQtyB and
        /// NowOTQtyS.
        /// </summary>
        private void upRealPart(string investorAcno, string productId, string productKind, string initBS, string BS, string initOTQTY, string TotalOTQTY, string AvgMatchPrice, decimal LiquidationPL, string multipleKind)
        {
            string productFilter = EscapeFilterValue(productId);
            string acnoFilter = EscapeFilterValue(investorAcno);
            lock (_RealPart)
            {
                object NowOrderQtyB;
                object NowOrderQtyS;
                lock (_OrderReply)
                {
                    // Same "000" status filter and DBNull substitution as in the first overload.
                    NowOrderQtyB = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'  and substring(Statuscode,1,3) ='000'  ");
                    NowOrderQtyB = NowOrderQtyB == DBNull.Value ? "0" : NowOrderQtyB;
                    NowOrderQtyS = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'  and substring(Statuscode,1,3) ='000'  ");
                    NowOrderQtyS = NowOrderQtyS == DBNull.Value ? "0" : NowOrderQtyS;
                }
                object OrderQtyB = 0;
                object OrderQtyS = 0;
                object NowMatchQtyB;
                object NowMatchQtyS;
                object ObjOTQtyS;
                lock (_MatchReply)
                {
                    //成交
                    NowMatchQtyB = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'    ");
                    NowMatchQtyB = NowMatchQtyB == DBNull.Value ? "0" : NowMatchQtyB;
                    NowMatchQtyS = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'     ");
                    NowMatchQtyS = NowMatchQtyS == DBNull.Value ? "0" : NowMatchQtyS;
                    ObjOTQtyS = NowMatchQtyS;
                }

                DataRow[] realrow = _RealPart.Select("investorAcno ='" + acnoFilter + "' and productId='" + productFilter + "' ");
                if (realrow.Length > 0)
                {
                    realrow[0].BeginEdit();
                    // initBS chooses the opening side independently of BS. For example, initBS "B"
                    // with initOTQTY "4" stores OTQtyB "4" and OTQtyS "0", while BS may put
                    // TotalOTQTY on the sell side.
                    realrow[0]["OTQtyB"] = initBS.Trim() == "B" ? initOTQTY.Trim() : "0";
                    realrow[0]["OTQtyS"] = initBS.Trim() == "S" ? initOTQTY.Trim() : "0";
                    realrow[0]["NowOTQtyB"] = BS.Trim() == "B" ? TotalOTQTY.Trim() : "0";
                    realrow[0]["NowOTQtyS"] = BS.Trim() == "S" ? TotalOTQTY.Trim() : "0";
                    realrow[0]["AvgCostB"] = BS.Trim() == "B" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    realrow[0]["AvgCostS"] = BS.Trim() == "S" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";

                    realrow[0]["NowOrderQtyB"] = (int.Parse(NowOrderQtyB.ToString()) - int.Parse(OrderQtyB.ToString())).ToString();
                    realrow[0]["NowOrderQtyS"] = (int.Parse(NowOrderQtyS.ToString()) - int.Parse(OrderQtyS.ToString())).ToString();
                    realrow[0]["NowMatchQtyB"] = NowMatchQtyB.ToString();
                    realrow[0]["NowMatchQtyS"] = NowMatchQtyS.ToString();
                    realrow[0]["LiquidationPL"] = ((decimal)realrow[0]["LiquidationPL"] + LiquidationPL).ToString("#,##0.00");
                    realrow[0]["BS"] = BS.Trim();
                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    // OTQtyB and OTQtyS were written earlier in this edit, so both totals use the
                    // opening quantities passed in this call.
                    todaystart = int.Parse(NowMatchQtyB.ToString()) + int.Parse(realrow[0]["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow[0]["OTQtyS"].ToString());

                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow[0]["TodayEnd"] = todayend.ToString();

                    realrow[0].EndEdit();
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow[0]["OTQtyB"].ToString() == "0" && realrow[0]["OTQtyS"].ToString() == "0" && realrow[0]["NowOrderQtyB"].ToString() == "0"
                        && realrow[0]["NowOrderQtyS"].ToString() == "0" && realrow[0]["NowMatchQtyB"].ToString() == "0" && realrow[0]["NowMatchQtyS"].ToString() == "0" && realrow[0]["TodayEnd"].ToString() == "0")
                    {
                        // The removal test here covers only seven fields; NowOTQtyB and NowOTQtyS
                        // are not among them.
                        realrow[0].Delete();
                    }
                }
                else
                {
                    DataRow realrow1;
                    realrow1 = _RealPart.NewRow();
                    // A new row takes its opening quantities from initBS and initOTQTY instead of
                    // the fixed "0" used by the first overload.
                    realrow1["OTQtyB"] = initBS.Trim() == "B" ? initOTQTY.Trim() : "0";
                    realrow1["OTQtyS"] = initBS.Trim() == "S" ? initOTQTY.Trim() : "0";
                    realrow1["NowOTQtyB"] = BS.Trim() == "B" ? TotalOTQTY.Trim() : "0";
                    realrow1["NowOTQtyS"] = BS.Trim() == "S" ? TotalOTQTY.Trim() : "0";
                    realrow1["AvgCostB"] = BS.Trim() == "B" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";
                    realrow1["AvgCostS"] = BS.Trim() == "S" ? decimal.Parse(AvgMatchPrice).ToString("#,##0.00") : "0.00";

                    realrow1["investorAcno"] = investorAcno.Trim();
                    realrow1["productId"] = productId.Trim();
                    realrow1["productKind"] = productKind.Trim();

                    realrow1["BS"] = BS.Trim();

                    realrow1["NowOrderQtyB"] = (int.Parse(NowOrderQtyB.ToString()) - int.Parse(OrderQtyB.ToString())).ToString();
                    realrow1["NowOrderQtyS"] = (int.Parse(NowOrderQtyS.ToString()) - int.Parse(OrderQtyS.ToString())).ToString();
                    realrow1["NowMatchQtyB"] = NowMatchQtyB.ToString();
                    realrow1["NowMatchQtyS"] = NowMatchQtyS.ToString();

                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    todaystart = int.Parse(NowMatchQtyB.ToString()) + int.Parse(realrow1["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow1["OTQtyS"].ToString());
                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow1["TodayEnd"] = todayend.ToString();

                    // The LiquidationPL default must be a decimal, as in the first overload's
                    // insert branch.
                    realrow1["LiquidationPL"] = ((decimal)realrow1["LiquidationPL"] + LiquidationPL).ToString("#,##0.00");
                    realrow1["Currency"] = "TWD";
                    realrow1["multipleKind"] = multipleKind;
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow1["OTQtyB"].ToString() == "0" && realrow1["OTQtyS"].ToString() == "0" && realrow1["NowOrderQtyB"].ToString() == "0"
                            && realrow1["NowOrderQtyS"].ToString() == "0" && realrow1["NowMatchQtyB"].ToString() == "0" && realrow1["NowMatchQtyS"].ToString() == "0" && realrow1["TodayEnd"].ToString() == "0")
                    {
                        realrow1.Delete();
                    }
                    else
                        _RealPart.Rows.Add(realrow1);
                }
            }
        }


        /// <summary>
        /// Refreshes only the order and match sums and TodayEnd, reading opening quantities already
        /// stored on the row; it changes no side quantity, cost or P/L fields. A row created here
        /// starts with all quantity fields at "0" and an empty BS, so it is kept only if some order
        /// or match sum is nonzero.
        /// </summary>
        private void upRealPart(string investorAcno, string productId, string productKind, string multipleKind)
        {
            string productFilter = EscapeFilterValue(productId);
            string acnoFilter = EscapeFilterValue(investorAcno);
            lock (_RealPart)
            {

                object NowOrderQtyB;
                object NowOrderQtyS;
                lock (_OrderReply)
                {
                    NowOrderQtyB = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'  and substring(Statuscode,1,3) ='000'  ");
                    NowOrderQtyB = NowOrderQtyB == DBNull.Value ? "0" : NowOrderQtyB;
                    NowOrderQtyS = _OrderReply.Compute("sum(NoMatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'  and substring(Statuscode,1,3) ='000'  ");
                    NowOrderQtyS = NowOrderQtyS == DBNull.Value ? "0" : NowOrderQtyS;
                }
                object OrderQtyB = 0;
                object OrderQtyS = 0;
                object NowMatchQtyB;
                object NowMatchQtyS;
                object ObjOTQtyS;
                lock (_MatchReply)
                {
                    //成交
                    NowMatchQtyB = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='B'    ");
                    NowMatchQtyB = NowMatchQtyB == DBNull.Value ? "0" : NowMatchQtyB;
                    NowMatchQtyS = _MatchReply.Compute("sum(MatchQty)", "productId='" + productFilter + "' and investorAcno='" + acnoFilter + "'and bs='S'     ");
                    NowMatchQtyS = NowMatchQtyS == DBNull.Value ? "0" : NowMatchQtyS;
                    ObjOTQtyS = NowMatchQtyS;
                }

                // The filter looks up the same account and product key that the other two
                // overloads write.
                DataRow[] realrow = _RealPart.Select("investorAcno ='" + acnoFilter + "' and productId='" + productFilter + "' ");
                if (realrow.Length > 0)
                {
                    realrow[0].BeginEdit();

                    // The sums are overwritten with fresh values instead of being adjusted, so
                    // repeated calls with unchanged reply tables give the same row.
                    realrow[0]["NowOrderQtyB"] = (int.Parse(NowOrderQtyB.ToString()) - int.Parse(OrderQtyB.ToString())).ToString();
                    realrow[0]["NowOrderQtyS"] = (int.Parse(NowOrderQtyS.ToString()) - int.Parse(OrderQtyS.ToString())).ToString();
                    realrow[0]["NowMatchQtyB"] = NowMatchQtyB.ToString();
                    realrow[0]["NowMatchQtyS"] = NowMatchQtyS.ToString();

                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    // Uses the OTQtyB and OTQtyS already stored by an earlier call; for example, a
                    // stored OTQtyS of 2 with sell matches of 1 gives a sell total of 3.
                    todaystart = int.Parse(NowMatchQtyB.ToString()) + int.Parse(realrow[0]["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow[0]["OTQtyS"].ToString());

                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow[0]["TodayEnd"] = todayend.ToString();
                    realrow[0]["TodayEnd"] = todayend.ToString();
                    realrow[0].EndEdit();
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow[0]["OTQtyB"].ToString() == "0" && realrow[0]["OTQtyS"].ToString() == "0" && realrow[0]["NowOrderQtyB"].ToString() == "0"
                    && realrow[0]["NowOrderQtyS"].ToString() == "0" && realrow[0]["NowMatchQtyB"].ToString() == "0" && realrow[0]["NowMatchQtyS"].ToString() == "0" && realrow[0]["TodayEnd"].ToString() == "0")
                    {
                        realrow[0].Delete();
                    }

                }
                else
                {
                    DataRow realrow1;
                    realrow1 = _RealPart.NewRow();

                    realrow1["investorAcno"] = investorAcno.Trim();
                    realrow1["productId"] = productId.Trim();
                    realrow1["productKind"] = productKind.Trim();
                    // All quantity fields start at "0" here, so TodayEnd reduces to the smaller of
                    // the two match sums.
                    realrow1["OTQtyB"] = "0";
                    realrow1["OTQtyS"] = "0";
                    realrow1["NowOTQtyB"] = "0";
                    realrow1["NowOTQtyS"] = "0";
                    realrow1["NowOrderQtyB"] = (int.Parse(NowOrderQtyB.ToString()) - int.Parse(OrderQtyB.ToString())).ToString();
                    realrow1["NowOrderQtyS"] = (int.Parse(NowOrderQtyS.ToString()) - int.Parse(OrderQtyS.ToString())).ToString();
                    realrow1["NowMatchQtyB"] = NowMatchQtyB.ToString();
                    realrow1["NowMatchQtyS"] = NowMatchQtyS.ToString();

                    // No side is known for a row created here, so BS is stored empty and AvgCost
                    // and LiquidationPL are left at their column defaults.
                    realrow1["BS"] = "";
                    //今日成交量不确定
                    int todaystart = 0;
                    int todayotqty = 0;
                    int todayend = 0;
                    todaystart = int.Parse(NowMatchQtyB.ToString()) + int.Parse(realrow1["OTQtyB"].ToString());
                    todayotqty = int.Parse(ObjOTQtyS.ToString()) + int.Parse(realrow1["OTQtyS"].ToString());
                    if (todaystart == todayotqty)
                        todayend = todayotqty;
                    else
                    {
                        if (todaystart > todayotqty)//买持仓大于卖持仓
                            todayend = todayotqty;
                        else
                            todayend = todaystart;
                    }
                    realrow1["TodayEnd"] = todayend.ToString();

                    realrow1["Currency"] = "TWD";
                    realrow1["multipleKind"] = multipleKind;
                    //判断是否有当前委托。如果没有委托，从行情列表中删除
                    if (realrow1["OTQtyB"].ToString() == "0" && realrow1["OTQtyS"].ToString() == "0" && realrow1["NowOrderQtyB"].ToString() == "0"
                    && realrow1["NowOrderQtyS"].ToString() == "0" && realrow1["NowMatchQtyB"].ToString() == "0" && realrow1["NowMatchQtyS"].ToString() == "0" && realrow1["TodayEnd"].ToString() == "0")
                    {
                        realrow1.Delete();
                    }
                    else
                        _RealPart.Rows.Add(realrow1);
                }
            }
        }

        

        #endregion

        #region 事件定义


        public event errorEventHandler Error
        {
            // Handlers are combined into the private _errorHandler delegate; adding the same
            // handler twice makes it run twice, and remove takes off its last occurrence. The
            // other events below follow this pattern, each with its own field.
            add { _errorHandler += value; }
            remove { _errorHandler -= value; }
        }
        
        /// <summary>
        /// 客户端登录状态事件
        /// </summary>
        public event loginStatusEventHandler loginStatus
        {
            add { _loginStatusHandler += value; }
            remove { _loginStatusHandler -= value; }
        }
        /// <summary>
        /// 成交回报数据
        /// </summary>
        public event MarketInfoDataMatchEventHandler MarketInfoDataMatch
        {
            add { _marketInfoDataMatchHandler += value; }
            remove { _marketInfoDataMatchHandler -= value; }
        }
        /// <summary>
        /// 界面更新事件
        /// </summary>
        public event MarketInfoDataEventHandler MarketInfoData
        {
            add { _marketInfoDataHandler += value; }
            remove { _marketInfoDataHandler -= value; }
        }
        /// <summary>
        /// 期货数据初始化事件
        /// </summary>
        public event futureDataEventHandler FutureData
        {
            add { _futureDataHandler += value; }
            remove { _futureDataHandler -= value; }
        }
        /// <summary>
        /// 期权数据初始化事件
        /// </summary>
        public event optionDataEventHandler OptionData
        {
            add { _optionDataHandler += value; }
            remove { _optionDataHandler -= value; }
        }

        #endregion

    }
}
