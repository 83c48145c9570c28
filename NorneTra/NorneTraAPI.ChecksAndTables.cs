/*
 * Validates the fields of futures and options orders, spread orders, and cancel and delete
 * requests, and builds the in-memory DataTables and lookup dictionaries that the rest of the class
 * reads. InitializeAll runs setup in a fixed order: user order settings, contract sizes and the
 * INI product tables come first, then the empty reply, log, position and real-part tables are
 * shaped, and then order and match history is loaded per customer. The product-prefix dictionaries
 * filled by InitializeINIData are what checkProduct tests against. The settings rows from
 * InitializeUserOrderSet are what the order and match loaders iterate over. The single-field
 * checks written here report a failure through errorMessage and return false, and the composite
 * checks stop at the first failure. If a setup step fails, the shared fields it owns stay empty or
 * unset.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;

using com.solnobex.tool;
using NorneTra.SOLNOBEXTrans;
using com.solnobex.BI;
using com.solnobex.BI.Account;

namespace NorneTra
{
    public partial class NorneTraAPI
    {
        /// <summary>
        /// Classifies a product by its first three characters after trimming. For SpreadType "0"
        /// the futures prefixes are tried first, giving "1" for a futures match or "2" for an
        /// option match. Any other SpreadType tries option prefixes first, giving "3" for an option
        /// match or "4" for a futures match. For example, with SpreadType "0" and a trimmed id
        /// whose first three characters are a key in both dictionaries, the result is "1". The
        /// result is "0" when neither dictionary matches.
        /// </summary>
        private string checkProduct(string ProductId, string SpreadType)
        {
            // Substring(0, 3) throws on a trimmed id shorter than three characters, and Trim
            // throws on a null id. The empty catch turns both cases into "0", the same result as
            // an unknown product.
            try
            {
                if (SpreadType == "0")
                {
                    if (_FutureKeyData.ContainsKey(ProductId.Trim().Substring(0, 3)))
                        return "1";
                    if (_OptionKeyData.ContainsKey(ProductId.Trim().Substring(0, 3)))
                        return "2";
                }
                else
                {
                    // In spread mode the option dictionary is checked before the futures one, so a
                    // prefix present in both is classified as "3" rather than "4".
                    if (_OptionKeyData.ContainsKey(ProductId.Trim().Substring(0, 3)))
                        return "3";
                    if (_FutureKeyData.ContainsKey(ProductId.Trim().Substring(0, 3)))
                        return "4";
                }
            }
            catch
            {
                
            }
            return "0";

        }
        private bool checkEffType(string effType)
        {
            if ((effType.ToUpper() != "R" && effType.ToUpper() != "F" && effType.ToUpper() != "I"))
            {
                errorMessage("effType:" + effType + "-委託種類輸入錯誤!(R/I/F)");
                return false;
            }

            return true;
        }
        /// <summary>
        /// ProductKind is the code returned by checkProduct. Only kind "4" (a futures match in
        /// spread mode) accepts R. Every other kind accepts only F or I, in any case, although the
        /// error text lists all three letters.
        /// </summary>
        private bool checkSpreadEffType(string effType, string ProductKind)
        {
            if (ProductKind == "4")
            {
                if ((effType.ToUpper() != "R" && effType.ToUpper() != "F" && effType.ToUpper() != "I"))
                {
                    errorMessage("effType:" + effType + "-委託種類輸入錯誤!(R/I/F)");
                    return false;
                }
            }
            else
            {
                if ((effType.ToUpper() != "F" && effType.ToUpper() != "I"))
                {
                    errorMessage("effType:" + effType + "-委託種類輸入錯誤!(R/I/F)");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Passes a trimmed value of "0", "1", "2" or empty; ToUpper has no effect on these digits.
        /// Any other value is reported with the message that lists the allowed flags. A null flag
        /// throws from Trim.
        /// </summary>
        private bool checkOpenOffSetFlag(string OpenOffSetFlag, string ProductKind)
        {
            if ((OpenOffSetFlag.Trim().ToUpper() != "0" && OpenOffSetFlag.Trim().ToUpper() != "1" && OpenOffSetFlag.Trim() != "2" && OpenOffSetFlag.Trim() != ""))
            {
                errorMessage("OpenOffSetFlag:" + OpenOffSetFlag + "-下單種類輸入錯誤!期貨(''(自動)/0(新倉)/1(平倉)/2(當沖))/選擇權(''(自動))");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the exact string "2" passes. Every other value, including an empty string, is
        /// reported and rejected.
        /// </summary>
        private bool checkDTRADE(string DTRADE)
        {
            if ((DTRADE.ToUpper() != "2"))
            {
                errorMessage("DTRADE:" + DTRADE + "-沖銷輸入錯誤!(Y/N)");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Single-order validation. checkProduct is called with SpreadType "0", so the kind passed
        /// on to checkOpenOffSetFlag can only be "1" (futures) or "2" (option). The checks run in a
        /// fixed sequence and return at the first failure, so only the first bad field is reported.
        /// </summary>
        private bool checkOrderData(string ACTNO, string ProductId, string BS, string price, string ORDQTY, string effType, string OpenOffSetFlag)
        {
            // "0" means the three-character prefix matched neither product dictionary. This
            // includes ids shorter than three characters.
            string ret = checkProduct(ProductId, "0");
            if (ret == "0")
            {
                errorMessage("ProductId:" + ProductId + "-商品輸入錯誤!");
                return false;
            }
            if (!checkBS(BS))
                return false;
            // The empty-value checks run before the format checks for price and quantity, so a
            // blank price or quantity reaches only the empty-value check.
            if (!checkPriceEmpty(price))
                return false;
            if (!checkPrice(price))
                return false;
            if (!checkORDQTYEmpty(ORDQTY))
                return false;
            if (!checkORDQTY(ORDQTY))
                return false;
            if (!checkEffType(effType))
                return false;
            if (!checkOpenOffSetFlag(OpenOffSetFlag, ret))
                return false;

            return true;
        }

        /// <summary>
        /// Spread-order validation. It follows the same short-circuit sequence as checkOrderData,
        /// but the product kind depends on SpreadType. That kind decides whether R is an accepted
        /// effType, and the price type ML is checked last.
        /// </summary>
        private bool checkSpreadOrderData(string ACTNO, string SpreadType, string ProductId, string BS, string price, string ML, string ORDQTY, string effType, string OpenOffSetFlag)
        {
            // A trimmed id longer than 20 characters is rejected before any prefix lookup. An id
            // of exactly 20 characters still proceeds.
            if (ProductId.Trim().Length > 20)
            {
                errorMessage("ProductId:" + ProductId + "-商品輸入錯誤!");
                return false;
            }

            // A non-"0" SpreadType yields "3" or "4". That kind then drives checkSpreadEffType, so
            // an option-first match rejects R while a futures match accepts it.
            string ret = checkProduct(ProductId, SpreadType);
            if (ret == "0")
            {
                errorMessage("ProductId:" + ProductId + "-商品輸入錯誤!");
                return false;
            }
            if (!checkBS(BS))
                return false;
            if (!checkPriceEmpty(price))
                return false;
            if (!checkPrice(price))
                return false;
            if (!checkORDQTYEmpty(ORDQTY))
                return false;
            if (!checkORDQTY(ORDQTY))
                return false;
            if (!checkSpreadEffType(effType, ret))
                return false;
            if (!checkOpenOffSetFlag(OpenOffSetFlag, ret))
                return false;
            if (!checkML(ML))
                return false;
            return true;
        }

        /// <summary>
        /// Accepts a trimmed value from "1" to "6"; the error text names the spread or combination
        /// each value selects. Values such as "0", "7" or " 12 " are rejected, and a null value
        /// throws from Trim.
        /// </summary>
        private bool checkSpreadType(string SpreadType)
        {
            if (SpreadType.Trim() != "1" && SpreadType.Trim() != "2" && SpreadType.Trim() != "3" && SpreadType.Trim() != "4" && SpreadType.Trim() != "5" && SpreadType.Trim() != "6")
            {
                errorMessage("SpreadType:" + SpreadType + "- SpreadType=1 期貨價差、SpreadType=2 價格價差、SpreadType=3 時間價差、SpreadType=4 跨式組合、SpreadType=5 勒式組合、SpreadType=6 轉換組合");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts L, M or P in any case, with no trimming. A value such as " L" is therefore
        /// rejected.
        /// </summary>
        private bool checkML(string ML)
        {
            if (ML.ToUpper() != "M" && ML.ToUpper() != "L" && ML.ToUpper() != "P")
            {
                errorMessage("ML:" + ML + "-限價為L、市價為M、一定範圍市價P!");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Validates only the side and price of an amend request, in that order, stopping at the
        /// first failure. Account, product and order number are passed in but not examined here.
        /// </summary>
        private bool checkCancelSend(string ACTNO, string ProductId, string orderno, string bs, string price)
        {
            if (!checkBS(bs))
                return false;
            if (!checkPriceEmpty(price))
                return false;
            if (!checkPrice(price))
                return false;
            return true;
        }

        /// <summary>
        /// Same side and price checks as checkCancelSend, followed by the empty and format checks
        /// on the quantity, each returning at the first failure.
        /// </summary>
        private bool checkDeleteSend(string ACTNO, string ProductId, string orderno, string bs, string price, string ORDQTY)
        {
            if (!checkBS(bs))
                return false;
            if (!checkPriceEmpty(price))
                return false;
            if (!checkPrice(price))
                return false;
            if (!checkORDQTYEmpty(ORDQTY))
                return false;
            if (!checkORDQTY(ORDQTY))
                return false;
            return true;
        }


        /// <summary>
        /// Order matters. InitializeINIData must run before any checkProduct call, because it
        /// creates the product dictionaries. The table builders must run before InitializeOrderData
        /// and InitializeMatchData, which clear and fill _OrderReply and _MatchReply.
        /// InitializeUserOrderSet must run before the loaders because they iterate
        /// _OrderSettingData.
        /// </summary>
        private void InitializeAll()
        {
            // Most loader steps catch their own exceptions, so a failure there lets later steps
            // run. The table builders have no try block, so an exception in one of them lands here
            // and skips every step after it.
            try
            {
                InitializeRegItem();
                InitializeUserOrderSet();
                InitializeCntsize();
                InitializeINIData();

                InitializedOrderReplyTable();
                InitializedOrderLogTable();
                initializedMatchReplyTable();
                initializedMatchDetailReplyTable();
                initializedUnLiquidationMainTable();
                initializedUnLiquidationDetailTable();
                initializedRealPartTable();
                initializedPositionTable();
                initRealPart();

                InitializeOrderData();
                InitializeMatchData();
                InitializeMatchDetailData();
            }
            catch (Exception ex)
            {
                errorMessage("InitializeAll():" + ex.Message);
            }

        }

        /// <summary>
        /// A one-column table keyed on ProductId. Adding a second row with the same ProductId
        /// throws a ConstraintException from the DataTable.
        /// </summary>
        private void InitializeRegItem()
        {
            _dtRegItem = new DataTable("RegItem");
            _dtRegItem.Columns.Add("ProductId", typeof(string));

            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = _dtRegItem.Columns["ProductId"];
            _dtRegItem.PrimaryKey = PrimaryKeyColumns;
        }

        private void InitializeUserOrderSet()
        {
            // The settings table comes from the web service for _UserId. Each of its rows later
            // drives one order-history and one match-history download per customer.
            DataSet ds = null;
            DataColumn[] PrimaryKeyColumns;

            try
            {
                ds = _WSDataSet.WS_GetUserSetting(_UserId);
                _OrderSettingData = ds.Tables["tblUserOrderSet"];

                PrimaryKeyColumns = new DataColumn[1];
                // DataColumnCollection falls back to a case-insensitive name match, so
                // "customerdesc" finds the column that the loaders read as "CustomerDesc" when no
                // exact-case column exists. Setting the key throws if that column holds duplicate
                // or null values, and the outer catch then skips building the index and
                // normalizing IDs.
                PrimaryKeyColumns[0] = _OrderSettingData.Columns["customerdesc"];

                _OrderSettingData.PrimaryKey = PrimaryKeyColumns;
                try
                {
                    //建立索引,加快搜尋速度
                    _OrderSettingKeyData = new Dictionary<String, DataRow>();
                    // Keys are the trimmed customerdesc values. If two rows differ only by
                    // surrounding spaces, the later row replaces the earlier one in the
                    // dictionary.
                    foreach (DataRow d in _OrderSettingData.Rows)
                    {
                        _OrderSettingKeyData[d["customerdesc"].ToString().Trim()] = d;
                    }
                }
                catch (Exception ex)
                {
                    errorMessage("InitializeUserOrderSet() -keydata:" + ex.Message);
                }

                foreach (DataRow d in _OrderSettingData.Rows)
                {
                    // A blank ID is filled with the trimmed _signid. A non-blank ID is trimmed and
                    // upper-cased, so " ab1 " becomes "AB1". These values are written back into
                    // the shared DataRows, which are the same objects held in
                    // _OrderSettingKeyData.
                    if (d["ID"].ToString().Trim().Length == 0)
                    {
                        d["ID"] = _signid.Trim();
                    }
                    else
                    {
                        d["ID"] = d["ID"].ToString().Trim().ToUpper();
                    }
                }


            }
            catch (Exception ex)
            {
                errorMessage("InitializeUserOrderSet():" + ex.Message);
            }
        }


        private void InitializeCntsize()
        {
            try
            {
                // The dictionary is recreated before the service call. If anything below throws,
                // the map stays empty instead of keeping entries from an earlier load.
                _Cntsize = new Dictionary<string, decimal>();

                String[] sarray = _WSDataSet.WS_GetCntsizeAll();

                DataSet ds = new DataSet();

                // The service returns at least two strings: element 0 is read as the XML data and
                // element 1 as the XML schema. A shorter array throws IndexOutOfRangeException,
                // which is reported by the outer catch.
                StringReader sr = new StringReader(sarray[0]);
                StringReader sr2 = new StringReader(sarray[1]);

                ds.ReadXml(sr);
                ds.ReadXmlSchema(sr2);

                if (ds != null)
                {
                    // Maps each trimmed mktcomno to its cntsize value, and a repeated mktcomno
                    // keeps the last row's value. A cntsize of "50" is stored as 50. An empty or
                    // non-numeric value fails Decimal.Parse and is stored as 0 instead of skipping
                    // the row.
                    foreach (DataRow tRow in ds.Tables[0].Rows)
                    {
                        try
                        {
                            _Cntsize[tRow["mktcomno"].ToString().Trim()] = Decimal.Parse(tRow["cntsize"].ToString().Trim());
                        }
                        catch
                        {
                            _Cntsize[tRow["mktcomno"].ToString().Trim()] = 0;
                        }
                    }
                }

                ds.Dispose();
            }
            catch (Exception ex)
            {
                errorMessage("InitializeCntsize():" + ex.Message);
            }
        }

        private void InitializeINIData()
        {
            byte[] temdata;
            DataSet tds;
            DataColumn[] PrimaryKeyColumns;
            try
            {
                // The INI payload arrives as compressed bytes. SerialUnZip turns it into a DataSet
                // whose tables "future", "option", "tblErrorMapping" and "SystemDateTime" are all
                // read below. A missing table makes a later lookup throw, which skips everything
                // after that point.
                temdata = _WSDataSet.WS_GetSerialZipINI();
                tds = SerialUnZip(temdata);



                _FutureData = tds.Tables["future"];
                PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = _FutureData.Columns["Commodity_Id"];
                _FutureData.PrimaryKey = PrimaryKeyColumns;
                #region 期貨商品
                // Both dictionaries are created before either is filled. A failure while filling
                // the futures index therefore still leaves an option dictionary, and checkProduct
                // never sees a null dictionary after this runs.
                _FutureKeyData = new Dictionary<string, string>();
                _OptionKeyData = new Dictionary<string, string>();
                try
                {
                    //建立索引,加快搜尋速度
                    foreach (DataRow d in _FutureData.Rows)
                    {
                        // Each trimmed Class_Name is stored as both key and value, so the
                        // dictionary works as a set. checkProduct looks up only three-character
                        // prefixes, so only Class_Name entries exactly three characters long can
                        // ever match. The empty catch keeps whatever entries were added before a
                        // failing row.
                        _FutureKeyData[d["Class_Name"].ToString().Trim()] = d["Class_Name"].ToString().Trim();
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                #region 選擇權商品
                _OptionData = tds.Tables["option"];

                PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = _OptionData.Columns["Commodity_Id"];
                _OptionData.PrimaryKey = PrimaryKeyColumns;
                try
                {
                    //建立索引,加快搜尋速度
                    foreach (DataRow d in _OptionData.Rows)
                    {
                        // Built the same way as the futures index. A prefix present in both
                        // dictionaries is resolved by the lookup order in checkProduct.
                        _OptionKeyData[d["Class_Name"].ToString().Trim()] = d["Class_Name"].ToString().Trim();
                    }
                }
                catch (Exception)
                {
                }
                #endregion


                _ErrorMapping = tds.Tables["tblErrorMapping"];



                // Only the first row of SystemDateTime is read. NOWDATE is parsed positionally as
                // four year digits followed by two month digits and two day digits. NOWTIME is
                // parsed as two-digit hour, minute and second at offsets 0, 3 and 6, so the
                // separators at offsets 2 and 5 are skipped. For example, "08:45:00" gives h = 8,
                // m = 45, s = 0.
                String datenow = tds.Tables["SystemDateTime"].Rows[0]["NOWDATE"].ToString();
                String timenow = tds.Tables["SystemDateTime"].Rows[0]["NOWTIME"].ToString();
                int y = Int32.Parse(datenow.Substring(0, 4));
                int M = Int32.Parse(datenow.Substring(4, 2));
                int day = Int32.Parse(datenow.Substring(6, 2));
                int h = Int32.Parse(timenow.Substring(0, 2));
                int m = Int32.Parse(timenow.Substring(3, 2));
                int s = Int32.Parse(timenow.Substring(6, 2));

                // A string that is too short, non-numeric or out of range throws here. The catch
                // reports it, and the flow-group data below is then never loaded.
                _Login = new DateTime(y, M, day, h, m, s);
                
               

                // _Now starts equal to the server login time rather than the local clock.
                _Now = _Login;

                temdata = _WSDataSet.WS_GetSerialZipFLOW_GROUP();
                tds = SerialUnZip(temdata);

                // Only the first table of the flow-group payload is kept. _FlowGroupData is
                // created empty before INIDATA() runs.
                _FlowGroup = tds.Tables[0];
                _FlowGroupData = new Dictionary<string, string>();
                INIDATA();
            }
            catch (Exception ex)
            {
                errorMessage("InitializeINIData():" + ex.Message);
            }
        }









        /// <summary>
        /// Defines the columns of the order-reply table that InitializeOrderData fills. Incoming
        /// server rows are copied by column name, so a server column needs a column of the same
        /// name here.
        /// </summary>
        private void InitializedOrderReplyTable()
        {
            _OrderReply = new DataTable("OrderReply");
            _OrderReply.Columns.Add("orderNo", typeof(string));  //string	 OriSerial
            _OrderReply.Columns.Add("orderTime", typeof(string));  //string	 UpdateTime
            _OrderReply.Columns.Add("investorAcno", typeof(string));  //string	 OriInvestorAcno 
            _OrderReply.Columns.Add("BS", typeof(string));  //string	 OriBS
            _OrderReply.Columns.Add("productId", typeof(string));  //string	 OriProductId
            _OrderReply.Columns.Add("orderPrice", typeof(decimal));  //string	 OriOrderPrice
            _OrderReply.Columns.Add("orderQty", typeof(int));  //string	 OriOrderQty
            _OrderReply.Columns.Add("matchQty", typeof(int));  //string	 OriOMatchQty
            _OrderReply.Columns.Add("NoMatchQty", typeof(int));
            _OrderReply.Columns.Add("DelQty", typeof(int));
            _OrderReply.Columns.Add("orderStatus", typeof(string));       //string	 OriOrderStatus
            _OrderReply.Columns.Add("Statuscode", typeof(string));
            _OrderReply.Columns.Add("netWorkId", typeof(string));  //string	 OriNetWorkId
            _OrderReply.Columns.Add("productKind", typeof(string)); //string	 OriProductKind		
            _OrderReply.Columns.Add("OpenOffSetFlag", typeof(string)); //string	 OriOpenOffSetFlag
            _OrderReply.Columns.Add("OrderCondition", typeof(string)); //string	 OriOrderCondition		
            _OrderReply.Columns.Add("Cancel", typeof(string));
            _OrderReply.Columns.Add("Delete", typeof(string));
            _OrderReply.Columns.Add("Change", typeof(string));
            _OrderReply.Columns.Add("mdate", typeof(string));  //string	 OriMdate
            _OrderReply.Columns.Add("seq", typeof(string));  //string	 OriSeqno
            _OrderReply.Columns.Add("UpdateCount", typeof(string));
            _OrderReply.Columns.Add("dtrade", typeof(string));
            _OrderReply.Columns.Add("webcode", typeof(string));
            _OrderReply.Columns.Add("FCMNO", typeof(string));
            _OrderReply.Columns.Add("SUBACT", typeof(string));
            _OrderReply.Columns.Add("multipleKind", typeof(string));//組合類型
            _OrderReply.Columns.Add("multipleName", typeof(string));//組合類型
            _OrderReply.Columns.Add("SourceCode", typeof(string));
            _OrderReply.Columns.Add("OpenOffSetFlagView", typeof(string));
            _OrderReply.Columns.Add("OrderConditionView", typeof(string));

            _OrderReply.Columns["OpenOffSetFlagView"].Expression = " IIF(OpenOffSetFlag='0','新倉', IIF(OpenOffSetFlag='1','平倉','自動'))" ;            
            _OrderReply.Columns["OrderConditionView"].Expression = " IIF(OrderCondition='R','ROD',IIF(OrderCondition='I','IOC',IIF(OrderCondition='F','FOC','')))";
            // The cancel, delete and change markers appear only while NoMatchQty is positive. For
            // example, NoMatchQty 3 yields 'x', '-' and '改', while 0 or null yields empty strings.
            _OrderReply.Columns["Cancel"].Expression = " IIF(NoMatchQty>0,'x','')";
            _OrderReply.Columns["Delete"].Expression = " IIF(NoMatchQty>0,'-','')";
            _OrderReply.Columns["Change"].Expression = " IIF(NoMatchQty>0,'改','')";
            _OrderReply.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            _OrderReply.Columns.Add("tradedate", typeof(string));

            _OrderReply.Columns.Add("ORDERKIND", typeof(string));

            

            // An order row is identified by seq, netWorkId, webcode and orderNo together. Adding a
            // row that repeats all four throws a ConstraintException.
            DataColumn[] PrimaryKeyColumns = new DataColumn[4];
            PrimaryKeyColumns[0] = _OrderReply.Columns["seq"];
            PrimaryKeyColumns[1] = _OrderReply.Columns["netWorkId"];
            PrimaryKeyColumns[2] = _OrderReply.Columns["webcode"];
            PrimaryKeyColumns[3] = _OrderReply.Columns["orderNo"];
            _OrderReply.PrimaryKey = PrimaryKeyColumns;
        }


        /// <summary>
        /// An all-string table with no primary key, so duplicate rows are allowed.
        /// </summary>
        private void InitializedOrderLogTable()
        {
            _OrderLog = new DataTable("OrderLog");
            _OrderLog.Columns.Add("SystemType", typeof(string));  //string	 FutureOrderSerial
            _OrderLog.Columns.Add("OrderType", typeof(string));  //string	 FutureReserveSerial
            _OrderLog.Columns.Add("CompanyID", typeof(string));  //string	 BrokerId  	
            _OrderLog.Columns.Add("TradingNo", typeof(string));  //string	 OrderDate 
            _OrderLog.Columns.Add("OrderSerial", typeof(string));  //string	 OrderNo   	
            _OrderLog.Columns.Add("InvestorID", typeof(string));  //string	 InvestorId	
            _OrderLog.Columns.Add("InvestorAcno", typeof(string));  //string	 InvestorNo	
            _OrderLog.Columns.Add("ProductId", typeof(string));  //string	 ProductId 	
            _OrderLog.Columns.Add("BS", typeof(string));  //string	 BS        	
            _OrderLog.Columns.Add("OrderKind", typeof(string));  //string	 OrderKind 	
            _OrderLog.Columns.Add("OrderPriceSign", typeof(string));  //string	 PriceSign 	
            _OrderLog.Columns.Add("OrderPrice", typeof(string));  //string	 OrderPrice	
            _OrderLog.Columns.Add("OrderQty", typeof(string));  //string	 OrderQty  	
            _OrderLog.Columns.Add("OrderCondition", typeof(string));  //string	 Force     	
            _OrderLog.Columns.Add("OpenOffSetFlag", typeof(string));  //string	 QuickOff  	
            _OrderLog.Columns.Add("MarketKind", typeof(string));  //string	 MarketKind	
            _OrderLog.Columns.Add("AE", typeof(string));  //string	 网路代號     	
            _OrderLog.Columns.Add("OldWebCode", typeof(string));  //string	 OriWebCode	
            _OrderLog.Columns.Add("OldNetWorkId", typeof(string));
            _OrderLog.Columns.Add("IBCode", typeof(string));
            _OrderLog.Columns.Add("SourceCode", typeof(string));
        }

        /// <summary>
        /// Holds one row per order. The key of orderNo, netWorkId and webcode means a second row
        /// for the same order throws on Add. MatchQty is typed int, while MatchPrice is kept as a
        /// string.
        /// </summary>
        private void initializedMatchReplyTable()
        {
            _MatchReply = new DataTable("MatchReply");
            _MatchReply.Columns.Add("investorAcno", typeof(string));
            _MatchReply.Columns.Add("orderNo", typeof(string));
            _MatchReply.Columns.Add("matchTime", typeof(string));
            _MatchReply.Columns.Add("BS", typeof(string));
            _MatchReply.Columns.Add("productId", typeof(string));
            _MatchReply.Columns.Add("MatchPrice", typeof(string));
            _MatchReply.Columns.Add("MatchQty", typeof(int));
            _MatchReply.Columns.Add("netWorkId", typeof(string));
            _MatchReply.Columns.Add("productKind", typeof(string));
            _MatchReply.Columns.Add("OpenOffSetFlag", typeof(string));
            _MatchReply.Columns.Add("mdate", typeof(string));
            _MatchReply.Columns.Add("webcode", typeof(string));
            _MatchReply.Columns.Add("multipleKind", typeof(string));//組合類型
            _MatchReply.Columns.Add("multipleName", typeof(string));//組合類型
            _MatchReply.Columns.Add("FCMNO", typeof(string));
            _MatchReply.Columns.Add("SUBACT", typeof(string));
            _MatchReply.Columns.Add("tradedate", typeof(string));
            _MatchReply.Columns.Add("ORDERKIND", typeof(string));


            _MatchReply.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            DataColumn[] PrimaryKeyColumns = new DataColumn[3];
            PrimaryKeyColumns[0] = _MatchReply.Columns["orderNo"];
            PrimaryKeyColumns[1] = _MatchReply.Columns["netWorkId"];
            PrimaryKeyColumns[2] = _MatchReply.Columns["webcode"];
            _MatchReply.PrimaryKey = PrimaryKeyColumns;
        }

        /// <summary>
        /// Unlike MatchReply, matchseq is part of the key, so one order can have many fill rows as
        /// long as each has a different matchseq. MatchQty is a string here.
        /// </summary>
        private void initializedMatchDetailReplyTable()
        {
            _MatchDetailReply = new DataTable("MatchDetailReply");
            _MatchDetailReply.Columns.Add("investorAcno", typeof(string));
            _MatchDetailReply.Columns.Add("orderNo", typeof(string));
            _MatchDetailReply.Columns.Add("tradedate", typeof(string));
            _MatchDetailReply.Columns.Add("matchTime", typeof(string));
            _MatchDetailReply.Columns.Add("BS", typeof(string));
            _MatchDetailReply.Columns.Add("productId", typeof(string));
            _MatchDetailReply.Columns.Add("MatchPrice", typeof(string));
            _MatchDetailReply.Columns.Add("MatchQty", typeof(string));
            _MatchDetailReply.Columns.Add("netWorkId", typeof(string));
            _MatchDetailReply.Columns.Add("productKind", typeof(string));
            _MatchDetailReply.Columns.Add("OpenOffSetFlag", typeof(string));
            _MatchDetailReply.Columns.Add("matchseq", typeof(string));
            _MatchDetailReply.Columns.Add("mdate", typeof(string));
            _MatchDetailReply.Columns.Add("SUBACT", typeof(string));
            _MatchDetailReply.Columns.Add("FCMNO", typeof(string));
            _MatchDetailReply.Columns.Add("ORDERKIND", typeof(string));
            _MatchDetailReply.Columns.Add("webcode", typeof(string));
            _MatchDetailReply.Columns.Add("multipleKind", typeof(string));//組合類型
            _MatchDetailReply.Columns.Add("multipleName", typeof(string));//組合類型



            _MatchDetailReply.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            DataColumn[] PrimaryKeyColumns = new DataColumn[4];
            PrimaryKeyColumns[0] = _MatchDetailReply.Columns["orderNo"];
            PrimaryKeyColumns[1] = _MatchDetailReply.Columns["netWorkId"];
            PrimaryKeyColumns[2] = _MatchDetailReply.Columns["matchseq"];
            PrimaryKeyColumns[3] = _MatchDetailReply.Columns["webcode"];
            _MatchDetailReply.PrimaryKey = PrimaryKeyColumns;
        }


        /// <summary>
        /// Holds one open-position summary per account, product and side. The table name is
        /// "PositionMain".
        /// </summary>
        private void initializedUnLiquidationMainTable()
        {
            _UnLiquidationMain = new DataTable("PositionMain");
            _UnLiquidationMain.Columns.Add("investorAcno", typeof(string));
            _UnLiquidationMain.Columns.Add("BS", typeof(string));
            _UnLiquidationMain.Columns.Add("ProductId", typeof(string));
            _UnLiquidationMain.Columns.Add("TotalOTQTY", typeof(string));
            _UnLiquidationMain.Columns.Add("RefTotalPrice", typeof(string));
            _UnLiquidationMain.Columns.Add("RefTotalPL", typeof(string));
            _UnLiquidationMain.Columns.Add("AvgMatchPrice", typeof(string));
            _UnLiquidationMain.Columns.Add("productKind", typeof(string));
            _UnLiquidationMain.Columns.Add("multipleKind", typeof(string));//組合類型
            _UnLiquidationMain.Columns.Add("multipleName", typeof(string));//組合類型
            
            _UnLiquidationMain.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            DataColumn[] PrimaryKeyColumns = new DataColumn[3];
            PrimaryKeyColumns[0] = _UnLiquidationMain.Columns["investorAcno"];
            PrimaryKeyColumns[1] = _UnLiquidationMain.Columns["ProductId"];
            PrimaryKeyColumns[2] = _UnLiquidationMain.Columns["BS"];
            _UnLiquidationMain.PrimaryKey = PrimaryKeyColumns;
        }

        /// <summary>
        /// Holds open-position detail at fill level, keyed by six columns so that separate fills of
        /// the same order stay distinct.
        /// </summary>
        private void initializedUnLiquidationDetailTable()
        {
            _UnLiquidationDetail = new DataTable("PositionDetail");
            _UnLiquidationDetail.Columns.Add("investorAcno", typeof(string));
            _UnLiquidationDetail.Columns.Add("tradedate", typeof(string));
            _UnLiquidationDetail.Columns.Add("matchTime", typeof(string));
            _UnLiquidationDetail.Columns.Add("orderNo", typeof(string));
            _UnLiquidationDetail.Columns.Add("BS", typeof(string));
            _UnLiquidationDetail.Columns.Add("productId", typeof(string));
            _UnLiquidationDetail.Columns.Add("MatchPrice", typeof(decimal));
            _UnLiquidationDetail.Columns.Add("RefRealPrice", typeof(string));
            _UnLiquidationDetail.Columns.Add("OTQTY", typeof(decimal));
            _UnLiquidationDetail.Columns.Add("RefNowPrice", typeof(string));
            _UnLiquidationDetail.Columns.Add("RefPL", typeof(string));
            _UnLiquidationDetail.Columns.Add("DTOVER", typeof(string));
            _UnLiquidationDetail.Columns.Add("productKind", typeof(string));
            _UnLiquidationDetail.Columns.Add("matchseq", typeof(string)); //匹配序號     
            _UnLiquidationDetail.Columns.Add("TatolMatchPrice", typeof(decimal));
            _UnLiquidationDetail.Columns.Add("multipleKind", typeof(string));//組合類型
            _UnLiquidationDetail.Columns.Add("multipleName", typeof(string));//組合類型
            
            _UnLiquidationDetail.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            // Both operands are decimal columns, so the product is computed exactly. For example,
            // MatchPrice 100.5 and OTQTY 2 give 201.0. A null operand yields DBNull.
            _UnLiquidationDetail.Columns["TatolMatchPrice"].Expression = "MatchPrice*OTQTY";

            DataColumn[] PrimaryKeyColumns = new DataColumn[6];
            PrimaryKeyColumns[0] = _UnLiquidationDetail.Columns["investorAcno"];
            PrimaryKeyColumns[1] = _UnLiquidationDetail.Columns["matchseq"];
            PrimaryKeyColumns[2] = _UnLiquidationDetail.Columns["tradedate"];
            PrimaryKeyColumns[3] = _UnLiquidationDetail.Columns["matchTime"];
            PrimaryKeyColumns[4] = _UnLiquidationDetail.Columns["productId"];
            PrimaryKeyColumns[5] = _UnLiquidationDetail.Columns["orderNo"];
            _UnLiquidationDetail.PrimaryKey = PrimaryKeyColumns;
        }

        /// <summary>
        /// Holds one real-time row per account and product. Quantities, costs and prices are
        /// strings, and only LiquidationPL is numeric.
        /// </summary>
        private void initializedRealPartTable()
        {
            _RealPart = new DataTable("RealPart");
            _RealPart.Columns.Add("investorAcno", typeof(string));  //string	 InvestorAcno                         
            _RealPart.Columns.Add("ProductId", typeof(string)); //string	 ProductId                             
            _RealPart.Columns.Add("productKind", typeof(string));//string   asKind
            _RealPart.Columns.Add("BS", typeof(string));  //string	 BS                                    
            _RealPart.Columns.Add("OTQtyB", typeof(string));  //string	 OTQtyB                                
            _RealPart.Columns.Add("OTQtyS", typeof(string));  //string	 OTQtyS                                
            _RealPart.Columns.Add("NowOrderQtyB", typeof(string));  //string	 NowOrderQtyB                          
            _RealPart.Columns.Add("NowOrderQtyS", typeof(string));  //string	 NowOrderQtyS                          
            _RealPart.Columns.Add("NowMatchQtyB", typeof(string));  //string	 NowMatchQtyB                   
            _RealPart.Columns.Add("NowMatchQtyS", typeof(string));  //string	 NowMatchQtyS                     
            _RealPart.Columns.Add("TodayEnd", typeof(string));  //string	 TodayEnd     
                                              
            _RealPart.Columns.Add("LiquidationPL", typeof(decimal));
            // New rows start with LiquidationPL at 0 rather than DBNull, so sums over the column
            // work on rows that were never updated.
            _RealPart.Columns["LiquidationPL"].DefaultValue = 0;
            _RealPart.Columns.Add("NowOTQtyB", typeof(string));
            _RealPart.Columns.Add("NowOTQtyS", typeof(string));
            _RealPart.Columns.Add("RealPrice", typeof(string));  //string	 RealPrice                             
            _RealPart.Columns.Add("AvgCostB", typeof(string));  //string	 AvgCostB                              
            _RealPart.Columns.Add("AvgCostS", typeof(string));  //string	 AvgCostS                              
            _RealPart.Columns.Add("PriceDiffB", typeof(string));  //string	 PriceDiffB                            
            _RealPart.Columns.Add("PriceDiffS", typeof(string));  //string	 PriceDiffS                            
            _RealPart.Columns.Add("PricePL", typeof(string));  //string	 PricePL                               
            _RealPart.Columns.Add("Currency", typeof(string));  //string	 Currency                              
            _RealPart.Columns.Add("multipleKind", typeof(string));//組合類型
            _RealPart.Columns.Add("multipleName", typeof(string));//組合類型
            
            _RealPart.Columns["multipleName"].Expression = MutipleItemTypeNameExpression;

            DataColumn[] PrimaryKeyColumns = new DataColumn[2];
            PrimaryKeyColumns[0] = _RealPart.Columns["investorAcno"];
            PrimaryKeyColumns[1] = _RealPart.Columns["ProductId"];
            _RealPart.PrimaryKey = PrimaryKeyColumns;
        }

        private void initializedPositionTable()
        {
            // The key dictionary is reset together with the table, so the two start out
            // consistent.
            _PositionKeyData = new Dictionary<String, DataRow>();
            _PositionData = new DataTable("PositionData");
            _PositionData.Columns.Add("investorAcno", typeof(string));
            _PositionData.Columns.Add("SUBACT", typeof(string));
            _PositionData.Columns.Add("ProductId", typeof(string));
            _PositionData.Columns.Add("BS", typeof(string));
            _PositionData.Columns.Add("initBS", typeof(string));
            _PositionData.Columns.Add("initPositionQty", typeof(string));
            _PositionData.Columns.Add("PositionQty", typeof(string));
            _PositionData.Columns.Add("PositionPrice", typeof(string));
            _PositionData.Columns.Add("MarketPrice", typeof(string));
            _PositionData.Columns.Add("BPrice", typeof(string));
            _PositionData.Columns.Add("SPrice", typeof(string));
            _PositionData.Columns.Add("SEQ", typeof(string));
            _PositionData.Columns.Add("productKind", typeof(string));


            // A position is identified by account, sub-account, product and side. A repeat of all
            // four throws on Add.
            DataColumn[] PrimaryKeyColumns = new DataColumn[4];
            PrimaryKeyColumns[0] = _PositionData.Columns["investorAcno"];
            PrimaryKeyColumns[1] = _PositionData.Columns["SUBACT"];
            PrimaryKeyColumns[2] = _PositionData.Columns["ProductId"];
            PrimaryKeyColumns[3] = _PositionData.Columns["BS"];
            _PositionData.PrimaryKey = PrimaryKeyColumns;
        }


        private void InitializeOrderData()
        {
            DataSet dsResult;
            DataRow dr;
            Int32 i;

            try
            {
                // Both stores are emptied first, so a reload replaces earlier replies instead of
                // appending to them.
                _ReplyIntegration.Clear();
                _OrderReply.Clear();

                foreach (DataRow drow in _OrderSettingData.Rows)
                {

                    // _Speedy selects which service call is used; both take the trimmed CustomerID
                    // and CustomerDesc of the settings row and return a compressed payload for
                    // SerialUnZip.
                    if(_Speedy )
                        dsResult = SerialUnZip(_WSDataSet.WS_GetSerialZipOrderReplyDataSpeedy(drow["CustomerID"].ToString().Trim(), drow["CustomerDesc"].ToString().Trim()));
                    else
                        dsResult = SerialUnZip(_WSDataSet.WS_GetSerialZipOrderReplyData(drow["CustomerID"].ToString().Trim(), drow["CustomerDesc"].ToString().Trim()));


                    if (dsResult.Tables[0].Rows.Count > 0)
                    {

                        // The lock is taken on the _OrderReply table object; other threads must
                        // lock the same table for this to exclude them.
                        lock (_OrderReply)
                        {
                            foreach (DataRow tdr in dsResult.Tables[0].Rows)
                            {
                                dr = _OrderReply.NewRow();

                                // Columns are copied by name. A CompanyID value is written into
                                // FCMNO with _FutureId in front: a CompanyID of "X" becomes
                                // _FutureId followed by "X". SUBACT is copied as text. A server
                                // column with no matching _OrderReply column throws
                                // ArgumentException, and the outer catch then stops loading all
                                // remaining rows and customers.
                                for (i = 0; i < tdr.ItemArray.Length; i++)
                                {
                                    if (tdr.Table.Columns[i].ColumnName == "CompanyID")
                                    {
                                        dr["FCMNO"] = _FutureId + tdr[tdr.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else if (tdr.Table.Columns[i].ColumnName == "SUBACT")
                                    {
                                        dr["SUBACT"] = tdr[tdr.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else
                                    {
                                        dr[tdr.Table.Columns[i].ColumnName] = tdr[tdr.Table.Columns[i].ColumnName];
                                    }

                                }

                                // The copied row is added to the table before ReplyDataAddRow
                                // receives it. _ReplyIntegration.AddRow is given the untouched
                                // server row tdr together with _FutureId, not the copied row.
                                _OrderReply.Rows.Add(dr);
                                ReplyDataAddRow(dr);
                                _ReplyIntegration.AddRow(_FutureId, tdr);
                            }


                        }
                    }
                }

            }
            catch (Exception ex)
            {
                errorMessage("InitializeOrderData():" + ex.Message);
            }
        }

        /// <summary>
        /// Loads fill history into _MatchReply per customer in the settings table. It uses the same
        /// name-based copy, FCMNO prefixing and abort-on-exception behavior as InitializeOrderData.
        /// </summary>
        private void InitializeMatchData()
        {
            DataSet dsResult;
            DataRow dr;
            Int32 i;

            try
            {
                _MatchReply.Clear();

                foreach (DataRow drow in _OrderSettingData.Rows)
                {
                    dsResult = SerialUnZip(_WSDataSet.WS_GetSerialZipMatchReplyData(drow["CustomerID"].ToString().Trim(), drow["CustomerDesc"].ToString().Trim()));
                    // The sort affects only the DefaultView. The loop below walks Rows, so rows
                    // are copied in the order the service returned them.
                    dsResult.Tables[0].DefaultView.Sort = "matchTime desc";


                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        lock (_MatchReply)
                        {
                            foreach (DataRow tdr in dsResult.Tables[0].Rows)
                            {
                                dr = _MatchReply.NewRow();

                                for (i = 0; i < tdr.ItemArray.Length; i++)
                                {
                                    if (tdr.Table.Columns[i].ColumnName == "CompanyID")
                                    {
                                        dr["FCMNO"] = _FutureId + tdr[tdr.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else if (tdr.Table.Columns[i].ColumnName == "SUBACT")
                                    {
                                        dr["SUBACT"] = tdr[tdr.Table.Columns[i].ColumnName].ToString();
                                    }
                                    else
                                        dr[tdr.Table.Columns[i].ColumnName] = tdr[tdr.Table.Columns[i].ColumnName];

                                }
                                // A repeat of orderNo, netWorkId and webcode throws on Add. The
                                // catch then stops loading this and all later customers, and rows
                                // already added stay in the table.
                                _MatchReply.Rows.Add(dr);
                                MatchReplyDataAddRow(dr);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                errorMessage("InitializeMatchData():" + ex.Message);
            }
        }
    }

}
