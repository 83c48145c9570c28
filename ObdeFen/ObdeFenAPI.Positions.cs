/*
 * Keeps in-memory position tables in step with trade matches. InitializeMatchDetailData reloads
 * match details for every account from the web service. initRealPart clears the unliquidated
 * tables and rebuilds real-part data for each account and product found in the order replies. Each
 * match is folded into _PositionData by one of two routines: displayMatchToPosition only adjusts
 * quantity and average price through the _PositionKeyData index, while
 * displayMatchToPositionForInit also keeps per-fill lots in _UnLiquidationDetail and a
 * per-account-and-product summary in _UnLiquidationMain, and passes realized profit to upRealPart.
 * The status codes 0 to 3 given to the two updUnLiquidation methods stand for the position cases:
 * open or add to the same side, partial close, full close, and reversal.
 */
using System;
using System.Security.Cryptography;
using ObdeFen.SOLNOBEXTrans;
using SqlDataAccess;
using System.Data;
using System.IO.Compression;
using System.Web;
using System.Net.Mail;
using System.Collections.Concurrent;
using System.Collections.Generic;
using com.solnobex.tool;
using com.solnobex.nets.client;
using com.solnobex.BI;
using com.solnobex.BI.Account;

namespace ObdeFen
{
    public partial class ObdeFenAPI
    {
        /// <summary>
        /// Rebuilds _MatchDetailReply from scratch. For each account row in _OrderSettingData it
        /// fetches that customer's zipped match details, unzips them into a DataSet, and copies
        /// every row of its first table into the shared table.
        /// </summary>
        private void InitializeMatchDetailData()
        {
            DataSet dsResult = null;
            DataRow drTemp = null;
            try
            {
                // The table is emptied before any fetch. If an exception is thrown partway, the
                // catch below ends the whole loop, so later accounts are not loaded and the rows
                // already copied stay in place.
                _MatchDetailReply.Clear();
                foreach (DataRow account in _OrderSettingData.Rows)
                {
                    // CustomerId is trimmed before the call, so padded values in the settings
                    // table still identify the customer.
                    dsResult = SerialUnZip(_WSDataSet.WS_GetSerialZipMatchDetailReplyData(account["CustomerId"].ToString().Trim(), ""));

                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        // The lock is held only while rows are appended. The web call and unzip
                        // above happen outside it.
                        lock (_MatchDetailReply)
                        {
                            foreach (DataRow orderrow in dsResult.Tables[0].Rows)
                            {               
                                drTemp = _MatchDetailReply.NewRow();               
                                for (int i = 0; i < orderrow.ItemArray.Length; i++)
                                {                                  
                                    // The source CompanyID column has no same-named target. Its
                                    // value goes into FCMNO with _FutureId in front of it.
                                    if (orderrow.Table.Columns[i].ColumnName == "CompanyID")
                                    {                                       
                                        drTemp["FCMNO"] = _FutureId + orderrow[orderrow.Table.Columns[i].ColumnName].ToString();                                     
                                    }
                                    else if (orderrow.Table.Columns[i].ColumnName == "SUBACT")
                                    {                                    
                                        // SUBACT is never copied into _MatchDetailReply.
                                        continue;                                     
                                    }
                                    else
                                    {                                      
                                        // Every other column is copied by name, so
                                        // _MatchDetailReply must have a column of the same name.
                                        // If one is missing, the indexer throws, and the catch
                                        // stops the rest of the load.
                                        drTemp[orderrow.Table.Columns[i].ColumnName] = orderrow[orderrow.Table.Columns[i].ColumnName];
                                    }                                
                                }
                                _MatchDetailReply.Rows.Add(drTemp);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // All failures are reported through errorMessage with the method name in front,
                // and the exception is not rethrown.
                errorMessage("InitializeMatchDetailData():" + e.Message);
            }
        }

        /// <summary>
        /// Clears the detail, main and real-part tables, then calls the four-argument upRealPart
        /// once for each distinct combination of account, product, productKind and multipleKind
        /// found in _OrderReply for the accounts in _OrderSettingData.
        /// </summary>
        private void initRealPart()
        {
            try
            {
                // All three tables are cleared before any upRealPart call, so rebuilding starts
                // from empty tables.
                _UnLiquidationDetail.Rows.Clear();
                _UnLiquidationMain.Rows.Clear();
                _RealPart.Rows.Clear();

                string customerid = "";
                foreach (DataRow account in _OrderSettingData.Rows)
                {
                    customerid = "";
                    customerid = account["CustomerId"].ToString().Trim();
                    
                    // ToTable with distinct set to true removes duplicates. Three replies for the
                    // same account, product and kinds give a single upRealPart call.
                    DataTable dt = _OrderReply.DefaultView.ToTable(true, new string[] { "investorAcno", "ProductId", "productKind", "multipleKind" });
                    // The account filter is an exact string match against the trimmed CustomerId.
                    DataRow[] drs = dt.Select("investorAcno ='" + customerid + "' ");
                    foreach (DataRow drt in drs)
                    {
                        upRealPart(customerid, drt["ProductId"].ToString(), drt["productKind"].ToString(), drt["multipleKind"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage("initRealPart():" + e.Message);
            }
        }

        /// <summary>
        /// Applies one match to the cached position for its account and product without touching
        /// the unliquidated tables. The matching position row is found through _PositionKeyData,
        /// whose key is the account number joined directly to the trimmed product id.
        /// </summary>
        private void displayMatchToPosition(DataRow drData) 
        {            
            string ProductId = drData["ProductId"].ToString().Trim();
            decimal MatchQty = decimal.Parse(drData["MatchQty"].ToString());
            decimal MatchPrice = decimal.Parse(drData["MatchPrice"].ToString());           
            string BS = drData["BS"].ToString();
            string investorAcno = drData["investorAcno"].ToString();
            string PositionQty = "0";
            // The lock on _PositionData covers both the lookup and the update, so the row and its
            // index entry change together.
            lock (_PositionData)
            {
                DataRow dr = null;
                _PositionKeyData.TryGetValue(investorAcno + ProductId, out dr);
                string PositionFlag = "";
                decimal PositionPrice = 0;
                if (dr != null)
                {
                    decimal PositionQty1 = decimal.Parse(dr["PositionQty"].ToString());
                    decimal PositionQty2 = decimal.Parse(dr["PositionPrice"].ToString());
                    string BS1 = dr["BS"].ToString();
                    string BS2 = dr["initBS"].ToString();
                    decimal initPositionQty1 = decimal.Parse(dr["initPositionQty"].ToString());
                    //如果與原來的買賣方向一樣,就加總庫存
                    if (BS == BS1)
                    {
                        // Same side, so quantities add and the price becomes a weighted average.
                        // Holding 2 at 100 and buying 3 at 110 gives a quantity of 5 and a price
                        // of (2*100 + 3*110) / 5 = 106.
                        dr["PositionQty"] = PositionQty = (PositionQty1 + MatchQty).ToString();
                        //重算均價=原來的庫存數*均價 +此次成交價 *手數 /(原來的庫存數* +此次成交數)
                        dr["PositionPrice"] = (PositionQty1 * PositionQty2 + MatchPrice * MatchQty) / (PositionQty1 + MatchQty);
                    }
                    else //如果買賣方向不一樣,比較原來的庫存數量
                    {
                        // Opposite side with fewer units than held. Holding 5 and matching 2
                        // leaves 3, and the existing average price is written back unchanged.
                        if (PositionQty1 - MatchQty > 0) //買賣方向不一樣,庫存數量變小
                        {
                            dr["PositionQty"] = PositionQty = (PositionQty1 - MatchQty).ToString();
                            //部分平倉,剩餘庫存的均價不變
                            dr["PositionPrice"] = PositionQty2;
                        }
                        else if (PositionQty1 - MatchQty == 0) //數量相等,洗掉此筆庫存
                        {
                            // The row is deleted and its key is removed from the index, so the
                            // next match for this account and product takes the new-position path
                            // below.
                            dr.Delete();
                            _PositionKeyData.Remove(investorAcno + drData["productId"].ToString().Trim());
                        }
                        else //成交數量大於庫存數量,翻多或翻空  
                        {
                            // The match is larger than the position, so the position reverses.
                            // Holding 2 bought and selling 5 leaves 3 on the sell side, priced at
                            // this match's price.
                            dr["PositionQty"] = PositionQty = (MatchQty - PositionQty1).ToString();
                            dr["PositionPrice"] = MatchPrice;
                            dr["BS"] = BS;
                        }

                    }
                }
                else
                {
                    // First match for this account and product. initBS records the opening side,
                    // and initPositionQty starts at "0".
                    DataRow PositionDr = _PositionData.NewRow();
                    PositionDr["investorAcno"] = investorAcno;
                    PositionDr["ProductId"] = drData["productId"].ToString().Trim();
                    PositionDr["BS"] = drData["BS"].ToString();
                    PositionDr["initBS"] = drData["BS"].ToString();
                    PositionDr["initPositionQty"] = "0";
                    PositionDr["PositionQty"] = PositionQty = MatchQty.ToString();
                    PositionDr["PositionPrice"] = MatchPrice;
                    PositionDr["MarketPrice"] = drData["MatchPrice"].ToString();
                    PositionDr["productKind"] = drData["productKind"].ToString();
                    _PositionData.Rows.Add(PositionDr);
                   
                    // The index entry must be added with the row; otherwise the next match would
                    // miss it and add a second position row.
                    _PositionKeyData[investorAcno + drData["productId"].ToString().Trim()] = PositionDr;
                }
            }
        }

        /// <summary>
        /// Applies one match to _PositionData with the same quantity and price rules as
        /// displayMatchToPosition. It also keeps _UnLiquidationDetail, _UnLiquidationMain and the
        /// real-part data in step. It finds the row with DataTable.Select, takes no lock, and adds
        /// no _PositionKeyData entry.
        /// </summary>
        private void displayMatchToPositionForInit(DataRow drData)
        {
            string ProductId = drData["ProductId"].ToString();
            decimal MatchQty = decimal.Parse(drData["MatchQty"].ToString());
            decimal MatchPrice = decimal.Parse(drData["MatchPrice"].ToString());           
            string BS = drData["BS"].ToString();
            string investorAcno = drData["investorAcno"].ToString();

            string PositionQty = "0";
            // Only the first matching position row is used. Select skips deleted rows, so a
            // position closed earlier is not found again.
            DataRow[] dr = _PositionData.Select("investorAcno='" + investorAcno + "' and ProductId='" + drData["ProductId"].ToString() + "' ");
            string PositionFlag = "";
            decimal PositionPrice = 0;
            if (dr.Length > 0)
            {
                //一天內的庫存統計，會得到戶號，產品，正部是BS代表買賣方向，正部是庫存數量，正部是均價，正部是市場價格（最後一筆成交），BS是買賣方向，PositionQty為買賣方向的庫存數量
                decimal PositionQty1 = decimal.Parse(dr[0]["PositionQty"].ToString());
                decimal PositionQty2 = decimal.Parse(dr[0]["PositionPrice"].ToString());
                string BS1 = dr[0]["BS"].ToString();
                string BS2 = dr[0]["initBS"].ToString();
                decimal initPositionQty1 = decimal.Parse(dr[0]["initPositionQty"].ToString());
                //如果與原來的買賣方向一樣,就加總庫存
                if (BS == BS1)
                {
                    // Same-side add. The position quantity and weighted price are updated first,
                    // then the fill is recorded as a new lot under status 0.
                    dr[0]["PositionQty"] = PositionQty = (PositionQty1 + MatchQty).ToString();
                    //重算均價=原來的庫存數*均價 +此次成交價 *手數 /(原來的庫存數* +此次成交數)
                    dr[0]["PositionPrice"] = (PositionQty1 * PositionQty2 + MatchPrice * MatchQty) / (PositionQty1 + MatchQty);

                    if (BS == "S")
                        PositionFlag = "-";
                    else
                        PositionFlag = "";
                    //正部明細部分
                    updUnLiquidationDetail(0, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), BS1, drData["productId"].ToString(), MatchPrice.ToString(), MatchQty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());
                    //正部總和部分        
                    decimal totalPrice = (decimal)_UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS1 + "' ");
                    decimal totalQTY = (decimal)_UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS1 + "' ");
                    // The summary average comes from the lot table, not from the position row: the
                    // sum of TatolMatchPrice over the sum of OTQTY for lots on this account,
                    // product and side. Lots of 2 with a TatolMatchPrice sum of 200 and 3 with 330
                    // give 530 / 5 = 106.
                    decimal AvgMatchPrice = totalPrice / totalQTY;
                    // PositionQty was just set to the new total, so the summary row receives the
                    // full held quantity.
                    updUnLiquidationMain(0, investorAcno, BS1, drData["productId"].ToString(), drData["productKind"].ToString(), PositionQty, AvgMatchPrice.ToString(), drData["multipleKind"].ToString());
                    // PositionPrice is still 0 in this branch, because adding to the same side
                    // realizes no profit.
                    upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), BS1, BS1, PositionQty, PositionQty, AvgMatchPrice.ToString(), PositionPrice, drData["multipleKind"].ToString());

                }
                else //如果買賣方向不一樣,比較原來的庫存數量
                {
                    if (PositionQty1 - MatchQty > 0) //買賣方向不一樣,庫存數量變小
                    {
                        dr[0]["PositionQty"] = PositionQty = (PositionQty1 - MatchQty).ToString();

                        if ((string)dr[0]["BS"] == "S")
                            PositionFlag = "-";
                        else
                            PositionFlag = "";
                        // Status 1 uses up the oldest lots on the held side (BS1) and returns the
                        // realized profit, already multiplied by contract size. That value then
                        // goes to upRealPart.
                        PositionPrice = updUnLiquidationDetail(1, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), BS1, drData["productId"].ToString(), MatchPrice.ToString(), MatchQty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());

                        decimal totalPrice = (decimal)_UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS1 + "' ");
                        decimal totalQTY = (decimal)_UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS1 + "' ");
                        decimal AvgMatchPrice = totalPrice / totalQTY;
                        // The average is recomputed from the lots left after the close, so it
                        // follows the lots still open rather than the unchanged position price.
                        updUnLiquidationMain(1, investorAcno, BS1, drData["productId"].ToString(), drData["productKind"].ToString(), PositionQty, AvgMatchPrice.ToString(), drData["multipleKind"].ToString());
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), BS1, BS1, PositionQty, PositionQty, AvgMatchPrice.ToString(), PositionPrice, drData["multipleKind"].ToString());
                    }
                    else if (PositionQty1 - MatchQty == 0) //數量相等,洗掉此筆庫存
                    {
                        PositionFlag = "";
                        // In this branch PositionQty is still its initial "0". Status 2 removes
                        // every lot on the BS1 side and returns the profit summed over them.
                        PositionPrice = updUnLiquidationDetail(2, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), BS1, drData["productId"].ToString(), MatchPrice.ToString(), PositionQty, drData["productKind"].ToString(), drData["multipleKind"].ToString());
                        //正部總和部分

                        updUnLiquidationMain(2, investorAcno, BS1, drData["productId"].ToString(), drData["productKind"].ToString(), PositionQty, "0", drData["multipleKind"].ToString());
                        // With a quantity of "0", updUnLiquidationMain deletes the summary row.
                        // The quantity and average passed to upRealPart here are also zero.
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), BS1, BS1, PositionQty, PositionQty, "0", PositionPrice, drData["multipleKind"].ToString());
                        // The position row is deleted only after the lot, summary and real-part
                        // calls that read from this branch's values.
                        dr[0].Delete();

                    }
                    else //成交數量大於庫存數量,翻多或翻空  
                    {
                        // Reversal. The new quantity is the match minus the old holding, and both
                        // price and side are replaced by those of this match.
                        dr[0]["PositionQty"] = PositionQty = (MatchQty - PositionQty1).ToString();
                        dr[0]["PositionPrice"] = MatchPrice;
                        dr[0]["BS"] = BS;
                        decimal totalQTY = 0, totalPrice = 0,AvgMatchPrice = MatchPrice;
                        if (BS == "S")
                            PositionFlag = "-";
                        else
                            PositionFlag = "";
                        // This call receives the new side BS. Status 3 inverts it, closes lots on
                        // the old side, and stores any leftover as a new lot on side BS.
                        PositionPrice = updUnLiquidationDetail(3, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), BS, drData["productId"].ToString(), MatchPrice.ToString(), MatchQty.ToString(), drData["productKind"].ToString(), drData["multipleKind"].ToString());

                        // AvgMatchPrice defaults to MatchPrice. The sums are taken only when the
                        // lot table has rows.
                        if (_UnLiquidationDetail.Rows.Count > 0)
                        {
                            totalPrice = (decimal)_UnLiquidationDetail.Compute("sum(TatolMatchPrice)", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS + "' ");
                            totalQTY = (decimal)_UnLiquidationDetail.Compute("sum(OTQTY) ", "investorAcno ='" + investorAcno + "'  and productId='" + ProductId + "' and bs='" + BS + "' ");
                            AvgMatchPrice = totalPrice / totalQTY;
                        }
                        updUnLiquidationMain(3, investorAcno, BS, drData["productId"].ToString(), drData["productKind"].ToString(), PositionQty, AvgMatchPrice.ToString(), drData["multipleKind"].ToString());
                        upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), BS1, BS1, PositionQty, PositionQty, AvgMatchPrice.ToString(), PositionPrice, drData["multipleKind"].ToString());
                    }
                }
            }
            else
            {
                //翻盤初始化庫存檔
                DataRow initPositionDr = _PositionData.NewRow();
                // First match for this account and product. The same new row is built as in
                // displayMatchToPosition, but it is not added to _PositionKeyData.
                initPositionDr["investorAcno"] = investorAcno;
                initPositionDr["ProductId"] = drData["productId"].ToString().Trim();
                initPositionDr["BS"] = drData["BS"].ToString();
                initPositionDr["initBS"] = drData["BS"].ToString();
                initPositionDr["initPositionQty"] = "0";
                initPositionDr["PositionQty"] = PositionQty = MatchQty.ToString();                
                initPositionDr["PositionPrice"] = MatchPrice;
                initPositionDr["MarketPrice"] = drData["MatchPrice"].ToString();
                initPositionDr["productKind"] = drData["productKind"].ToString();
                _PositionData.Rows.Add(initPositionDr);
                if (BS == "S")
                    PositionFlag = "-";
                else
                    PositionFlag = "";
                // The fill becomes the first lot, with the whole matched quantity.
                updUnLiquidationDetail(0, drData["matchseq"].ToString(), investorAcno, DateTime.Now.ToString("yyyyMMdd"), drData["matchTime"].ToString(), drData["orderNo"].ToString(), drData["BS"].ToString(), drData["productId"].ToString(), MatchPrice.ToString(), PositionQty, drData["productKind"].ToString(), drData["multipleKind"].ToString());
                // With only one lot, the match price itself serves as the summary average.
                updUnLiquidationMain(0, investorAcno, drData["BS"].ToString(), drData["productId"].ToString(), drData["productKind"].ToString(), PositionQty, drData["MatchPrice"].ToString(), drData["multipleKind"].ToString());
                upRealPart(investorAcno, drData["productId"].ToString(), drData["productKind"].ToString(), drData["BS"].ToString(), drData["BS"].ToString(), PositionQty, PositionQty, drData["MatchPrice"].ToString(), PositionPrice, drData["multipleKind"].ToString());
            }
        }

        /// <summary>
        /// Keeps one summary row per account and product, with no side in the lookup. The row holds
        /// the side, total quantity, average price and a reference total. A quantity of zero or
        /// less deletes the row. TotalOTQTY must parse as an int, or int.Parse throws.
        /// </summary>
        private void updUnLiquidationMain(int status, string investorAcno, string BS, string productId, string productKind, string TotalOTQTY, string AvgMatchPrice, string multipleKind)
        {
            // The lock covers the lookup and the insert, update or delete that follows it.
            lock (_UnLiquidationMain)
            {
                // Only the first matching row is used, and deleted rows are skipped by Select. A
                // reversal therefore updates the same row and overwrites its BS.
                DataRow[] SearchUnLiquidationMainData = _UnLiquidationMain.Select("investorAcno ='" + investorAcno + "'  and productId='" + productId + "'   ");
                if (SearchUnLiquidationMainData.Length == 0)
                {
                    // No row is created for a zero quantity. A full close of an account and
                    // product with no summary row does nothing.
                    if (int.Parse(TotalOTQTY) > 0)
                    {
                        DataRow UnLiquidationMain = _UnLiquidationMain.NewRow();
                        UnLiquidationMain["investorAcno"] = investorAcno.Trim();
                        UnLiquidationMain["BS"] = BS.Trim();
                        UnLiquidationMain["productId"] = productId.Trim();
                        UnLiquidationMain["TotalOTQTY"] = TotalOTQTY.Trim();

                        // For productKind "1" or "4", RefTotalPrice is fixed at "0". Other kinds
                        // get function.getNowPrice of the average, the contract size found from
                        // the first three characters of productId, and the quantity.
                        if (productKind.Trim() == "1" || productKind.Trim() == "4")
                            UnLiquidationMain["RefTotalPrice"] = "0";
                        else
                            UnLiquidationMain["RefTotalPrice"] = function.getNowPrice(decimal.Parse(AvgMatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(TotalOTQTY)).ToString("#,##0.00");
                        // Prices are stored as formatted strings with thousands separators and two
                        // decimals, not as numbers.
                        UnLiquidationMain["AvgMatchPrice"] = decimal.Parse(AvgMatchPrice).ToString("#,##0.00");
                        UnLiquidationMain["productKind"] = productKind.Trim();
                        _UnLiquidationMain.Rows.Add(UnLiquidationMain);
                    }
                }
                else
                {
                    if (int.Parse(TotalOTQTY) > 0)
                    {
                        SearchUnLiquidationMainData[0]["investorAcno"] = investorAcno.Trim();
                        SearchUnLiquidationMainData[0]["BS"] = BS.Trim();
                        SearchUnLiquidationMainData[0]["productId"] = productId.Trim();
                        SearchUnLiquidationMainData[0]["TotalOTQTY"] = TotalOTQTY.Trim();
                        if (productKind.Trim() == "1" || productKind.Trim() == "4")
                            SearchUnLiquidationMainData[0]["RefTotalPrice"] = "0";
                        else
                            SearchUnLiquidationMainData[0]["RefTotalPrice"] = function.getNowPrice(decimal.Parse(AvgMatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(TotalOTQTY)).ToString("#,##0.00");
                        SearchUnLiquidationMainData[0]["AvgMatchPrice"] = decimal.Parse(AvgMatchPrice).ToString("#,##0.00");
                        SearchUnLiquidationMainData[0]["productKind"] = productKind.Trim();
                    }
                    else
                    {
                        // A quantity of zero or less deletes the existing summary row, which is
                        // how status 2 clears it.
                        SearchUnLiquidationMainData[0].Delete();
                    }
                }
            }
        }


        /// <summary>
        /// Maintains the lot table for one account and product and returns realized profit
        /// multiplied by contract size. Status 0 adds a lot. Status 1 and 3 consume lots
        /// first-in-first-out and may add a leftover lot. Status 2 removes every lot on the given
        /// side. Any other status changes nothing and returns 0.
        /// </summary>
        private decimal updUnLiquidationDetail(int status, string matchseq, string investorAcno, string tradedate, string matchTime, string orderNo, string BS, string productId, string MatchPrice, string OTQTY, string productKind, string multipleKind)
        {
            decimal totalprice = 0;
            int QTY = 0;
            // MatchPrice is parsed once up front. The closing branches compare each lot's stored
            // price against this value.
            decimal estrMatchPrice = decimal.Parse(MatchPrice);
            if (status == 0)
            {
                // Status 0 adds nothing when orderNo is empty or only spaces.
                if (orderNo.Trim().Length > 0)
                {
                    DataRow UnLiquidationDetail = _UnLiquidationDetail.NewRow();
                    UnLiquidationDetail["investorAcno"] = investorAcno.Trim();
                    // tradedate is expected as eight digits in yyyyMMdd form and is stored as
                    // yyyy/MM/dd. A shorter string makes Substring throw.
                    UnLiquidationDetail["tradedate"] = tradedate.Substring(0, 4) + "/" + tradedate.Substring(4, 2) + "/" + tradedate.Substring(6, 2);
                    UnLiquidationDetail["matchTime"] = matchTime.Trim();
                    UnLiquidationDetail["orderNo"] = orderNo.Trim();
                    UnLiquidationDetail["BS"] = BS.Trim();
                    UnLiquidationDetail["productId"] = productId.Trim();
                    UnLiquidationDetail["MatchPrice"] = decimal.Parse(MatchPrice.Trim()).ToString("#,##0.00");
                    UnLiquidationDetail["RefRealPrice"] = "";
                    UnLiquidationDetail["OTQTY"] = OTQTY.Trim();
                    UnLiquidationDetail["RefNowPrice"] = function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), int.Parse(OTQTY)).ToString("#,##0.00");

                    UnLiquidationDetail["RefPL"] = "";
                    // DTOVER is copied from the dtrade column of the first order reply with the
                    // same trimmed orderNo. If there is none, DTOVER stays unset.
                    lock (_OrderReply)
                    {
                        if (_OrderReply.Select("orderNo='" + orderNo.Trim() + "'").Length > 0)
                            UnLiquidationDetail["DTOVER"] = _OrderReply.Select("orderNo='" + orderNo.Trim() + "'")[0]["dtrade"];
                    }
                    UnLiquidationDetail["productKind"] = productKind.Trim();
                    UnLiquidationDetail["matchseq"] = matchseq.Trim();
                    _UnLiquidationDetail.Rows.Add(UnLiquidationDetail);
                }
            }
            else if (status == 1 || status == 3)
            {
                string estrBS = "";
                // estrBS is the side of the lots to consume. Status 1 receives the held side and
                // keeps it. Status 3 receives the new side and flips it back to the old one.
                if (status == 1)
                {
                    if (BS == "S")
                        estrBS = "S";
                    else
                        estrBS = "B";
                }
                else if (status == 3)
                {
                    if (BS == "S")
                        estrBS = "B";
                    else
                        estrBS = "S";
                }
                int estrOTQTY = int.Parse(OTQTY);
                // First pass: only lots whose DTOVER equals the literal 當沖, oldest first by trade
                // date and match time.
                DataRow[] dr = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "' and bs='" + estrBS + "' and DTOVER='當沖'", "tradedate asc,matchTime asc");
                foreach (DataRow drt in dr)
                {
                    if (estrOTQTY > 0)
                    {
                        // Profit per lot is (lot price - match price) * qty when closing sold
                        // lots, and (match price - lot price) * qty when closing bought lots.
                        // Fully used lots are deleted.
                        if (int.Parse(drt["OTQTY"].ToString()) < estrOTQTY)
                        {
                            QTY = int.Parse(drt["OTQTY"].ToString());
                            if (estrBS == "S")
                                totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                            else
                                totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                            estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                            drt.Delete();
                        }
                        else if (int.Parse(drt["OTQTY"].ToString()) == estrOTQTY)
                        {
                            QTY = int.Parse(drt["OTQTY"].ToString());
                            if (estrBS == "S")
                                totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                            else
                                totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                            estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                            drt.Delete();
                        }
                        else if (int.Parse(drt["OTQTY"].ToString()) > estrOTQTY)
                        {
                            QTY = estrOTQTY;
                            if (estrBS == "S")
                                totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                            else
                                totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                            estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                            // The lot is bigger than what is left to close, so it is only reduced.
                            // Closing 3 against a lot of 5 gives 3 - 5 = -2, and Math.Abs leaves 2
                            // on the lot.
                            drt["OTQTY"] = Math.Abs(estrOTQTY);
                            drt["RefNowPrice"] = function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), Math.Abs(estrOTQTY)).ToString("#,##0.00");

                            // Setting -1 after the break stops both the second pass and the
                            // leftover insert below.
                            estrOTQTY = -1;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Second pass: any quantity still open is taken from all lots on that side, again
                // oldest first. Lots deleted in the first pass are no longer returned by Select.
                if (estrOTQTY > 0)
                {
                    lock (_UnLiquidationDetail)
                    {
                        DataRow[] dr1 = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "'  and bs='" + estrBS + "'  ", "tradedate asc,matchTime asc");
                        foreach (DataRow drt in dr1)
                        {
                            if (int.Parse(drt["OTQTY"].ToString()) < estrOTQTY)
                            {
                                QTY = int.Parse(drt["OTQTY"].ToString());
                                if (estrBS == "S")
                                    totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                                else
                                    totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                                estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                                drt.Delete();
                            }
                            else if (int.Parse(drt["OTQTY"].ToString()) == estrOTQTY)
                            {
                                QTY = int.Parse(drt["OTQTY"].ToString());
                                if (estrBS == "S")
                                    totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                                else
                                    totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                                estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                                drt.Delete();
                            }
                            else if (int.Parse(drt["OTQTY"].ToString()) > estrOTQTY)
                            {
                                QTY = estrOTQTY;
                                if (estrBS == "S")
                                    totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - estrMatchPrice) * QTY;
                                else
                                    totalprice += (estrMatchPrice - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                                estrOTQTY -= int.Parse(drt["OTQTY"].ToString());
                                drt["OTQTY"] = Math.Abs(estrOTQTY);
                                drt["RefNowPrice"] = function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), Math.Abs(estrOTQTY)).ToString("#,##0.00");

                                estrOTQTY = -1;
                                break;
                            }
                        }
                    }
                    // Quantity left after all lots are used up becomes a new lot on side BS. With
                    // status 3 this is the reversed position. For example, holding 2 and selling 5
                    // leaves 3.
                    if (estrOTQTY > 0)
                    {
                        DataRow UnLiquidationDetail = _UnLiquidationDetail.NewRow();
                        UnLiquidationDetail["investorAcno"] = investorAcno.Trim();
                        UnLiquidationDetail["tradedate"] = tradedate.Substring(0, 4) + "/" + tradedate.Substring(4, 2) + "/" + tradedate.Substring(6, 2);
                        UnLiquidationDetail["matchTime"] = matchTime.Trim();
                        UnLiquidationDetail["orderNo"] = orderNo.Trim();
                        UnLiquidationDetail["BS"] = BS.Trim();
                        UnLiquidationDetail["productId"] = productId.Trim();
                        UnLiquidationDetail["MatchPrice"] = decimal.Parse(MatchPrice.Trim()).ToString("#,##0.00");
                        UnLiquidationDetail["RefRealPrice"] = "";
                        UnLiquidationDetail["OTQTY"] = estrOTQTY.ToString();
                        UnLiquidationDetail["RefNowPrice"] = function.getNowPrice(decimal.Parse(MatchPrice), getCntsize(productId.Substring(0, 3)), estrOTQTY).ToString("#,##0.00");

                        UnLiquidationDetail["RefPL"] = "";
                        if (_OrderReply.Select("orderNo='" + orderNo.Trim() + "'").Length > 0)
                            UnLiquidationDetail["DTOVER"] = _OrderReply.Select("orderNo='" + orderNo.Trim() + "'")[0]["dtrade"];
                        UnLiquidationDetail["productKind"] = productKind.Trim();
                        UnLiquidationDetail["matchseq"] = matchseq.Trim();
                        _UnLiquidationDetail.Rows.Add(UnLiquidationDetail);
                    }
                }
            }
            else if (status == 2)
            {
                lock (_UnLiquidationDetail)
                {
                    // Status 2 prices every lot on side BS against MatchPrice with the same profit
                    // rule as above, then deletes each lot. OTQTY is not used in this branch.
                    DataRow[] dr2 = _UnLiquidationDetail.Select(" investorAcno ='" + investorAcno + "'and productId ='" + productId + "' and bs='" + BS + "'  ", "tradedate asc,matchTime asc");
                    foreach (DataRow drt in dr2)
                    {
                        QTY = int.Parse(drt["OTQTY"].ToString());
                        if (BS == "S")
                            totalprice += (decimal.Parse(drt["MatchPrice"].ToString()) - decimal.Parse(MatchPrice)) * QTY;
                        else
                            totalprice += (decimal.Parse(MatchPrice) - decimal.Parse(drt["MatchPrice"].ToString())) * QTY;
                        drt.Delete();
                    }
                }
            }

            // The summed price difference is multiplied by the contract size from getCntsize on
            // the first three characters of productId. Lots bought at 100 (2 units) and 105 (3
            // units), closed with 4 sold at 110, give 20 + 10 = 30 times that size, and 1 unit is
            // left on the second lot.
            return totalprice * getCntsize(productId.Substring(0, 3));
        }
    }
}
