/*
 * Drives a trading demo window built on one shared NorneTra API object. The constructor subscribes
 * the form's handlers to the API's events. The buttons call API methods with values read from the
 * text boxes and combo boxes, and the event handlers turn replies, product data and quotes into
 * text lines. Because events may arrive off the UI thread, handlers write through small helpers
 * that re-post themselves onto the UI thread. listBox1 is the running log, while listBox2 holds
 * order numbers that order replies add and remove and that the cancel and change buttons read;
 * logging in must come first, since it loads the product lists nearly every button depends on.
 */
namespace SolnobexApiDemo
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using NorneTra;

    public partial class Form1 : Form
    {
        //API物件
        static NorneTraAPI objAPI;
        
        //是否顯示五檔成交的flag
        bool reveal_match=false;
        /// <summary>
        /// Set by the two check boxes. While false, matching quote or trade events are dropped
        /// without touching the log or the counters below.
        /// </summary>
        bool reveal_buysell = false;
        /// <summary>
        /// Count quote and trade events shown since listBox1 was last cleared. A quote event adds
        /// two lines but only one count. When their sum exceeds 25, the next market event clears
        /// the log and resets both counts. Example: 20 quote events (40 lines) plus 6 trades give
        /// 26, so the next event of any kind starts a fresh log.
        /// </summary>
        int match_items = 0;
        int buysell_items = 0;
        
        /// <summary>
        /// 清除ListBox訊息
        /// </summary>
        private void ClearUI(ListBox ctl)
        {
            // Every helper below follows this pattern. Off the UI thread, it wraps itself in its
            // delegate and calls Invoke, which runs it on the UI thread and blocks the caller
            // until it finishes. On the UI thread, it touches the control directly.
            if (this.InvokeRequired)
            {
                ClearUICallBack d = new ClearUICallBack(ClearUI);
                this.Invoke(d, new object[] { ctl });
            }
            else
            {
                ctl.Items.Clear();
            }
        }

        
        /// <summary>
        /// 更新ListBox訊息
        /// </summary>
        private void UpdateUI(String value, ListBox ctl)
        {
            if (this.InvokeRequired)
            {
                UpdateUICallBack d = new UpdateUICallBack(UpdateUI);
                // Invoke waits for the UI thread, so lines from one event thread appear in the
                // order their events arrived.
                this.Invoke(d, new object[] { value, ctl });
            }
            else
            {
                ctl.Items.Add(value);
            }
        }

        /// <summary>
        /// 更新ComboBox商品
        /// </summary>
        private void UpdateProduct(String value, ComboBox ctl)
        {
            if (this.InvokeRequired)
            {
                UpdateProductCallBack d = new UpdateProductCallBack(UpdateProduct);
                this.Invoke(d, new object[] { value, ctl });
            }
            else
            {
                ctl.Items.Add(value);
            }
        }

        /// <summary>
        /// 固定看到最後一筆資料
        /// </summary>
        private void ButtomUI(ListBox ctl)
        {
            if (this.InvokeRequired)
            {
                ButtomUICallBack d = new ButtomUICallBack(ButtomUI);
                this.Invoke(d, new object[] { ctl });
            }
            else
            {
                // Puts the last item at the top of the visible area, which keeps the newest log
                // line in view.
                ctl.TopIndex = ctl.Items.Count - 1;
            }
        }

        /// <summary>
        /// 更新文字訊息
        /// </summary>
        private void UpdateLabel(String value, Label ctl)
        {
            if (this.InvokeRequired)
            {
                UpdateLabelCallBack d = new UpdateLabelCallBack(UpdateLabel);
                this.Invoke(d, new object[] { value, ctl });
            }
            else
            {
                ctl.Text = value;
            }
        }

        /// <summary>
        /// 更新文字訊息
        /// </summary>
        private void UpdatePrice(String value, TextBox ctl)
        {
            if (this.InvokeRequired)
            {
                UpdatePriceCallBack d = new UpdatePriceCallBack(UpdatePrice);
                this.Invoke(d, new object[] { value, ctl });
            }
            else
            {
                ctl.Text = value;
            }
        }

        /// <summary>
        /// 移除ListBox項目
        /// </summary>
        private void RemoveOrder(String value, ListBox ctl)
        {
            if (this.InvokeRequired)
            {
                RemoveOrderBack d = new RemoveOrderBack(RemoveOrder);
                this.Invoke(d, new object[] { value, ctl });
            }
            else
            {
                // Removes by value, so the string must equal the order number that was added. A
                // number that is not in the list leaves it unchanged.
                ctl.Items.Remove(value);
            }
        }

        /// <summary>
        /// The API object is created only once per process because the field is static. This
        /// instance's handlers are still attached on every construction, so a second Form1 would
        /// also receive every event.
        /// </summary>
        public Form1()
        {
            this.InitializeComponent();

            //初始化物件
            if (objAPI == null)
            {
                objAPI = new NorneTraAPI();
            }

            //attach外部事件
            objAPI.Error += new NorneTraAPI.errorEventHandler(this.objAPI_Error);
            objAPI.loginStatus += new NorneTraAPI.loginStatusEventHandler(this.objAPI_loginStatus);
            objAPI.FutureData += new NorneTraAPI.futureDataEventHandler(this.objAPI_FutureData);
            objAPI.OptionData += new NorneTraAPI.optionDataEventHandler(this.objAPI_OptionData);
            
            objAPI.MarketInfoData += new NorneTraAPI.MarketInfoDataEventHandler(this.objAPI_MarketInfoData);
            objAPI.MarketInfoDataMatch += new NorneTraAPI.MarketInfoDataMatchEventHandler(this.objAPI_MarketInfoDataMatch);

            // Both reply handlers are declared twice with different parameter counts. The compiler
            // binds whichever overload matches each delegate's signature.
            objAPI.orderReplyData += new NorneTraAPI.orderReplyDataEventHandler(this.objAPI_orderReplyData);
            objAPI.matchReplyData += new NorneTraAPI.matchReplyDataEventHandler(this.objAPI_matchReplyData);
            

            // History queries reuse the live reply delegate types, so their handlers have the same
            // shapes as the live ones.
            objAPI.QueryHOrderReply += new NorneTraAPI.orderReplyDataEventHandler(this.objAPI_QueryHOrderReply);
            objAPI.QueryHMatchReply += new NorneTraAPI.matchReplyDataEventHandler(this.objAPI_QueryHMatchReply);

            objAPI.BMarketInfoData += new NorneTraAPI.BMarketInfoDataEventHandler(this.objAPI_QueryBMarketInfoData);
            objAPI.BMarketInfoDataMatch += new NorneTraAPI.BMarketInfoDataMatchEventHandler(this.objAPI_QueryBMarketInfoDataMatch);
        }

        /// <summary>
        /// 查詢回補回報事件
        /// </summary>
        private void objAPI_QueryHMatchReply(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind, string matchseq, string multipleName, string tradedate, string ORDERKIND)
        {

			// History lines go to the log only. Unlike the live order reply handler, nothing here
			// changes listBox2.
			UpdateUI("取得成交回報  使用者帳號:" + investorAcno + 
				", 委託單號:" + orderNo + 
				", 成交時間:" + matchTime + 
				", 買賣別:" + BS + 
				", 產品ID:" + productId + 
				",成交價:" + MatchPrice + 
				",成交量:" + MatchQty + 
				",網路ID:" + netWorkId + 
				",產品種類:" + productKind + 
				"成交流水號" + matchseq + 
				"多帳號名稱" + multipleName +
				"交易日期" + tradedate +
				"下單方式" + ORDERKIND
				, listBox1);
        }

        /// <summary>
        /// 查詢回補委託事件
        /// </summary>
        private void objAPI_QueryHOrderReply(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName, string tradedate, string ORDERKIND)
        {
			UpdateUI("取得委託回報  使用者帳號:" + investorAcno + 
				", 委託單號:" + orderNo + 
				", 委託時間:" + orderTime + 
				", 買賣別:" + BS + 
				", 產品ID:" + productId + 
				",成交量:" + matchQty + 
				",未成交量:" + NoMatchQty + 
				",刪除:" + DelQty + 
				",組合方式:" + orderStatus + 
				",委託狀態:" + Statuscode + 
				",網路ID:" + netWorkId + 
				",委託價格:" + orderPrice + 
				",委託量:" + orderQty + 
				",新平倉碼:" + OpenOffSetFlag + 
				",委託狀況:" + OrderCondition + 
				"dtrade" + dtrade + 
				"mdate" + mdate + 
				"multipleName" + multipleName +
				",交易日期:" + tradedate +
				",委託方式:" + ORDERKIND
				, listBox1);
        }

        /// <summary>
        /// 成交回報事件
        /// </summary>
        private void objAPI_matchReplyData(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind, string matchseq, string multipleName, string tradedate, string ORDERKIND)
        {
			// The last three fields are appended with no labels or separators between them.
			UpdateUI("取得成交回報明細  使用者帳號:" + investorAcno + 
				", 委託單號:" + orderNo + 
				", 成交時間:" + matchTime + 
				", 買賣別:" + BS + 
				"產品ID:" + productId + 
				",成交價:" + MatchPrice + 
				",成交量:" + MatchQty + 
				"網路id:" + netWorkId + 
				"商品種類:" + productKind + 
				multipleName +
				tradedate +
				ORDERKIND
				, listBox1);
        }

        /// <summary>
        /// 委託回報事件
        /// </summary>
        private void objAPI_orderReplyData(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName, string tradedate, string ORDERKIND)
        {
			UpdateUI("取得委託回報明細  使用者帳號:" + investorAcno + 
				", 委託單號:" + orderNo + 
				", 委託時間:" + orderTime + 
				", 買賣別:" + BS + 
				", 產品ID:" + productId + 
				",成交量:" + matchQty + 
				",未成交量:" + NoMatchQty + 
				",刪除:" + DelQty + 
				",組合方式:" + orderStatus + 
				",委託狀態:" + Statuscode + 
				",網路ID:" + netWorkId + 
				",委託價格:" + orderPrice + 
				",委託量:" + orderQty + 
				",新平倉碼:" + OpenOffSetFlag + 
				",委託狀況:" + OrderCondition + 
				"dtrade" + dtrade + 
				"mdate" + mdate + 
				"multipleName" + multipleName +
				",交易日期:" + tradedate +
				",委託方式:" + ORDERKIND
				, listBox1);
            // Status 0000 adds the order number to listBox2, which makes it a target for cancel
            // and change. Status 0002 takes it out again. Any other status code is only logged.
            if (Statuscode == "0000")
            {
                UpdateUI(orderNo, listBox2);
            }
            if (Statuscode == "0002")
            {
                RemoveOrder(orderNo, listBox2);
            }
        }

        /// <summary>
        /// Form Load事件
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Setting cbxLimit's index raises cbxLimit_SelectedIndexChanged. With "L" first, that
            // blanks txtPrice, and it also guarantees a selection before the handler reads
            // SelectedItem.
            cbxBuySell.SelectedIndex = 0;
            cbxCondition.SelectedIndex = 0;
            cbxLimit.SelectedIndex = 0;
        }

        /// <summary>
        /// 登入按鈕
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
			// The flag is read after login returns, so the product file is requested only after a
			// successful login. The product events that follow fill both product combo boxes.
			objAPI.login(txtUserId.Text, txtPassword.Text, "vipdb1.broker.example");

			if (objAPI.loginStatusFlag)
			{
				objAPI.excuteINIDATA();
			}
        }

        /// <summary>
        /// 錯誤事件
        /// </summary>
        private void objAPI_Error(String msg)
        {
        }

        /// <summary>
        /// 登入成功失敗事件
        /// </summary>
        private void objAPI_loginStatus(String msg)
        {
            this.ButtomUI(listBox1);
			MessageBox.Show(msg);

			// Select the first product whenever the list has an entry.
			if( cbxProduct1.Items.Count > 0 )
				cbxProduct1.SelectedIndex = 0 ;
        }

	//期貨事件：通知終端程式已收到商品檔內容。
        private void objAPI_FutureData(String _Class, String COMMODITYID, String desc,String month, String MaxPrice, String MinPrice)
        {
            UpdateUI("取得期貨商品檔  期貨代號:" + _Class + ", 商品名稱:" + COMMODITYID + ", desc" + desc + ", 月份" + month + ", 漲停價" + MaxPrice + ", 跌停價" + MinPrice, listBox1);
            // Each product event appends to both combo boxes with no duplicate check, so loading
            // the file twice lists every product twice.
            UpdateProduct(COMMODITYID, cbxProduct1);
            UpdateProduct(COMMODITYID, cbxproduct2);
        }

	//選擇權事件：通知終端程式已收到商品檔內容。
        private void objAPI_OptionData(String _Class, String COMMODITYID, String desc, String month, String cp, String strikePrice, String MaxPrice, String MinPrice)
        {
            UpdateUI("取得選擇權商品檔  選擇權代號:" + _Class + ", 商品名稱:" + COMMODITYID + ", desc" + desc + ", 月份" + month + ", Call/Put" + cp + ", 履約價" + strikePrice + ", 漲停價" + MaxPrice + ", 跌停價" + MinPrice, listBox1);
            UpdateProduct(COMMODITYID, cbxProduct1);
            UpdateProduct(COMMODITYID, cbxproduct2);
        }

        /// <summary>
        /// 普通商品五檔事件
        /// </summary>
        private void objAPI_MarketInfoData(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // This check runs on every event, shown or hidden, so the clear happens at the first
            // market event after the sum passes 25.
            if (buysell_items + match_items > 25)
            {
                ClearUI(listBox1);
                buysell_items = 0;
                match_items = 0;
            }
            if (reveal_buysell)
            {
                UpdateUI(COMMODITYID + ",買價量五檔" + BP1 + "," + BP2 + "," + BP3 + "," + BP4 + "," + BP5 + "," + BQ1 + "," + BQ2 + "," + BQ3 + "," + BQ4 + "," + BQ5, listBox1);
                UpdateUI(COMMODITYID + ",賣價量五檔" + SP1 + "," + SP2 + "," + SP3 + "," + SP4 + "," + SP5 + "," + SQ1 + "," + SQ2 + "," + SQ3 + "," + SQ4 + "," + SQ5, listBox1);
                buysell_items++;
            }
        }

        /// <summary>
        /// 普通商品成交事件
        /// </summary>
        private void objAPI_MarketInfoDataMatch(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            if (buysell_items + match_items > 25)
            {
                ClearUI(listBox1);
                buysell_items = 0;
                match_items = 0;
            }
            if (reveal_match)
            {
                UpdateUI("商品名稱" + COMMODITYID + ", 成交時間" + MatchTime + ",成交價格" + MatchPrice + ",成交買量" + MatchBuyCnt + ",成交賣量" + MatchSellCnt + ",成交量" + MatchQuantity + ",成交總量" + MatchTotalQty, listBox1);
                // Copies the last trade price into txtPrice, so the next order defaults to it.
                // This happens only while trades are being shown.
                UpdatePrice(MatchPrice, txtPrice);
                match_items++;
            }
        }

        /// <summary>
        /// 委託回報事件
        /// </summary>
        private void objAPI_orderReplyData(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName)
        {
            string UInfo;
            // Joins the raw fields with commas, without labels.
            UInfo = investorAcno + "," + orderNo + "," + orderTime + "," + BS + "," + productId + "," + matchQty + "," + NoMatchQty + "," + DelQty + "," + orderStatus + "," + Statuscode + "," + netWorkId + "," + orderPrice + "," + orderQty + "," + OpenOffSetFlag + "," + OrderCondition + "," + dtrade + "," + mdate + "," + multipleName;
            
            // Clears the whole list once it holds 31 or more items, then inserts the new line at
            // the top. After each call the log therefore holds between 1 and 31 entries, newest
            // first.
            if (listBox1.Items.Count > 30)
            {
                listBox1.Items.Clear();
            }
            listBox1.Items.Insert(0, UInfo);

        }

        /// <summary>
        /// 成交回保事件
        /// </summary>
        private void objAPI_matchReplyData(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind,string matchseq,string multipleName)
        {

            // Any trade reply, including a partial one, removes the order number from listBox2. A
            // partly filled order can then no longer be picked for cancel or change.
            UpdateUI("成交回報   使用者帳號:" + investorAcno + ", 委託單號:" + orderNo + ", 成交時間:" + matchTime + ", 買賣別:" + BS + "產品ID:" + productId + ",成交價:" + MatchPrice + ",成交量:" + MatchQty + ",網路id:" + netWorkId + ",商品種類:" + productKind + ",成交流水號:" + matchseq + ",multipleName" + multipleName, listBox1);
            //回報成交了将其从listBox2中移除。
            RemoveOrder(orderNo, listBox2);

        }

        /// <summary>
        /// 查詢回補委託事件
        /// </summary>
        private void objAPI_QueryHOrderReply(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName)
        { UpdateUI("委託回報   使用者帳號:" + investorAcno + ", 委託單號:" + orderNo + ", 委託時間:" + orderTime + ", 買賣別:" + BS + ", 產品ID:" + productId + ", 成交量:" + matchQty + ", 網路id:" + netWorkId + ", 委託價格:" + orderPrice + ", 委託量" + orderQty + ", 新平倉碼" + OpenOffSetFlag + ", 委託狀態" + OrderCondition + ", dtrade" + dtrade + ", multipleName:" + multipleName, listBox1);
        }

        /// <summary>
        /// 查詢回補成交事件
        /// </summary>
        private void objAPI_QueryHMatchReply(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind,string matchseq,string multipleName)
        { UpdateUI("成交回報歷史資料   使用者帳號:" + investorAcno + ", 委託單號:" + orderNo + ", 成交時間:" + matchTime + ", 買賣別:" + BS + "產品ID:" + productId + ",成交價:" + MatchPrice + ",成交量:" + MatchQty + "網路id:" + netWorkId + "商品種類:" + productKind + "matchseq" + matchseq + "multipleName" + multipleName, listBox1);
        }

        private void btnRegItem_Click(object sender, EventArgs e)
        {
            // Requires a product to be selected in cbxProduct1.
            objAPI.regItem(this.cbxProduct1.SelectedItem.ToString());
            ButtomUI(listBox1);
        }

        private void btnUnRegItem_Click(object sender, EventArgs e)
        {
            objAPI.unRegItem(cbxProduct1.SelectedItem.ToString());
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 回補委託
        /// </summary>
        private void btnQueryOrderReply_Click(object sender, EventArgs e)
        {
            // Queries for the account typed in txtUserId and passes empty strings for the other
            // two arguments.
            objAPI.DoOrderReplyData(txtUserId.Text, "", "");
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 回補成交
        /// </summary>
        private void btnQueryMatchReply_Click(object sender, EventArgs e)
        {
            objAPI.DoMatchReplyData(txtUserId.Text, "", "");
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 取得使用者帳號
        /// </summary>
        private void btnGetUser_Click(object sender, EventArgs e)
        {
            // Each account is followed by a comma. Example: entries A and B give "使用者帳號:A,B," with
            // a trailing comma.
            string[] iString = objAPI.UserOrderSet;
            string userinfo = "使用者帳號:";
            foreach (var item in iString)
            {
                userinfo += item;
                userinfo += ",";
            }
            UpdateUI(userinfo, listBox1);
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 回補部位
        /// </summary>
        private void btnGetPosition_Click(object sender, EventArgs e)
        {
            int psize;
            // With no product in the list there is nothing to query.
            if (cbxProduct1.Items.Count == 0)
            {
                UpdateUI("要選商品", listBox1);
                ButtomUI(listBox1);
                return;
            }
            // Uses the selected product, or the first one when nothing is selected. The message
            // line applies the same fallback through ??, so it names the product actually queried.
            if (cbxProduct1.SelectedItem != null)
            {
                psize = objAPI.getPosition(txtUserId.Text, cbxProduct1.SelectedItem.ToString());
            }
            else
            {
                psize = objAPI.getPosition(txtUserId.Text, cbxProduct1.Items[0].ToString());
            }
            UpdateUI("商品:" + (cbxProduct1.SelectedItem ?? cbxProduct1.Items[0]) + ",部位數:" + psize, listBox1);
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 送委託單
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked. The texts go to the API unparsed, and a product, side and
            // condition must already be selected.
            if (txtQty.Text == "" || txtPrice.Text == "")
            {
                UpdateUI("輸入口數與價格", listBox1);
                return;
            }
            objAPI.ordersend(txtUserId.Text, cbxProduct1.SelectedItem.ToString(), cbxBuySell.SelectedItem.ToString(), txtPrice.Text, txtQty.Text, cbxCondition.SelectedItem.ToString(), "");

            ButtomUI(listBox1);
        }

        /// <summary>
        /// 取消委託單
        /// </summary>
        private void cancelSendOrder_Click(object sender, EventArgs e)
        {
            // Targets the selected order number, or the first one in listBox2 when none is
            // selected. The number leaves listBox2 at once, before any reply; a later 0002 reply
            // for it then finds nothing to remove.
            if (listBox2.Items.Count > 0)
            {
                string removeno;
                if (listBox2.SelectedItem != null)
                {
                    removeno = listBox2.SelectedItem.ToString();
                    // Product, side and price come from the form's current state, not from
                    // anything stored with the order number.
                    objAPI.cancelSend(txtUserId.Text, cbxProduct1.SelectedItem.ToString(), removeno, cbxBuySell.SelectedItem.ToString(), txtPrice.Text);
                    UpdateUI("刪除委託單" + removeno, listBox1);
                    RemoveOrder(removeno, listBox2);
                    ButtomUI(listBox1);
                }
                else
                {
                    removeno = listBox2.Items[0].ToString();
                    objAPI.cancelSend(txtUserId.Text, cbxProduct1.SelectedItem.ToString(), removeno, cbxBuySell.SelectedItem.ToString(), txtPrice.Text);
                    UpdateUI("刪除委託單" + removeno, listBox1);
                    RemoveOrder(removeno, listBox2);
                    ButtomUI(listBox1);
                }
            }
            else
            {
                UpdateUI("沒有委託單號", listBox1);
                ButtomUI(listBox1);
            }
        }

        /// <summary>
        /// 取得商品基數
        /// </summary>
        private void btnCntsize_Click(object sender, EventArgs e)
        {
            objAPI.getCntsize(cbxProduct1.SelectedItem.ToString());
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 測試憑證
        /// </summary>
        private void testEkey_Click(object sender, EventArgs e)
        {
            objAPI.testEkeySign();
        }

        /// <summary>
        /// 取得註冊項目
        /// </summary>
        private void queryregitem_Click(object sender, EventArgs e)
        {
            // Product ids are joined with no separator. A null list logs an empty line.
            string[] regItem = objAPI.QueryRegItemList();
            string item = "";
            if (regItem != null)
            {
                foreach (var productId in regItem)
                {
                    item += productId;
                }
            }
            UpdateUI(item, listBox1);
            ButtomUI(listBox1);
        }

        /// <summary>
        /// 更改單價格
        /// </summary>
        private void btnchange_Click(object sender, EventArgs e)
        {
            // Uses the same selection rule as cancel. Here, though, the order number stays in
            // listBox2 after the change is sent.
            if (listBox2.Items.Count > 0)
            {
                string changeno;
                if (listBox2.SelectedItem != null)
                {
                    changeno = listBox2.SelectedItem.ToString();
                    // The new price is txtPrice as typed; with "M" chosen it was set to 0 by
                    // cbxLimit_SelectedIndexChanged.
                    objAPI.ChangePrice(txtUserId.Text, changeno, txtPrice.Text, cbxCondition.SelectedItem.ToString(), cbxLimit.SelectedItem.ToString());
                    UpdateUI("更改委託單" + changeno, listBox1);
                    ButtomUI(listBox1);
                }
                else
                {
                    changeno = listBox2.Items[0].ToString();
                    objAPI.ChangePrice(txtUserId.Text, changeno, txtPrice.Text, cbxCondition.SelectedItem.ToString(), cbxLimit.SelectedItem.ToString());
                    UpdateUI("更改委託單" + changeno, listBox1);
                    ButtomUI(listBox1);
                }
            }
            else
            {
                UpdateUI("沒有更改單號", listBox1);
                ButtomUI(listBox1);
            }
        }

        private void writematchinfo(String commodity,string matchprice,string matchqty,string matchtime)
        {
            System.DateTime today = System.DateTime.Now;
            // Groups trades into six-minute windows by rounding the minute down to a multiple of
            // 6. Since 60 is divisible by 6, a window never crosses the hour. Example: at 10:17
            // the remainder is 5, so the window starts at 10:12 and the file name ends in 1012.
            int minutesIntoWindow = today.Minute % 6;
            System.DateTime windowStart = today.AddMinutes(-minutesIntoWindow);
            // Both branches write the same two lines per trade: "@" with the trade time, then
            // price,qty. The d:\record folder must already exist, because neither branch creates
            // it.
            if (!System.IO.File.Exists(@"d:\record\" + commodity + windowStart.ToString("yyyyMMddHHmm") + ".txt"))
            {

                FileStream fs = new FileStream(@"d:\record\" + commodity + windowStart.ToString("yyyyMMddHHmm") + ".txt", FileMode.OpenOrCreate);
                // Disposing the writer also closes the FileStream it wraps.
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine("@" + matchtime);
                    string ma = matchprice + "," + matchqty;
                    sw.WriteLine(ma);
                }

            }
            else
            {
                using (StreamWriter sw = File.AppendText(@"d:\record\" + commodity + windowStart.ToString("yyyyMMddHHmm") + ".txt"))
                {
                    sw.WriteLine("@" + matchtime);
                    string ma = matchprice + "," + matchqty;
                    sw.WriteLine(ma);
                }
            }
        }

        private void chbxmatch_CheckedChanged(object sender, EventArgs e)
        {
            // Only flips the flag. Lines already in the log stay where they are.
            reveal_match = chbxmatch.Checked;
        }

        private void chbxbuysell_CheckedChanged(object sender, EventArgs e)
        {
            reveal_buysell = chbxbuysell.Checked;
        }
        
        private void btnpricespread_Click(object sender, EventArgs e)
        {
            // Both products are read through Text, so a typed value works as well as a selected
            // one. If either box is empty, no order is sent.
            if (cbxProduct1.Text != "" && cbxproduct2.Text != "")
            {
                string st = cbxProduct1.Text;
                // Drops the last two characters of the first product and the first three of the
                // second. Example: ABC123X4 and ABC456X4 give ABC123 and 456X4, sent as
                // ABC123/456X4. The second text needs at least three characters and the first at
                // least two.
                st = st.Substring(0, st.Length - 2);
                string st2 = cbxproduct2.Text;
                st2 = st2.Substring(3, st2.Length - 3);
                string bss = "";
                // All four spread buttons turn R into F. The change is written back to the combo
                // box, so single orders sent afterwards also use F.
                if (cbxCondition.Text == "R")
                {
                    cbxCondition.Text = "F";
                }

                if (rdobuy.Checked == true)
                {
                    bss = "B";
                }
                else
                {
                    bss = "S";
                }
                // This runs after the condition change, so a click rejected here still leaves the
                // condition at F.
                if (txtQty.Text == "" || txtPrice.Text == "")
                {
                    UpdateUI("輸入口數與價格", listBox1);
                    ButtomUI(listBox1);
                    return;
                }
                // Unlike btnSendOrder, spread orders also pass the market or limit choice, and end
                // with a single space instead of an empty string.
                objAPI.SpreadOrderSend(txtUserId.Text, st + "/" + st2, bss, txtPrice.Text, cbxLimit.Text, txtQty.Text, cbxCondition.Text, " ");
                ButtomUI(listBox1);
            }
            else
            {
                UpdateUI("要選兩個商品", listBox1);
                ButtomUI(listBox1);
            }
        }

        private void btntimespread_Click(object sender, EventArgs e)
        {
            if (cbxProduct1.Text != "" && cbxproduct2.Text != "")
            {
                string st = cbxProduct1.Text;
                string st2 = cbxproduct2.Text;
                // Keeps only the last two characters of the second product. Example: ABC123X4 and
                // ABC123X5 give ABC123X4/X5.
                st2 = st2.Substring(st2.Length - 2, 2);
                string bss = "";
                if (cbxCondition.Text == "R")
                {
                    cbxCondition.Text = "F";
                }

                if (rdobuy.Checked == true)
                {
                    bss = "B";
                }
                else
                {
                    bss = "S";
                }
                if (txtQty.Text == "" || txtPrice.Text == "")
                {
                    UpdateUI("輸入口數與價格", listBox1);
                    ButtomUI(listBox1);
                    return;
                }
                objAPI.SpreadOrderSend(txtUserId.Text, st + "/" + st2, bss, txtPrice.Text, cbxLimit.Text, txtQty.Text, cbxCondition.Text, " ");
                ButtomUI(listBox1);
            }
            else
            {
                UpdateUI("要選兩個商品", listBox1);
                ButtomUI(listBox1);
            }
        }

        private void btnstradle_Click(object sender, EventArgs e)
        {
            if (cbxProduct1.Text != "" && cbxproduct2.Text != "")
            {
                string st = cbxProduct1.Text;
                string st2 = cbxproduct2.Text;
                st2 = st2.Substring(st2.Length - 2, 2);
                string bss = "";
                if (cbxCondition.Text == "R")
                {
                    cbxCondition.Text = "F";
                }
                if (rdobuy.Checked == true)
                {
                    bss = "B";
                }
                else
                {
                    bss = "S";
                }
                if (txtQty.Text == "" || txtPrice.Text == "")
                {
                    UpdateUI("輸入口數與價格", listBox1);
                    ButtomUI(listBox1);
                    return;
                }
                // Builds the symbol like the time spread but joins it with a colon. Example:
                // ABC123X4 and ABC123X5 give ABC123X4:X5.
                objAPI.SpreadOrderSend(txtUserId.Text, st + ":" + st2, bss, txtPrice.Text, cbxLimit.Text, txtQty.Text, cbxCondition.Text, " ");
                ButtomUI(listBox1);
            }
            else
            {
                UpdateUI("要選兩個商品", listBox1);
                ButtomUI(listBox1);
            }
        }

        private void btnConversion_Click(object sender, EventArgs e)
        {
            if (cbxProduct1.Text != "" && cbxproduct2.Text != "")
            {
                string st = cbxProduct1.Text;
                string st2 = cbxproduct2.Text;
                st2 = st2.Substring(st2.Length - 2, 2);
                string bss = "";
                if (cbxCondition.Text == "R")
                {
                    cbxCondition.Text = "F";
                }
                if (rdobuy.Checked == true)
                {
                    bss = "B";
                }
                else
                {
                    bss = "S";
                }
                if (txtQty.Text == "" || txtPrice.Text == "")
                {
                    UpdateUI("輸入口數與價格", listBox1);
                    ButtomUI(listBox1);
                    return;
                }
                // Builds the symbol the same way but joins it with a hyphen, giving ABC123X4-X5
                // for the example above.
                objAPI.SpreadOrderSend(txtUserId.Text, st + "-" + st2, bss, txtPrice.Text, cbxLimit.Text, txtQty.Text, cbxCondition.Text, " ");
                ButtomUI(listBox1);
            }
            else
            {
                UpdateUI("要選兩個商品", listBox1);
                ButtomUI(listBox1);
            }

        }

        /// <summary>
        /// 改單預掛報價五檔事件
        /// </summary>
        private void objAPI_QueryBMarketInfoData(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // Shares the flags and counters with the regular quote handlers, so both feeds count
            // toward the same limit of 25.
            if (buysell_items + match_items > 25)
            {
                ClearUI(listBox1);
                buysell_items = 0;
                match_items = 0;
            }
            if (reveal_buysell)
            {
                UpdateUI(COMMODITYID + ",買價量五檔" + BP1 + "," + BP2 + "," + BP3 + "," + BP4 + "," + BP5 + "," + BQ1 + "," + BQ2 + "," + BQ3 + "," + BQ4 + "," + BQ5, listBox1);
                UpdateUI(COMMODITYID + ",賣價量五檔" + SP1 + "," + SP2 + "," + SP3 + "," + SP4 + "," + SP5 + "," + SQ1 + "," + SQ2 + "," + SQ3 + "," + SQ4 + "," + SQ5, listBox1);
                buysell_items++;
            }
        }

        /// <summary>
        /// 改單預掛報價成交事件
        /// </summary>
        private void objAPI_QueryBMarketInfoDataMatch(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            if (buysell_items + match_items > 25)
            {
                ClearUI(listBox1);
                buysell_items = 0;
                match_items = 0;
            }
            if (reveal_match)
            {
                UpdateUI("商品名稱" + COMMODITYID + ", 成交時間" + MatchTime + ",成交價格" + MatchPrice + ",成交買量" + MatchBuyCnt + ",成交賣量" + MatchSellCnt + ",成交量" + MatchQuantity + ",成交總量" + MatchTotalQty, listBox1);
                // Like the regular trade handler, this overwrites txtPrice with each shown trade
                // price, even while the user is typing one.
                UpdatePrice(MatchPrice, txtPrice);
                match_items++;
            }
        }

        private void cbxLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "M" sets the price to 0. Any other choice blanks it, so a limit price must be typed
            // again after switching back. A selection must exist here; Form1_Load sets one before
            // the user can change it.
            if (cbxLimit.SelectedItem.ToString() == "M")
            {
                txtPrice.Text = "0";
            }
            else
            {
                txtPrice.Text = "";
            }
        }
    }
}
