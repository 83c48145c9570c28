/*
 * Holds the session state of a COM-visible trading API object. login fetches the user's record
 * from a web service, checks the password, picks server addresses and flags from that record, then
 * calls start() and reports the result through showLoginMessage. After login, the public methods
 * register or drop market items with _MarketParser, read positions from _PositionData, and build
 * single and combination orders that go out through sendOrder. Each of these first passes
 * checkloginStatusFlag, and orders and position reads also pass the per-second check in
 * _watchCount. _FutureId, _Company and _signid are filled at login and feed both order paths, so
 * login must succeed before any order call does anything; logout clears the fields and calls
 * stop().
 */
using System;
using System.Data;
using System.Timers;
using com.solnobex.net;
using com.solnobex.tool;
using com.solnobex.BI;
using ObdeFen.SOLNOBEXTrans;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace ObdeFen
{
    #region ObdeFenAPI
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces(typeof(IDDSCDdeClientEvents))]
    public partial class ObdeFenAPI
    {

        /// <summary>
        /// Set true only after the password matches and APIflag is Y. While it is true, login
        /// returns at once, and logout acts only while it is true.
        /// </summary>
        private bool _loginStatusFlag = false;
        private bool _findINIdata = false; //判斷是否查詢個人設定
        /// <summary>
        /// Decided in login from the web service host string. It selects which address column set
        /// is read and whether certificate expiry is checked.
        /// </summary>
        private bool _InternetMode = false; //網路版
        //登出時委託書代號歸0
        private string _SEQ = "";
        private string _webLinkServer = "";
        private string _message = "";

        private string _UserId = "";
        private string _Password = "";
        private string _OrderFlag = "";
        private string _Company = "";
        private string _FutureId = "";
        private string _SourceCode = "P";
        private string _WebCode = "";
        private string _RegisterPort = "";
        private string _MarketInfoServerIp = "";
        private string _MarketInfoServerPort = "";
        private string _TradeServerIp = "";
        private string _TradeServerPort = "";
        private string _ReplyServerIp = "";
        private string _ReplyServerPort = "";
        private string _AccountReguestServerIp = "";
        private string _AccountReguestServerPort = "";
        private string _AccountReplyServerIp = "";
        private string _AccountReplyServerPort = "";
        /// <summary>
        /// Set to 0 for intranet hosts and 1 for others, in step with _InternetMode.
        /// </summary>
        private string _testmode = "";
        private string _checkmode = "";
        /// <summary>
        /// Upper-cased and trimmed at login; GetID returns it when an account has no own ID.
        /// </summary>
        private string _signid = "";
        /// <summary>
        /// login resets this to 2 before the certificate expiry check of internet users.
        /// </summary>
        private string _CAType = "2";
        private bool _Speedy = false;

        //加密憑證證書位置(帶有路徑)
        private String _CertFileName = "";

        //密碼(PIN值)
        //加密 CGC Pure Sign 式需要1-6個字, Software CA Pure Sign 式需要 4-16 個字
        private String _CertPassword = "";
        /// <summary>
        /// Any value other than 1 makes login read the alternate address columns; see login for how
        /// this combines with _InternetMode.
        /// </summary>
        private int _ConnectionGroupNumber = 1; //1:正常 2:備援

        /// <summary>
        /// Each instance stores itself in the static API field and replaces the static _LM, so the
        /// latest constructed object owns the shared log manager. One fresh GUID tags all nine log
        /// writers of this instance, so files of separate instances do not collide.
        /// </summary>
        public ObdeFenAPI()
        {
            API = this;
            string pid = Guid.NewGuid().ToString();
            string LogPath = "c:\\SOLNOBEXSystem\\Brightwell\\API";
            _LM = new LogManager();
            _LM.AddFileWriter("error", new FileWriter(LogPath, "error", pid));
            _LM.AddFileWriter("order", new FileWriter(LogPath, "order", pid));
            _LM.AddFileWriter("reply", new FileWriter(LogPath, "reply", pid));
            _LM.AddFileWriter("TradeStringHandleOrder", new FileWriter(LogPath, "TradeStringHandleOrderLog", pid));
            _LM.AddFileWriter("TradeAPClientLog", new FileWriter(LogPath, "TradeAPClientLog", pid));
            _LM.AddFileWriter("TradeAPClientReplyLog", new FileWriter(LogPath, "TradeAPClientReplyLog", pid));
            _LM.AddFileWriter("MarketAPClientLog", new FileWriter(LogPath, "MarketAPClientLog", pid));
            _LM.AddFileWriter("AccountAPClientLog", new FileWriter(LogPath, "AccountAPClientLog", pid));
            _LM.AddFileWriter("AccountAPClientReplyLog", new FileWriter(LogPath, "AccountAPClientReplyLog", pid));
        }

        /// <summary>
        /// Writes the connection settings loaded by login to the order log. login calls it after
        /// reading the addresses and before the APIflag check, so the settings are logged even for
        /// accounts that are then refused.
        /// </summary>
        private void listRecord()
        {
            try
            {
                _LM.WriteLog("order", "WebCode:" + _WebCode);
                _LM.WriteLog("order", "RegisterPort:" + _RegisterPort);
                _LM.WriteLog("order", "MarketInfoServerIp:" + _MarketInfoServerIp);
                _LM.WriteLog("order", "MarketInfoServerPort:" + _MarketInfoServerPort);
                _LM.WriteLog("order", "TradeServerIp:" + _TradeServerIp);
                _LM.WriteLog("order", "TradeServerPort:" + _TradeServerPort);
                _LM.WriteLog("order", "ReplyServerIp:" + _ReplyServerIp);
                _LM.WriteLog("order", "ReplyServerPort:" + _ReplyServerPort);
                _LM.WriteLog("order", "AccountReguestIp:" + _AccountReguestServerIp);
                _LM.WriteLog("order", "AccountReguestServerPort:" + _AccountReguestServerPort);
                _LM.WriteLog("order", "AccountReplyServerIp:" + _AccountReplyServerIp);
                _LM.WriteLog("order", "AccountReplyServerPort:" + _AccountReplyServerPort);
                _LM.WriteLog("order", "InternetMode:" + _InternetMode.ToString());
            }
            catch (Exception ex)
            {
                errorMessage("listRecord():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Flow: fetch the user XML, validate the user and password, load addresses and flags,
        /// refuse when APIflag is not Y, then mark the session active, call start() and, for
        /// internet users, check certificates. Refusals before the APIflag check return with
        /// _loginStatusFlag still false.
        /// </summary>
        public void login(string userid, string password,string webService)
        {
            try
            {
                // A call while already logged in returns without contacting the service or
                // changing any field.
                if (loginStatusFlag)
                {
                    return;
                }

                // Credentials are stored before they are verified, so a refused login still leaves
                // them in these fields.
                _UserId = userid;
                _Password = password;

                // A new web service proxy is built on every login. Its URL is formed from the
                // caller's host string, so webService must be a bare host or host:port with no
                // scheme.
                _WSDataSet = new TradeLogic();
                _WSDataSet.Url = "http://" + webService + "/WS_CFCVIPTrade/TradeLogic.asmx";
                _WSDataSet.Discover();

                // A host string containing either private-range prefix counts as intranet; any
                // other text, including a host name, counts as internet.
                if (webService.Contains("192.168") || webService.Contains("172.16"))
                {
                    _checkmode = "0";
                    _InternetMode = false;
                }
                else
                {
                    _checkmode = "1";
                    _InternetMode = true;
                }

                DataSet dsresult = new DataSet();

                // A null reply is treated as an outdated client, and the user is told to update.
                string[] WS_Return = _WSDataSet.WS_getUserInfo(userid.Trim());
                if (WS_Return == null)
                {
                    showLoginMessage(false, "請更新至最新版本!");
                    return;
                }
                System.IO.StringReader strMargintr1;
                System.IO.StringReader strMargintr2;
                // Element 0 is read as the data XML and element 1 as its schema. A reply with
                // fewer than two elements throws here, and the outer catch reports it.
                strMargintr1 = new System.IO.StringReader(WS_Return[0]);
                strMargintr2 = new System.IO.StringReader(WS_Return[1]);

                dsresult.ReadXml(strMargintr1);
                dsresult.ReadXmlSchema(strMargintr2);
                // Requires a table named userInfo with at least one row; the fields below are then
                // read from the first row of the first table.
                if ((dsresult.Tables.Count > 0) && (dsresult.Tables["userInfo"].Rows.Count > 0))
                {
                    // Tested only after the service lookup, so an empty user id still goes to the
                    // service first.
                    if (userid == "")
                    {
                        showLoginMessage(false, "使用者密碼未設定!");
                        return;
                    }
                    if (password.Trim() == "")
                    {
                        showLoginMessage(false, "密碼不能為空!");
                        return;
                    }
                    else if (dsresult.Tables[0].Rows[0]["PASSWORD"].ToString().ToUpper() ==
                             password.Trim().ToUpper())
                    {
                        // Reached when the stored password equals the trimmed input, ignoring
                        // case. Order flag, company and future id loaded here feed GetCompany's
                        // fallback and the broker id of every order.
                        _OrderFlag = dsresult.Tables[0].Rows[0]["OrderFlag"].ToString();
                        _Company = dsresult.Tables[0].Rows[0]["Company"].ToString();
                        _FutureId = dsresult.Tables[0].Rows[0]["FutureId"].ToString();
                        // Intranet with group 1, or internet with any other group, reads the plain
                        // columns. Intranet with another group, or internet with group 1, reads
                        // the Bak columns. For example, an internet user left at the default group
                        // 1 gets the Bak addresses.
                        if (!_InternetMode)
                        {
                            if (_ConnectionGroupNumber == 1)
                            {
                                _WebCode = dsresult.Tables[0].Rows[0]["WebCode"].ToString();
                                _MarketInfoServerIp = dsresult.Tables[0].Rows[0]["MarketInfoServerIp"].ToString();
                                _MarketInfoServerPort = dsresult.Tables[0].Rows[0]["MarketInfoServerPort"].ToString();
                                _TradeServerIp = dsresult.Tables[0].Rows[0]["TradeServerIp"].ToString();
                                _TradeServerPort = dsresult.Tables[0].Rows[0]["TradeServerPort"].ToString();
                                _AccountReguestServerIp = dsresult.Tables[0].Rows[0]["AccountReguestServerIp"].ToString();
                                _AccountReguestServerPort = dsresult.Tables[0].Rows[0]["AccountReguestServerPort"].ToString();
                            }
                            else
                            {
                                _WebCode = dsresult.Tables[0].Rows[0]["WebCodeBak"].ToString();
                                _MarketInfoServerIp = dsresult.Tables[0].Rows[0]["MarketInfoServerIpBak"].ToString();
                                _MarketInfoServerPort = dsresult.Tables[0].Rows[0]["MarketInfoServerPortBak"].ToString();
                                _TradeServerIp = dsresult.Tables[0].Rows[0]["TradeServerIpBak"].ToString();
                                _TradeServerPort = dsresult.Tables[0].Rows[0]["TradeServerPortBak"].ToString();
                                _AccountReguestServerIp = dsresult.Tables[0].Rows[0]["AccountReguestServerIpBak"].ToString();
                                _AccountReguestServerPort = dsresult.Tables[0].Rows[0]["AccountReguestServerPortBak"].ToString();
                            }
                        }
                        else
                        {
                            if (_ConnectionGroupNumber == 1)
                            {
                                _WebCode = dsresult.Tables[0].Rows[0]["WebCodeBak"].ToString();
                                _MarketInfoServerIp = dsresult.Tables[0].Rows[0]["MarketInfoServerIpBak"].ToString();
                                _MarketInfoServerPort = dsresult.Tables[0].Rows[0]["MarketInfoServerPortBak"].ToString();
                                _TradeServerIp = dsresult.Tables[0].Rows[0]["TradeServerIpBak"].ToString();
                                _TradeServerPort = dsresult.Tables[0].Rows[0]["TradeServerPortBak"].ToString();
                                _AccountReguestServerIp = dsresult.Tables[0].Rows[0]["AccountReguestServerIpBak"].ToString();
                                _AccountReguestServerPort = dsresult.Tables[0].Rows[0]["AccountReguestServerPortBak"].ToString();
                            }
                            else
                            {
                                _WebCode = dsresult.Tables[0].Rows[0]["WebCode"].ToString();
                                _MarketInfoServerIp = dsresult.Tables[0].Rows[0]["MarketInfoServerIp"].ToString();
                                _MarketInfoServerPort = dsresult.Tables[0].Rows[0]["MarketInfoServerPort"].ToString();
                                _TradeServerIp = dsresult.Tables[0].Rows[0]["TradeServerIp"].ToString();
                                _TradeServerPort = dsresult.Tables[0].Rows[0]["TradeServerPort"].ToString();
                                _AccountReguestServerIp = dsresult.Tables[0].Rows[0]["AccountReguestServerIp"].ToString();
                                _AccountReguestServerPort = dsresult.Tables[0].Rows[0]["AccountReguestServerPort"].ToString();
                            }

                        }

                        _testmode = dsresult.Tables[0].Rows[0]["testmode"].ToString();
                        _signid = dsresult.Tables[0].Rows[0]["signid"].ToString().ToUpper().Trim();
                        // A null counts becomes 0. A non-numeric value throws FormatException,
                        // which the outer catch reports before the session is marked active.
                        _counts = dsresult.Tables[0].Rows[0]["counts"] == DBNull.Value
                                      ? 0
                                      : int.Parse(dsresult.Tables[0].Rows[0]["counts"].ToString());

                        // Only the exact string Y grants access. Any other value, including y or
                        // empty, refuses the login after the settings have been loaded and logged.
                        bool APIflag = dsresult.Tables[0].Rows[0]["APIflag"].ToString() == "Y";
                        listRecord(); //for Debug


                        if (!APIflag)
                        {
                            showLoginMessage(false, "此帳號無API登入權限!");
                            return;
                        }

                        // From here on the session counts as logged in. An exception in start() or
                        // in the certificate check is reported through errorMessage, and the flag
                        // stays set.
                        _loginStatusFlag = true;
                        start();
                        showLoginMessage(true, "登入成功!");
                        try
                        {
                            // A missing Speedy column throws inside this inner try and leaves
                            // _Speedy false; only the value 1 enables it.
                            _Speedy = (dsresult.Tables[0].Rows[0]["Speedy"].ToString() == "1");
                        }
                        catch
                        {
                            _Speedy = false;
                        }
                        // Expiry is checked once for each settings row with a non-empty ID, and
                        // only for internet users.
                        if (_InternetMode)
                        {
                            _CAType = "2";
                            String CrosoftExpired = "";
                            if (_CAType == "2") //憑證服務可使用
                            {
                                DataSet dsSetting = _WSDataSet.WS_GetUserSetting(_UserId.Trim());
                                foreach (DataRow drData in dsSetting.Tables[0].Rows)
                                {
                                    if (drData["ID"].ToString().Trim().Length > 0)
                                    {
                                        // DateTime.MinValue from the lookup marks a certificate
                                        // that could not be read, and it is reported as faulty.
                                        DateTime expiredDate = getECCertGetNotAfter(drData["ID"].ToString().Trim().ToUpper());
                                        if (expiredDate == DateTime.MinValue)
                                        {
                                            CrosoftExpired += drData["CustomerId"].ToString().Trim() + ":";
                                            CrosoftExpired += "您的憑證異常\n";
                                        }
                                        else
                                        {
                                            // TimeSpan.Days truncates toward zero. With 10.7 days
                                            // left it gives 10 and an upcoming-expiry note. With
                                            // 0.4 days left it gives 0, which is reported as
                                            // already expired, and any past date gives a negative
                                            // count and the same expired note.
                                            TimeSpan diff = expiredDate.Subtract(DateTime.Now);
                                            if (diff.Days <= 30 && diff.Days > 0)
                                            {
                                                CrosoftExpired += drData["CustomerId"].ToString().Trim() + ":";
                                                CrosoftExpired += "您的憑證將於" + expiredDate.ToString("yyyy/MM/dd") + "到期，請自行更新憑證。\n";
                                            }
                                            else if (diff.Days <= 0)
                                            {
                                                CrosoftExpired += drData["CustomerId"].ToString().Trim() + ":";
                                                CrosoftExpired += "您的憑證於" + expiredDate.ToString("yyyy/MM/dd") + "過期，請自行更新憑證。\n";
                                            }
                                        }
                                    }
                                }
                            }
                            // All notes are joined and sent through errorMessage in one call,
                            // after login success has already been reported.
                            if (CrosoftExpired.Trim().Length > 0)
                            {
                                errorMessage(CrosoftExpired);
                            }
                        }
                    }
                    else
                    {
                        showLoginMessage(false, "密碼錯誤,請重新輸入!");
                    }
                }
                else
                {
                    showLoginMessage(false, "查無此使用者,請重新輸入!");
                }
            }

            catch (Exception ex)
            {
                errorMessage("login():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing unless logged in. Clears the identity and address fields, calls stop(),
        /// then reports through showLoginMessage with a false status.
        /// </summary>
        public void logout()
        {
            try
            {
                if (_loginStatusFlag)
                {
                    _UserId = "";
                    _Password = "";
                    _OrderFlag = "";
                    _Company = "";
                    _FutureId = "";
                    _WebCode = "";
                    _RegisterPort = "";
                    _MarketInfoServerIp = "";
                    _MarketInfoServerPort = "";
                    _TradeServerIp = "";
                    _TradeServerPort = "";
                    _ReplyServerIp = "";
                    _ReplyServerPort = "";
                    _testmode = "";
                    _checkmode = "";
                    _signid = "";
                    stop();
                    showLoginMessage(false, "登出成功!");
                }
            }
            catch (Exception ex)
            {
                errorMessage("logout():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Read-only views of the addresses loaded at login; they return empty strings after
        /// logout.
        /// </summary>
        public string MarketInfoServerIp
        {
            get { return _MarketInfoServerIp; }
        }

        public string MarketInfoServerPort
        {
            get { return _MarketInfoServerPort; }
        }

        public string TradeServerIp
        {
            get { return _TradeServerIp; }
        }

        public string TradeServerPort
        {
            get { return _TradeServerPort; }
        }

        public string ReplyServerIp
        {
            get { return _ReplyServerIp; }
        }

        public string ReplyServerPort
        {
            get { return _ReplyServerPort; }
        }

        /// <summary>
        /// login's early return tests this property, so it mirrors _loginStatusFlag exactly.
        /// </summary>
        public bool loginStatusFlag
        {
            get { return _loginStatusFlag; }
        }

        /// <summary>
        /// DataColumn expression that labels a row by multipleKind and productId. A null kind
        /// counts as 0 and gives the single-leg label. / gives the futures-spread label when
        /// productkind is 4, otherwise one of two spread labels chosen by whether productId is
        /// longer than 14 characters. : picks one of two labels by the same length test, - gives
        /// the conversion label, and any other kind falls back to single. For example, kind : with
        /// a 16-character productId takes the first : label.
        /// </summary>
        public const string MutipleItemTypeNameExpression = "IIF(IsNull(multipleKind, '0')  ='0','單式', IIF( multipleKind ='/', IIF(productkind='4','期貨價差組合', IIF(len(productId)>14,'價格價差組合','時間價差組合')),IIF( multipleKind =':',  IIF(len(productId)>14,'勒式組合','跨式組合'),IIF( multipleKind ='-','轉換/逆轉換組合','單式'))))";

        /// <summary>
        /// Upper-cases and trims the item, then counts its length. Ten or more characters are sent
        /// as an option and anything shorter as a future, so a 5-character code takes the Future
        /// branch. Four subscription kinds are requested in turn.
        /// </summary>
        public void regItem(string item)
        {
            if (!checkloginStatusFlag())
            {
                return;
            }

            try
            {
                item = item.ToUpper();
                byte[] ret = null;
                item = item.Trim();
                if (item.Length >= 10)
                {
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Option, item);
                }
                else
                {
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.RegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Future, item);
                }

                // ret holds only the result of the last RegItem call, so whether the row is added
                // depends on that request alone.
                if (ret != null)
                {
                    DataRow dr = _dtRegItem.NewRow();
                    dr["ProductId"] = item;
                    _dtRegItem.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                errorMessage("regItem():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mirrors regItem with the same length rule. The _dtRegItem row is found with Rows.Find,
        /// which requires the table to have a primary key.
        /// </summary>
        public void unRegItem(string item)
        {
            if (!checkloginStatusFlag())
            {
                return;
            }

            try
            {
                item = item.ToUpper();
                byte[] ret = null;
                item = item.Trim();
                if (item.Length >= 10)
                {
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Option, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Option, item);
                }
                else
                {
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Future, item);
                    ret = _MarketParser.unRegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Future, item);
                }
                if (ret != null)
                {
                    // Delete removes a row still in Added state at once; otherwise it marks the
                    // row deleted until AcceptChanges.
                    DataRow dr = _dtRegItem.Rows.Find(item);
                    if (dr != null)
                    {
                        dr.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("regItem():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns 0 for an unknown item, because TryGetValue sets the out value to its default on
        /// a miss. The key is used as given, with no trimming or upper-casing.
        /// </summary>
        public int getCntsize(string item)
        {
            int ret = 0;
            _Cntsize.TryGetValue(item, out ret);
            return ret;
        }

        /// <summary>
        /// 執行查詢個人設定
        /// </summary>
        public void excuteINIDATA()
        {

            if (!checkloginStatusFlag())
            {
                return;
            }

            // Starts INIDATA on a new thread only while _findINIdata is false. The call returns at
            // once and does not wait for the query to finish.
            if (_findINIdata == false)
            {
                _threadINIData = new System.Threading.Thread(new System.Threading.ThreadStart(INIDATA));
                _threadINIData.Start();
            }
        }

        public void RefreshPosition()
        {
            // Runs PositionIDQuery with an empty argument and has no login check of its own.
            PositionIDQuery("");
        }

        public int getPosition(string ACTNO, string ProductId)
        {
            if (!checkloginStatusFlag())
                return 0;

            // Position reads go through the same per-second check as orders. When the check fails
            // they return 0, the same value as an empty position.
            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return 0;
            }
            ProductId = ProductId.ToUpper();
            ACTNO = ACTNO.ToUpper();
            // The table itself is the lock object, so code that changes _PositionData must lock it
            // too for this read to be consistent.
            lock (_PositionData)
            {
                // Single quotes are doubled because DataTable.Select parses a filter expression;
                // an account such as O'B would otherwise end the string literal early.
                DataRow[] rs = _PositionData.Select("investorAcno ='" + ACTNO.Replace("'", "''") + "' and ProductId ='" + ProductId.Replace("'", "''") + "'");
                if (rs.Length > 0)
                {
                    string osite = "";
                    // A short position is returned negative: BS S with PositionQty 3 builds -3.
                    // Only the first matching row counts.
                    if (rs[0]["BS"].ToString() == "S") osite = "-";
                    return int.Parse(osite + rs[0]["PositionQty"].ToString());
                }
                return 0;
            }
        }

        /// <summary>
        /// Finds the account's row in _OrderSettingData by primary key and returns its trimmed ID.
        /// A missing row or any exception falls back to _signid from login.
        /// </summary>
        private string GetID(string ACTNO)
        {
            try
            {
                DataRow dr = _OrderSettingData.Rows.Find(ACTNO);
                if (dr != null)
                {
                    return dr["ID"].ToString().Trim();
                }

            }
            catch
            {
            }
            return _signid;
      
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unknown account, and the empty
        /// catch turns it into the login-level _Company. A stored null row gives the same fallback.
        /// </summary>
        private string GetCompany(string ACTNO)
        {
            try
            {
                DataRow dr= _OrderSettingKeyData[ACTNO];
                if (dr != null)
                {
                    return dr["Company"].ToString().Trim();
                }
            }
            catch
            {
            }
            return _Company;
           
        }

        /// <summary>
        /// Order whose kind comes from checkProduct with 1, so combination products are accepted.
        /// Arguments are upper-cased before the login check and there is no try block, so a null
        /// argument throws to the caller. ML is compared as given, so only an upper-case M marks a
        /// market order.
        /// </summary>
        public void SpreadOrderSend(string ACTNO, string ProductId, string BS, string price, string ML, string ORDQTY,
                                    string effType, string OpenOffSetFlag)
        {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            BS = BS.ToUpper();
            effType = effType.ToUpper();
            OpenOffSetFlag = OpenOffSetFlag.ToUpper();
            if (!checkloginStatusFlag())
                return;

            if (!checkACTNO(ACTNO)) return;

            if (!checkPrice(price) || !checkORDQTY(ORDQTY)) return;

            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return;
            }
            string orderOpenOffSetFlag = " ";
            _LM.WriteLog("order", "E" + ACTNO + ProductId + BS + price + ORDQTY + effType + OpenOffSetFlag);
            decimal PRICE = decimal.Parse(price);
            // Flag normalisation: blank becomes a single space and other values are trimmed, so "
            // 1 " gives 1. A value whose trimmed form is 2 is kept exactly as passed.
            if (OpenOffSetFlag.Trim() != "2")
                orderOpenOffSetFlag = OpenOffSetFlag.Trim() == "" ? " " : OpenOffSetFlag.Trim();
            else orderOpenOffSetFlag = OpenOffSetFlag;
            // Padding does not change the parsed number: 5 becomes 0005 and parses to 5.
            int orderQty = int.Parse(ORDQTY.PadLeft(4, '0'));
            string orderCondition = effType;
            if (ML == "M")
            {
                orderCondition = "I";
                PRICE = 0;
            }

            string _kind = checkProduct(ProductId, "1");
            // The option refusal tests the price text, not PRICE, so it matches only a price
            // written as 0 after trimming.
            if (price.Trim() == "0" && _kind == "2")
            {
                errorMessage("選擇權無市價單功能!");
                return;
            }
            string _units = "";
            // _units carries the combination separator. For kind 3 the checks run in the order /,
            // :, -, so the last one present wins; for example, A/B-C gives -. Kind 4 always uses
            // /, and any other kind sends an empty string.
            switch (_kind)
            {
                case "3":
                    if (ProductId.Contains("/")) _units = "/";
                    if (ProductId.Contains(":")) _units = ":";
                    if (ProductId.Contains("-")) _units = "-";

                    break;
                case "4":
                    _units = "/";
                    break;
            }

            // Broker id is the futures id from login followed by the account's company, or by the
            // login company when the account has none.
            string CO_BrokerId = _FutureId + GetCompany(ACTNO);

            sendOrder("", "", _kind, "0", CO_BrokerId, "", ACTNO, "", ProductId, BS, ML, PRICE, orderQty, orderCondition,
                      orderOpenOffSetFlag, "", "", _units, GetID(ACTNO));

        }

        /// <summary>
        /// Single-leg order whose kind comes from getProductKind. A price of 0 makes a market type
        /// M and any other price a limit type L, and effType is sent unchanged as the condition.
        /// </summary>
        public void ordersend(string ACTNO, string ProductId, string BS, string price, string ORDQTY, string effType, string OpenOffSetFlag)
        {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            BS = BS.ToUpper();
            effType = effType.ToUpper();
            OpenOffSetFlag = OpenOffSetFlag.ToUpper();
            if (!checkloginStatusFlag())
                return;
            if (!checkACTNO(ACTNO)) return;
            // Field validation runs before the rate check, so rejected input never reaches
            // _watchCount.
            if (!checkOrderData(ACTNO, ProductId, BS, price, ORDQTY, effType, OpenOffSetFlag)) return ;

            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return;
            }
            string orderOpenOffSetFlag = " ";
            _LM.WriteLog("order", "E" + ACTNO + ProductId + BS + price + ORDQTY + effType + OpenOffSetFlag);
            if (OpenOffSetFlag.Trim() != "2")
                orderOpenOffSetFlag = OpenOffSetFlag.Trim() == "" ? " " : OpenOffSetFlag.Trim();
            else orderOpenOffSetFlag = OpenOffSetFlag;
            decimal PRICE = decimal.Parse(price);
            int orderQty = int.Parse(ORDQTY.PadLeft(4, '0'));
            string orderType;
            if (PRICE == 0)
                orderType = "M";
            else
                orderType = "L";

            if (PRICE == 0)
            {
                if (orderType == "R")
                {
                    orderType = "I";
                }
            }

            string _kind = getProductKind(ProductId);
            if (price.Trim() == "0" && _kind == "2")
                {
                    errorMessage("選擇權無市價單功能!");
                    return;
                }

            string CO_BrokerId = _FutureId + GetCompany(ACTNO);
            // The units slot gets / for kind 4 and 0 for every other kind, unlike SpreadOrderSend,
            // which sends an empty string for those.
            sendOrder("", "", _kind, "0",CO_BrokerId, "", ACTNO, "", ProductId, BS, orderType, PRICE, orderQty, effType,
                      orderOpenOffSetFlag, "", "", _kind=="4"?"/":"0", GetID(ACTNO));

        }

        public string[] UserOrderSet
        {
            get {
                // Returns customerid of each settings row in table order, or null instead of an
                // empty array when there are none.
                string[] ReturnStr = new string[_OrderSettingData.Rows.Count];
                if (_OrderSettingData.Rows.Count > 0) 
                {
                    for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                    {
                        ReturnStr[i] = _OrderSettingData.Rows[i]["customerid"].ToString();
                    }
                    return ReturnStr;
                }
                else
                    return null;
            }
        }

        public bool MarketInfoConnection
        {
            // Socket.Connected reflects the state as of the last socket operation, so a dropped
            // link can still read true until the next send or receive.
            get { return _MarketAPClient.Socket.Connected; }
        }

        public bool TradeConnection
        {
            get { return _TradeAPClient.Socket.Connected; }
        }

        public bool AccountRequestConnection
        {
            get { return _AccountAPClient.Socket.Connected; }
        }

        #region 加密憑證資訊

        /// <summary>
        /// 加密憑證證書位置(帶有路徑)
        /// </summary>
        public string CertFileName
        {
            get { return _CertFileName; }
            set { _CertFileName = value; }
        }

        /// <summary>
        /// 密碼(PIN值)<br></br>
        /// 加密 CGC Pure Sign 式需要1-6個字, Software CA Pure Sign 式需要 4-16 個字
        /// </summary>
        public string CertPassword
        {
            get { return _CertPassword; }
            set { _CertPassword = value; }
        }



        #endregion


        /// <summary>
        /// 伺服器組別<br></br>
        /// 1 : 白天通道<br></br>
        /// 2 : 夜盤通道<br></br>
        /// </summary>
        public int ConnectionGroupNumber
        {
            // login reads this when it loads addresses, so set it before calling login; changing
            // it later leaves the loaded addresses unchanged.
            get { return _ConnectionGroupNumber; }
            set { _ConnectionGroupNumber = value; }
        }


        /// <summary>
        /// These entry points load from a native DLL at a fixed absolute path; if the file is
        /// absent there, the first call throws DllNotFoundException.
        /// </summary>
        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern void QUERYCATYPE(String ID, String Page, out string Result);

        /// <summary>
        /// The signature, its length and the certificate come back through ref parameters as native
        /// pointers and a count, which callers must copy out with Marshal methods.
        /// </summary>
        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern Int32 CGCAPI_PureSign(string pbData, UInt32 lData, string strSubject,
                                                   Int32 iFlags, Int32 iHashalg, Int32 iKeyUsage,
                                                   ref IntPtr pstrSignature, ref Int32 iSignature,
                                                   ref IntPtr pstrCert);


        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern Int32 CGCAPI_Encode([MarshalAs(UnmanagedType.LPArray)] byte[] cc, Int32 inlen,
                                                 ref IntPtr out1, ref Int32 outlen
            );


        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern Int32 CGCAPI_CertGetSerialNumber(string strCert, Int32 iFlags,
                                                             ref IntPtr pstrSerialNumber);


        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern Int32 CGCAPI_GetUserCertificate(string strProvider, string strSubject,
                                                            Int32 iFlags, Int32 iKeyUsage, out IntPtr phCert);


       /// <summary>
       /// Static handle to the most recently constructed instance, set in the constructor.
       /// </summary>
       public static ObdeFenAPI API;

        /// <summary>
        /// Writes the expiry text into the caller's StringBuilder, whose capacity limits how much
        /// the native side can write.
        /// </summary>
        [DllImport("c:\\SOLNOBEXSystem\\Brightwell\\API\\BrightwellsCGCAPIDll.dll")]
        public static extern Int32 CGCAPI_CertGetNotAfter(string strCert,Int32 iFlags,StringBuilder pstrNotAfter);

        #region Parameters
        internal const string VERSION = "4.0.0.4";
        internal const string SYSTYPE = "API";

        private DateTime _Now;
        DataTable _FlowGroup;
        private Dictionary<string, string> _FlowGroupData = null;
        string _ClearTime;
        DateTime _Login;
        System.Timers.Timer _CheckTime;

        private Dictionary<string, DataRow> _SeqData;
        private Dictionary<string, DataRow> _NetWorkIDData;
        private Dictionary<string, DataRow> _OrderNoData;
        private Dictionary<string, DataRow> _OrderNoMatchData;

        /// <summary>
        /// Per-second order counter checked before each order and each position read.
        /// </summary>
        private watchCount _watchCount;

        private TradeLogic _WSDataSet;
        /// <summary>
        /// Public map read by getCntsize; a missing key reads as 0.
        /// </summary>
        public Dictionary<string, int> _Cntsize;
        #endregion

        #region DataTable
        DataTable _OrderLog;
        DataTable _OrderReply;
        DataTable _MatchReply;
        DataTable _MatchDetailReply;
        /// <summary>
        /// Holds position rows filtered by investorAcno and ProductId in getPosition; also serves
        /// as that method's lock object.
        /// </summary>
        DataTable _PositionData;
        DataTable _UnLiquidationMain;
        DataTable _UnLiquidationDetail;
        DataTable _RealPart;
        private DataTable _translate_values;
        /// <summary>
        /// Registered market items: regItem adds one row per ProductId and unRegItem deletes it.
        /// </summary>
        DataTable _dtRegItem;

        DataTable _FutureData;
        DataTable _OptionData;
        DataTable _ErrorMapping;
        /// <summary>
        /// Per-account settings, found by account key in GetID and read in row order by
        /// UserOrderSet for customerid.
        /// </summary>
        DataTable _OrderSettingData;

        /// <summary>
        /// Account-to-row map used by GetCompany; a missing key falls back to the login company.
        /// </summary>
        Dictionary<string, DataRow> _OrderSettingKeyData;
        Dictionary<string, string> _FutureKeyData;
        Dictionary<string, string> _OptionKeyData;
        Dictionary<string, DataRow> _PositionKeyData;
        #endregion

        private System.Threading.Thread _threadINIData;

        /// <summary>
        /// Loaded from the counts column at login; a null value there gives 0.
        /// </summary>
        private int _counts; //可下委託量 0:不判斷危險

        /// <summary>
        /// Static, so every instance logs through whichever manager the latest constructor created.
        /// </summary>
        public static LogManager _LM;

        /// <summary>
        /// Clients whose Socket.Connected backs the three connection properties.
        /// </summary>
        public TcpClient _TradeAPClient;
        public TcpClient _MarketAPClient;
        public TcpClient _AccountAPClient;

        public ReplyIntegration _ReplyIntegration;

        /// <summary>
        /// Builds the item subscription requests for regItem and unRegItem.
        /// </summary>
        private MarketParser _MarketParser;

        #region Events
        //委託-成交資料判斷
        private errorEventHandler _errorHandler;
        private loginStatusEventHandler _loginStatusHandler;
        private MarketInfoDataMatchEventHandler _marketInfoDataMatchHandler;
        private MarketInfoDataEventHandler _marketInfoDataHandler;
        private futureDataEventHandler _futureDataHandler;
        private optionDataEventHandler _optionDataHandler;
        private orderReplyDataEventHandler _orderReplyDataHandler;
        private matchReplyDataEventHandler _matchReplyDataHandler;
        /// <summary>
        /// The query handlers reuse the order and match reply delegate types.
        /// </summary>
        private orderReplyDataEventHandler _queryHOrderReplyHandler;
        private matchReplyDataEventHandler _queryHMatchReplyHandler;
        private BMarketInfoDataMatchEventHandler _bMarketInfoDataMatchHandler;
        private BMarketInfoDataEventHandler _bMarketInfoDataHandler;
        #endregion

    }
    #endregion
}
