/*
 * Builds and maintains in-memory position tables from fill data. Match detail rows are pulled for
 * each configured customer from a web service, and each fill is folded into a position row per
 * account and product that holds a side, a quantity and an average price. The live path,
 * displayMatchToPosition, updates _PositionData under a lock and keeps the _PositionKeyData index
 * in step with it. The init path, displayMatchToPositionForInit, applies the same quantity rules,
 * then calls updUnLiquidationDetail to open or close lots first-in-first-out and return realized
 * profit, updUnLiquidationMain to refresh the per-product summary, and upRealPart to pass the
 * outcome on.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Linq;
using System.Deployment.Application;
using System.Data;
using ObdeFen;
using com.solnobex.BI;
using com.solnobex.BI.Account;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace NorneTra
{
    public partial class NorneTraAPI
    {
        /// <summary>
        /// Reloads _MatchDetailReply from scratch, one web service call per row of
        /// _OrderSettingData. Any exception stops the whole reload at that point and is passed to
        /// errorMessage. Rows already copied for earlier customers stay in the table.
        /// </summary>
        private void InitializeMatchDetailData()
        {
            try
            {
                DataSet dsData;
                DataRow drReData;
                // The clear runs before the loop and outside the lock taken below, so the table is
                // empty from this point until the first customer's rows are added.
                _MatchDetailReply.Clear();
                foreach (DataRow dr in _OrderSettingData.Rows)
                {
                    // The service is asked by trimmed CustomerID and CustomerDesc. The zipped
                    // serialized reply is unpacked into a DataSet, and only its first table is
                    // read.
                    dsData = SerialUnZip(_WSDataSet.WS_GetSerialZipMatchDetailReplyData(dr["CustomerID"].ToString().Trim(), dr["CustomerDesc"].ToString().Trim()));
                    if (dsData.Tables[0].Rows.Count > 0)
                    {
                        // Rows for one customer are added while holding the table's lock, so
                        // another path that locks _MatchDetailReply never sees a half-added
                        // customer.
                        lock (_MatchDetailReply)
                        {
                            foreach (DataRow dr1 in dsData.Tables[0].Rows)
                            {
                                drReData = _MatchDetailReply.NewRow();
                                // Columns are copied by name. The target table must have a column
                                // for every source column except CompanyID, or the indexer throws
                                // and the catch below ends the reload.
                                for (int i = 0; i < dr1.ItemArray.Length; i++)
                                {
                                    // CompanyID is not copied under its own name. It is stored in
                                    // FCMNO with _FutureId prefixed to its text.
                                    if (dr1.Table.Columns[i].ColumnName == "CompanyID")
                                    {
                                        drReData["FCMNO"] = _FutureId + dr1[dr1.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else if (dr1.Table.Columns[i].ColumnName == "SUBACT")
                                    {
                                        // SUBACT is stored as its string form rather than as the
                                        // raw source value.
                                        drReData["SUBACT"] = dr1[dr1.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else
                                        drReData[dr1.Table.Columns[i].ColumnName] = dr1[dr1.Table.Columns[i].ColumnName];
                                }
                                _MatchDetailReply.Rows.Add(drReData);
                            }
                        }
                    }                    
                }                
            }
            catch (Exception ex)
            {
                // The message is prefixed with the method name so the source of the failure can be
                // told apart from initRealPart's errors.
                errorMessage("InitializeMatchDetailData():" + ex.Message);
            }
        }

       

        /// <summary>
        /// 初始化即時部位
        /// </summary>
        private void initRealPart()
        {
            // Rebuilds the real-time part state. The lot table, the summary table and _RealPart
            // are emptied first, then upRealPart is called once for each distinct product
            // combination this customer has orders for. Any exception ends the rebuild and goes to
            // errorMessage.
            try
            {
                _UnLiquidationDetail.Rows.Clear();
                _UnLiquidationMain.Rows.Clear();
                _RealPart.Rows.Clear();

                // str holds the trimmed customer id for one pass of the loop and is reset at the
                // start of each pass.
                string str = "";
                foreach (DataRow dr in _OrderSettingData.Rows)
                {
                    str = "";
                    str = dr["CustomerId"].ToString().Trim();

                    // ToTable(true, ...) keeps one row per distinct combination of account,
                    // product, product kind and multiple kind. Repeated orders for the same
                    // product therefore lead to a single upRealPart call. The table is rebuilt
                    // from all of _OrderReply on each pass.
                    DataTable newDt = _OrderReply.DefaultView.ToTable(true, "investorAcno", "ProductId", "productKind", "multipleKind");
                    // The account is matched by exact text, and the customer id is placed straight
                    // into the filter expression inside single quotes.
                    DataRow[] drs = newDt.Select("investorAcno ='" + str + "' ");
                    foreach (DataRow dra in drs)
                    {
                        // This is the four-argument upRealPart, given only the product identity.
                        // The ten-argument form used after fills is not called here.
                        upRealPart(str, dra["ProductId"].ToString(), dra["productKind"].ToString(), dra["multipleKind"].ToString());
                    }
                }
               
            }
            catch (Exception ex)
            {
                errorMessage("initRealPart():" + ex.Message);
            }
        }


        /// <summary>
        /// 成交後壓至持倉
        /// </summary>
        /// <param name="drData"></param>
        private void displayMatchToPosition(DataRow drData)
        {
            // ProductId and investorAcno are trimmed before building the key, so padded values
            // from the fill row still find the same entry in _PositionKeyData.
            string productID = drData["ProductId"].ToString().Trim();
            decimal Qty = decimal.Parse(drData["MatchQty"].ToString());
            decimal price = decimal.Parse(drData["MatchPrice"].ToString());
            string BS = drData["BS"].ToString();
            string investorAcno = drData["investorAcno"].ToString().Trim();
            string SUBACT = drData["SUBACT"].ToString().Trim();
            string TotalOTQTY = "0";
            // The row lookup, the changes to the row and the dictionary update all happen under
            // the _PositionData lock, so the table and its key index stay consistent with each
            // other.
            lock (_PositionData)
            {
                DataRow drFind = null;
                // The lookup key is account + SUBACT + product id joined without a separator,
                // with the product id trimmed as in the removal and insertion below.
                _PositionKeyData.TryGetValue(investorAcno + SUBACT + productID, out drFind);
                string qs = "";
                decimal pr = 0;
                // Without a match, the fill opens a new position in the else branch at the end.
                // With a match, the fill's side decides between adding to the position and
                // reducing it.
                if (drFind != null)
                {
                    decimal nowQty = decimal.Parse(drFind["PositionQty"].ToString());
                    decimal nowPrice = decimal.Parse(drFind["PositionPrice"].ToString());
                    string nowBS = drFind["BS"].ToString(); string nowInitnBS = drFind["initBS"].ToString(); decimal nowInitQty = decimal.Parse(drFind["initPositionQty"].ToString());
                    // Both sides are compared as raw text, so any difference in case or padding
                    // between the fill and the stored row makes the fill count as the opposite
                    // side.
                    if (BS == nowBS)//BS相同
                    {
                        drFind["PositionQty"] = TotalOTQTY =(nowQty + Qty).ToString();//增加口數
                        // The new price is the quantity-weighted average. Example: 3 held at 100
                        // plus a fill of 2 at 110 gives (300 + 220) / 5 = 104 on 5 lots.
                        drFind["PositionPrice"] = (nowQty * nowPrice + price * Qty) / (nowQty + Qty);
                    }
                    else
                    {
                        // An opposite-side fill either reduces, exactly closes or overshoots the
                        // held quantity, and each case is handled in its own branch below.
                        if (nowQty - Qty > 0)
                        {
                            drFind["PositionQty"] = TotalOTQTY = (nowQty - Qty).ToString();//減少口數
                            // A partial close leaves the average price of the remaining lots as
                            // it was. Example: 5 at 106 less 2 at 120 leaves 3 at 106.
                            drFind["PositionPrice"] = nowPrice;
                        }
                        else if (nowQty - Qty == 0)//平倉
                        {
                            // The row is deleted and its key removed together, so a later fill for
                            // the same key falls into the new-position branch instead of finding a
                            // dead row.
                            drFind.Delete();
                            _PositionKeyData.Remove(investorAcno + SUBACT + drData["productId"].ToString().Trim());
                        }
                        else//反向
                        {
                            // On an overshoot the position flips to the fill's side, and the price
                            // resets to the fill price. Example: long 3 at 100 and a sell of 5 at
                            // 98 gives short 2 at 98. initBS is left as it was.
                            drFind["PositionQty"] = TotalOTQTY = (Qty - nowQty).ToString();
                            drFind["PositionPrice"] = price;
                            drFind["BS"] = BS;
                        }
                    }
                }
                else
                {
                    // A new position starts with initBS equal to the fill side, initPositionQty at
                    // zero, and MarketPrice seeded from the match price until a quote updates it.
                    DataRow drNewRow = _PositionData.NewRow();
                    drNewRow["investorAcno"] = investorAcno;
                    drNewRow["SUBACT"] = SUBACT;
                    drNewRow["ProductId"] = drData["productId"].ToString().Trim();
                    drNewRow["BS"] = drData["BS"].ToString(); drNewRow["initBS"] = drData["BS"].ToString(); drNewRow["initPositionQty"] = "0";
                    drNewRow["PositionQty"] = TotalOTQTY = Qty.ToString(); drNewRow["PositionPrice"] = price;
                    drNewRow["MarketPrice"] = drData["MatchPrice"].ToString();
                    drNewRow["productKind"] = drData["productKind"].ToString(); 
                    _PositionData.Rows.Add(drNewRow);
                    // The row is indexed with the same account + SUBACT + trimmed product key used
                    // for the lookup above.
                    _PositionKeyData[investorAcno + SUBACT + drData["productId"].ToString().Trim()] = drNewRow;
                }   
            }
        }

        /// <summary>
        /// 初始化成交後壓至持倉
        /// </summary>
        /// <param name="drData"></param>
        private void displayMatchToPositionForInit(DataRow drData)
        {
            // Unlike the live path, the account and product are not trimmed, SUBACT takes no part
            // in the lookup, and no lock is taken. Exceptions are not caught here and pass to the
            // caller.
            string productID = drData["ProductId"].ToString();
            decimal Qty = decimal.Parse(drData["MatchQty"].ToString());
            decimal price = decimal.Parse(drData["MatchPrice"].ToString());
            string BS = drData["BS"].ToString();
            string investorAcno = drData["investorAcno"].ToString();
            string TotalOTQTY = "0";
            // Only the first matching position row is used. The untrimmed ProductId from the fill
            // is compared with the trimmed value stored for new rows.
            DataRow[] drs = _PositionData.Select("investorAcno='" + investorAcno + "' and ProductId='" + drData["ProductId"].ToString() + "' ");
            string qs = "";
            decimal pr = 0;
            if (drs.Length > 0)
            {
                decimal nowQty = decimal.Parse(drs[0]["PositionQty"].ToString());
                decimal nowPrice = decimal.Parse(drs[0]["PositionPrice"].ToString());
                string nowBS = drs[0]["BS"].ToString(); string nowInitnBS = drs[0]["initBS"].ToString(); decimal nowInitQty = decimal.Parse(drs[0]["initPositionQty"].ToString());
                if (BS == nowBS)//BS相同
                {
                    // Same weighted average as the live path. The quantity string built here is
                    // later parsed with int.Parse by updUnLiquidationMain, so fills are expected
                    // to carry whole-number quantities.
                    drs[0]["PositionQty"] = TotalOTQTY = (nowQty + Qty).ToString();//增加口數
                    drs[0]["PositionPrice"] = (nowQty * nowPrice + price * Qty) / (nowQty + Qty);

                    if (BS == "S") { qs = "-"; } else { qs = ""; }
                    // Status 0 adds the fill as a new open lot dated today in yyyyMMdd form. The
                    // lot is skipped when the order number is empty.
                    updUnLiquidationDetail(0, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), nowBS, drData["productId"].ToString(), price.ToString(), Qty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());
                    // The average price is recomputed over all open lots of this side after the
                    // new lot is added, not taken from the weighted PositionPrice. Fills with an
                    // empty order number open no lot; with no open lot at all, the weighted
                    // PositionPrice is used.
                    object matchTotalPrice = _UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + nowBS + "' ");
                    object dQty = _UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + nowBS + "' "); //未沖銷口數
                    decimal finalPrice = (dQty is decimal && (decimal)dQty != 0) ? (decimal)matchTotalPrice / (decimal)dQty : decimal.Parse(drs[0]["PositionPrice"].ToString());
                    updUnLiquidationMain(0, investorAcno, nowBS, drData["productId"].ToString(), drData["productKind"].ToString(), TotalOTQTY,finalPrice.ToString(), drData["multipleKind"].ToString());
                    // The total open quantity is passed as both quantity arguments, and pr is
                    // still 0 here because adding to a position realizes no profit.
                    upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), nowBS, nowBS, TotalOTQTY, TotalOTQTY, finalPrice.ToString(), pr, drData["multipleKind"].ToString());
                }
                else
                {
                    // The fill is against the held side: a partial close, an exact close, or a
                    // reversal.
                    if (nowQty - Qty > 0)
                    {
                        drs[0]["PositionQty"] = TotalOTQTY = (nowQty - Qty).ToString();//減少口數

                        if (nowBS == "S") { qs = "-"; } else { qs = ""; }
                        // Status 1 closes lots on the held side (nowBS) first-in-first-out for the
                        // fill quantity. The realized profit it returns, already scaled by the
                        // contract size, is kept in pr for upRealPart.
                        pr = updUnLiquidationDetail(1, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), nowBS, drData["productId"].ToString(), price.ToString(), Qty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());
                        object matchTotalPrice = _UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + nowBS + "' ");
                        object dQty = _UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + nowBS + "' "); //未沖銷口數
                        // The remaining lots set the new average. If none remain, the old position
                        // price is used. PositionPrice in the position row is not changed in this
                        // branch.
                        decimal finalPrice = (dQty is decimal && (decimal)dQty != 0) ? (decimal)matchTotalPrice / (decimal)dQty : nowPrice;
                        updUnLiquidationMain(1, investorAcno, nowBS, drData["productId"].ToString(), drData["productKind"].ToString(), TotalOTQTY, finalPrice.ToString(), drData["multipleKind"].ToString());
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), nowBS, nowBS, TotalOTQTY, TotalOTQTY, finalPrice.ToString(), pr, drData["multipleKind"].ToString());
                    }
                    else if (nowQty - Qty == 0)//平倉
                    {
                        qs = "";
                        // For an exact close, TotalOTQTY is still "0" at this point, but status 2
                        // takes quantities from the lots themselves, so every lot of the held side
                        // is closed.
                        pr = updUnLiquidationDetail(2, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), nowBS, drData["productId"].ToString(), price.ToString(), TotalOTQTY, drData["productKind"].ToString(), drData["multipleKind"].ToString());
                        // A zero quantity makes updUnLiquidationMain delete the summary row for
                        // this account and product if one exists.
                        updUnLiquidationMain(2, investorAcno, nowBS, drData["productId"].ToString(), drData["productKind"].ToString(), TotalOTQTY, "0", drData["multipleKind"].ToString());
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), nowBS, nowBS, TotalOTQTY, TotalOTQTY, "0", pr, drData["multipleKind"].ToString());
                        // The position row is deleted only after the lot, summary and real-time
                        // part calls, because those calls read nothing from it but it must remain
                        // until all three have run.
                        drs[0].Delete();
                    }
                    else//反向
                    {
                        // Example: long 2 and a sell of 5 leaves short 3 at the fill price. The
                        // row's side is switched to the incoming side before the lot update runs.
                        drs[0]["PositionQty"] = TotalOTQTY = (Qty - nowQty).ToString();
                        drs[0]["PositionPrice"] = price;

                        drs[0]["BS"] = BS;

                        if (BS == "S") { qs = "-"; } else { qs = ""; }
                        // Status 3 receives the new side; updUnLiquidationDetail flips it
                        // internally, so the lots that get closed are the old side's. Any quantity
                        // beyond those lots is opened as a new lot on the new side.
                        pr = updUnLiquidationDetail(3, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), BS, drData["productId"].ToString(), price.ToString(), Qty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());
                        decimal matchTotalPrice = 0;
                        decimal dQty = 0;
                        decimal finalPrice = price;
                        // The average is taken over the new side's lots. It starts as the fill
                        // price and is recomputed only when the lot table has any rows at all.
                        if (_UnLiquidationDetail.Rows.Count > 0)
                        {
                            matchTotalPrice = (decimal)_UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + BS + "' ");
                            dQty = (decimal)_UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + productID + "' and bs='" + BS + "' "); //未沖銷口數
                            finalPrice = matchTotalPrice / dQty;
                        }
                        updUnLiquidationMain(3, investorAcno, BS, drData["productId"].ToString(), drData["productKind"].ToString(), TotalOTQTY, finalPrice.ToString(), drData["multipleKind"].ToString());
                        // The new side is passed to updUnLiquidationMain and upRealPart alike.
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), BS, BS, TotalOTQTY, TotalOTQTY, finalPrice.ToString(), pr, drData["multipleKind"].ToString());
                    }
                }
            }
            else
            {
                // First fill for this account and product: the position row gets the same defaults
                // as in the live path, and the trimmed product id is stored.
                DataRow drNewRow = _PositionData.NewRow();
                drNewRow["investorAcno"] = investorAcno;
                drNewRow["ProductId"] = drData["productId"].ToString().Trim();
                drNewRow["BS"] = drData["BS"].ToString(); drNewRow["initBS"] = drData["BS"].ToString(); drNewRow["initPositionQty"] = "0";
                drNewRow["PositionQty"] = TotalOTQTY = Qty.ToString(); drNewRow["PositionPrice"] = price;
                drNewRow["MarketPrice"] = drData["MatchPrice"].ToString();
                drNewRow["productKind"] = drData["productKind"].ToString();
                _PositionData.Rows.Add(drNewRow);

                if (BS == "S") { qs = "-"; } else { qs = ""; }
                // Opens the first lot, then seeds the summary and the real-time part with the
                // fill's own price as the average. pr stays 0.
                updUnLiquidationDetail(0, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), drData["BS"].ToString(), drData["productId"].ToString(), price.ToString(), TotalOTQTY, drData["productKind"].ToString(), drData["multipleKind"].ToString());
                updUnLiquidationMain(0, investorAcno, drData["BS"].ToString(), drData["productId"].ToString(), drData["productKind"].ToString(), TotalOTQTY, drData["MatchPrice"].ToString(), drData["multipleKind"].ToString());
                upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), drData["BS"].ToString(), drData["BS"].ToString(), TotalOTQTY, TotalOTQTY, drData["MatchPrice"].ToString(), pr, drData["multipleKind"].ToString());
            }
        }

        /*更新未沖銷主檔
        * */
        private void updUnLiquidationMain(int status, string investorAcno, string BS, string productId, string productKind, string TotalOTQTY, string AvgMatchPrice, string multipleKind)
        {
            // Keeps one summary row per account and product, regardless of side. The status
            // argument is not read: the outcome depends only on whether a row exists and whether
            // TotalOTQTY parses above zero.
            DataRow[] drs = null;
            // Selection and the change to the row happen under the table's lock, so two callers
            // cannot both miss the row and add a duplicate.
            lock (_UnLiquidationMain)
            {
                drs = _UnLiquidationMain.Select("investorAcno ='" + investorAcno + "'  and productId='" + productId + "'   ");
                if (drs.Length == 0)
                {
                    // With no existing row, a zero or negative quantity adds nothing.
                    if (int.Parse(TotalOTQTY) > 0)
                    {
                        DataRow drNewRow = _UnLiquidationMain.NewRow();
                        drNewRow["investorAcno"] = investorAcno.Trim();
                        drNewRow["BS"] = BS.Trim();
                        drNewRow["productId"] = productId.Trim();
                        drNewRow["TotalOTQTY"] = TotalOTQTY.Trim();
                        // Product kinds "1" and "4" get a reference total of "0". Other kinds get
                        // getNowPrice of the average, the contract size looked up by the first
                        // three characters of productId, and the lot count. productId must
                        // therefore have at least three characters.
                        if (productKind.Trim() == "1" || productKind.Trim() == "4")
                            drNewRow["RefTotalPrice"] = "0";
                        else
                            drNewRow["RefTotalPrice"] =
                                ObdeFen.function.getNowPrice(decimal.Parse(AvgMatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(TotalOTQTY)).ToString("#,##0.00");
                        // Prices are stored as text with thousands separators and two decimals, so
                        // 1234.5 becomes "1,234.50" in the current culture.
                        drNewRow["AvgMatchPrice"] = decimal.Parse(AvgMatchPrice).ToString("#,##0.00");
                        drNewRow["productKind"] = productKind.Trim();
                        _UnLiquidationMain.Rows.Add(drNewRow);
                    }
                   
                }
                else
                {
                    if (int.Parse(TotalOTQTY) > 0)
                    {
                        // Every field is overwritten, including BS, which lets a reversal change
                        // the side of the existing row.
                        drs[0]["investorAcno"] = investorAcno.Trim();
                        drs[0]["BS"] = BS.Trim();
                        drs[0]["productId"] = productId.Trim();
                        drs[0]["TotalOTQTY"] = TotalOTQTY.Trim();
                        if (productKind.Trim() == "1" || productKind.Trim() == "4")
                            drs[0]["RefTotalPrice"] = "0";
                        else
                            drs[0]["RefTotalPrice"] =
                                ObdeFen.function.getNowPrice(decimal.Parse(AvgMatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(TotalOTQTY)).ToString("#,##0.00");
                        drs[0]["AvgMatchPrice"] = decimal.Parse(AvgMatchPrice).ToString("#,##0.00");
                        drs[0]["productKind"] = productKind.Trim();
                    }
                    else
                    {
                        // A quantity of zero or less removes the summary row entirely.
                        drs[0].Delete();
                    }

                }
            }
        }

        /*更新未沖銷明細
         * status     0：成交新增    1：成交方向改變，且相減大於庫存    2：成交方向改變，且相減等於庫存    3：成交方向改變，且相減小於庫存
         * */
        private decimal updUnLiquidationDetail(int status, string matchseq, string investorAcno, string tradedate, string matchTime, string orderNo, string BS, string productId, string MatchPrice, string OTQTY, string productKind, string multipleKind)
        {
            // Returns the realized profit of the lots closed by this call, multiplied by the
            // contract size. Status 0 closes nothing and so returns 0.
            decimal UnLiquidationPL = 0;

            {
                int sum = 0;
                // The fill price is parsed once here and used in every profit term below.
                decimal MatchPrice2 = decimal.Parse(MatchPrice);
                if (status == 0)
                {
                    // Only fills with a non-empty order number become lots, which is why callers
                    // fall back to the position price when the lot sums come back empty.
                    if (orderNo.Trim().Length > 0)
                    {
                        DataRow drNewRow = _UnLiquidationDetail.NewRow();
                        drNewRow["investorAcno"] = investorAcno.Trim();
                        // The yyyyMMdd input is reshaped to yyyy/MM/dd, so the tradedate sort
                        // below orders by date as plain text.
                        drNewRow["tradedate"] = tradedate.Substring(0, 4) + "/" + tradedate.Substring(4, 2) + "/" + tradedate.Substring(6, 2);
                        drNewRow["matchTime"] = matchTime.Trim();
                        drNewRow["orderNo"] = orderNo.Trim();
                        drNewRow["BS"] = BS.Trim();
                        drNewRow["productId"] = productId.Trim();
                        drNewRow["MatchPrice"] = decimal.Parse(MatchPrice.Trim()).ToString("#,##0.00");
                        drNewRow["RefRealPrice"] = "";
                        drNewRow["OTQTY"] = OTQTY.Trim();
                        drNewRow["RefNowPrice"] = ObdeFen.function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(OTQTY)).ToString("#,##0.00");
                        drNewRow["RefPL"] = "";
                        lock (_OrderReply)
                        {
                            // DTOVER takes the dtrade value of the first order row with this
                            // number. If no order matches, DTOVER is left unset and the lot is
                            // never picked by the day-trade pass below.
                            if (_OrderReply.Select("orderNo='" + orderNo.Trim() + "'").Length > 0)
                                drNewRow["DTOVER"] = _OrderReply.Select("orderNo='" + orderNo.Trim() + "'")[0]["dtrade"];
                        }
                        drNewRow["productKind"] = productKind.Trim();
                        drNewRow["matchseq"] = matchseq.Trim();
                        _UnLiquidationDetail.Rows.Add(drNewRow);
                    }
                }
                else if (status == 1 || status == 3)//1：成交方向改變，且相減大於庫存    3：成交方向改變，且相減小於庫存
                {
                    // BSF is the side of the lots being closed. Status 1 receives the held side
                    // and keeps it. Status 3 receives the incoming side and flips it, so both
                    // statuses close lots that sit on the held side.
                    string BSF = "";
                    if (status == 1)
                    {
                        if (BS == "S")
                            BSF = "S";
                        else
                            BSF = "B";
                    }
                    else if (status == 3)
                    {
                        if (BS == "S")
                            BSF = "B";
                        else
                            BSF = "S";
                    }
                    #region 當單沖銷
                    // cnti counts the lots still to close. The pass below consumes lots whose
                    // DTOVER is '當沖' first, oldest date and time first, before any other lot is
                    // touched.
                    int cnti = int.Parse(OTQTY);
                    DataRow[] drsd = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "' and bs='" + BSF + "' and DTOVER='當沖'", "tradedate asc,matchTime asc");
                    foreach (DataRow dr in drsd)
                    {
                        if (cnti > 0)
                        {
                            // A lot smaller than what remains is fully consumed: its profit is
                            // added, it is deleted, and the loop moves on to the next lot.
                            if (int.Parse(dr["OTQTY"].ToString()) < cnti)
                            {
                                sum = int.Parse(dr["OTQTY"].ToString());

                                // Closing short lots earns lot price minus fill price, and closing
                                // long lots earns fill price minus lot price. Example: a long lot
                                // at 100 closed by a fill at 105 for 2 lots adds 10 before
                                // scaling.
                                if (BSF == "S") //損益加成
                                    UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                else
                                    UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                dr.Delete();
                            }
                            else if (int.Parse(dr["OTQTY"].ToString()) == cnti)
                            {
                                sum = int.Parse(dr["OTQTY"].ToString());

                                if (BSF == "S") //損益加成
                                    UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                else
                                    UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                // An exact match brings cnti to 0, so the next iteration takes the
                                // else branch and leaves the loop.
                                cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                dr.Delete();

                            }
                            else if (int.Parse(dr["OTQTY"].ToString()) > cnti)
                            {
                                // A larger lot is split. Example: 3 left against a lot of 4 adds
                                // profit for 3, then cnti becomes 3 - 4 = -1, and the lot keeps 1.
                                sum = cnti;

                                if (BSF == "S") //損益加成
                                    UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                else
                                    UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                dr["OTQTY"] = Math.Abs(cnti);
                                dr["RefNowPrice"] = ObdeFen.function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), Math.Abs(cnti)).ToString("#,##0.00");
                                // cnti is set to -1 so the general pass and the new-lot step below
                                // are both skipped.
                                cnti = -1; //剩餘口數，拆單給

                                break;
                            }

                        }
                        else
                        {
                            break;
                        }
                    }
                    // The second pass only runs when the day-trade lots did not cover the whole
                    // quantity.
                    if (cnti > 0)
                    {
                        DataRow[] drs;
                        lock (_UnLiquidationDetail)
                        {
                            // This pass takes all current lots of the side, whatever their DTOVER.
                            // Day-trade lots deleted above no longer appear, because Select
                            // returns current rows only.
                            drs = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "'  and bs='" + BSF + "'  ", "tradedate asc,matchTime asc");
                            foreach (DataRow dr in drs)
                            {
                                if (int.Parse(dr["OTQTY"].ToString()) < cnti)
                                {
                                    sum = int.Parse(dr["OTQTY"].ToString());

                                    if (BSF == "S") //損益加成
                                        UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                    else
                                        UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                    cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                    dr.Delete();
                                }
                                else if (int.Parse(dr["OTQTY"].ToString()) == cnti)
                                {
                                    sum = int.Parse(dr["OTQTY"].ToString());

                                    if (BSF == "S") //損益加成
                                        UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                    else
                                        UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                    cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                    dr.Delete();

                                }
                                else if (int.Parse(dr["OTQTY"].ToString()) > cnti)
                                {
                                    sum = cnti;

                                    if (BSF == "S") //損益加成
                                        UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                                    else
                                        UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                                    cnti = cnti - int.Parse(dr["OTQTY"].ToString());
                                    dr["OTQTY"] = Math.Abs(cnti);
                                    dr["RefNowPrice"] = ObdeFen.function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), Math.Abs(cnti)).ToString("#,##0.00");
                                    cnti = -1; //剩餘口數，拆單給

                                    break;
                                }
                            }
                        }
                        // A quantity still open after both passes is what exceeded the old
                        // position on a reversal (status 3); it becomes a new lot on the incoming
                        // side at the fill price. On a partial close (status 1) there is no such
                        // excess, so nothing is opened.
                        if (cnti > 0 && status == 3)
                        {  //拆單單給 

                            // The new lot takes the incoming side and the remaining count, for
                            // example 3 when a sell of 5 meets 2 long lots. Its price is the fill
                            // price.
                            DataRow drNewRow = _UnLiquidationDetail.NewRow();
                            drNewRow["investorAcno"] = investorAcno.Trim();
                            drNewRow["tradedate"] = tradedate.Substring(0, 4) + "/" + tradedate.Substring(4, 2) + "/" + tradedate.Substring(6, 2);
                            drNewRow["matchTime"] = matchTime.Trim();
                            drNewRow["orderNo"] = orderNo.Trim();
                            drNewRow["BS"] = BS.Trim();
                            drNewRow["productId"] = productId.Trim();
                            drNewRow["MatchPrice"] = decimal.Parse(MatchPrice.Trim()).ToString("#,##0.00");
                            drNewRow["RefRealPrice"] = "";
                            drNewRow["OTQTY"] = cnti.ToString();
                            drNewRow["RefNowPrice"] = ObdeFen.function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), cnti).ToString("#,##0.00");
                            drNewRow["RefPL"] = "";

                            if (_OrderReply.Select("orderNo='" + orderNo.Trim() + "'").Length > 0)
                                drNewRow["DTOVER"] = _OrderReply.Select("orderNo='" + orderNo.Trim() + "'")[0]["dtrade"];
                            drNewRow["productKind"] = productKind.Trim();
                            drNewRow["matchseq"] = matchseq.Trim();
                            _UnLiquidationDetail.Rows.Add(drNewRow);

                        }
                    }
                    #endregion
                }
                else if (status == 2)//2：成交方向改變，且相減等於庫存
                {
                    // For an exact close, every lot of the held side is closed at the fill price.
                    // The OTQTY argument is not used in this branch.
                    lock (_UnLiquidationDetail)
                    {
                        DataRow[] drs = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "' and bs='" + BS + "'  ", "tradedate asc,matchTime asc");
                        foreach (DataRow dr in drs)
                        {
                            sum = int.Parse(dr["OTQTY"].ToString());
                            // Here the profit sign is chosen from BS, which the caller sets to the
                            // held side, with the same formulas as the other branches.
                            if (BS == "S") //損益加成
                                UnLiquidationPL += (decimal.Parse(dr["MatchPrice"].ToString()) - MatchPrice2) * sum;
                            else
                                UnLiquidationPL += (MatchPrice2 - decimal.Parse(dr["MatchPrice"].ToString())) * sum;
                            dr.Delete();
                        }
                    }
                }
            }
            // The contract size is looked up again by the first three characters of productId and
            // applied once to the summed price differences.
            return UnLiquidationPL * getCntsize(productId.Substring(0, 3));
        }
    }
}
