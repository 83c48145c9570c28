/*
 * Implements a COM-visible futures trading client that keeps the current instance in the static
 * API field and logs through a shared LogManager. login fetches the user's record from the
 * TradeLogic web service, checks the password, picks one of two sets of server addresses from the
 * network mode and ConnectionGroupNumber, and then calls start(); logout clears those settings and
 * calls stop(). Later calls such as getPosition, regItem, unRegItem, excuteINIDATA and both order
 * methods begin with checkloginStatusFlag(), so they need a completed login. Order sending
 * normalizes and checks its input, applies a per-second limit, resolves customer, company and
 * signing IDs from _OrderSettingKeyData, and then passes everything to sendOrder.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Data;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using com.solnobex.BI;
using com.solnobex.tool;
using com.solnobex.net;
namespace NorneTra
{
    //!事件通知
    [ComSourceInterfaces(typeof(IDDSCLegalDdeClientEvents))]
    [System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDual)]
    /// <summary>
    /// 台灣期貨交易驗證資料
    /// </summary>
    public partial class NorneTraAPI
    {
        #region 靜態變數，method
        /// <summary>
        /// 存放NorneTraAPI唯一一個實體
        /// </summary>
        public static NorneTraAPI API;
        /// <summary>
        /// 顯示組合商品名稱
        /// </summary>
        public const string MutipleItemTypeNameExpression =
            "IIF(IsNull(multipleKind, '0')  ='0','單式'," +
            " IIF( multipleKind ='/', IIF(productkind='4','期貨價差組合'," +
            " IIF(len(productId)>14,'價格價差組合','時間價差組合'))," +
            "IIF( multipleKind =':', " +
            " IIF(len(productId)>14,'勒式組合','跨式組合')," +
            "IIF( multipleKind ='-','轉換/逆轉換組合','單式'))))";
        /// <summary>
        /// 目前的API版本
        /// </summary>
        internal const string VERSION = "1.0.0.2";
        /// <summary>
        /// 目前的APIType
        /// </summary>
        internal const string SYSTYPE = "API";
        /// <summary>
        /// Set to true only inside login, after the password matches and APIflag is "Y"; while it
        /// is true, login returns without doing anything.
        /// </summary>
        bool _loginStatusFlag = false;
        public bool loginStatusFlag
        {
            get { return _loginStatusFlag; }
        }
        //!是否為首次查詢初始化的資料
        bool _findINIdata = false;
        //!使用者選擇是否使用公開網路
        bool _InternetMode = false;
        //!SEQ號碼
        string _SEQ = "";
        string _webLinkServer = "";
        //!Message暫存
        string _message = "";
        //!User登入代碼
        string _UserId = "";
        /// <summary>
        /// Builds a new array on each read, holding the customerid of each row of _OrderSettingData
        /// in row order; with three setting rows it returns three IDs, and with no rows it returns
        /// null rather than an empty array.
        /// </summary>
        public string[] UserOrderSet
        {
            get
            {
                // The array is sized before the row count is tested, so with zero rows a
                // zero-length array is built and then dropped in favour of null.
                string[] _UserOrderSet = new string[_OrderSettingData.Rows.Count];
                if (_OrderSettingData.Rows.Count > 0)
                {
                    for (int i = 0; i < _OrderSettingData.Rows.Count; i++)
                    {
                        _UserOrderSet[i] = _OrderSettingData.Rows[i]["customerid"].ToString();
                    }
                    return _UserOrderSet;
                }
                else
                    return null;
            }
        }
        //!User登入密碼
        string _Password = "";
        //!User下單權限
        string _OrderFlag = "";
        //!User做為下單的公司(6710)
        string _Company = "";
        //!User的期貨商編號(920)
        string _FutureId = "";
        //!Code做為下單的來源
        string _SourceCode = "P";
        //!外連webCode編號
        string _WebCode = "";
        //!連線程式Port編號
        string _RegisterPort = "";
        //!行情主機IP資訊
        string _MarketInfoServerIp = "";
        //!行情主機Port資訊
        string _MarketInfoServerPort = "";
        //!下單主機IP資訊
        string _TradeServerIp = "";
        //!下單主機Port資訊
        string _TradeServerPort = "";
        //!回報主機IP資訊
        string _ReplyServerIp = "";
        //!回報主機Port資訊
        string _ReplyServerPort = "";
        /// <summary>
        /// 行情主機IP資訊，專屬讀取 
        /// </summary>
        public string MarketInfoServerIp
        {
            get { return _MarketInfoServerIp; }
        }
        /// <summary>
        /// 行情主機Port資訊，專屬讀取 
        /// </summary>
        public string MarketInfoServerPort
        {
            get { return _MarketInfoServerPort; }
        }
        /// <summary>
        /// 下單主機IP資訊，專屬讀取 
        /// </summary>
        public string TradeServerIp
        {
            get { return _TradeServerIp; }
        }
        /// <summary>
        /// 下單主機Port資訊，專屬讀取 
        /// </summary>
        public string TradeServerPort
        {
            get { return _TradeServerPort; }
        }
        /// <summary>
        /// 回報主機IP資訊，專屬讀取 
        /// </summary>
        public string ReplyServerIp
        {
            get { return _ReplyServerIp; }
        }
        /// <summary>
        /// 回報主機Port資訊，專屬讀取 
        /// </summary>
        public string ReplyServerPort
        {
            get { return _ReplyServerPort; }
        }
        //!帳務主機IP資訊
        string _AccountReguestServerIp = "";
        //!帳務主機Port資訊
        string _AccountReguestServerPort = "";
        //!回報主機IP資訊
        string _AccountReplyServerIp = "";
        //!回報主機Port資訊
        string _AccountReplyServerPort = "";
        //!測試或正式模式
        string _testmode = "";
        //!使用那一種模式連線
        string _checkmode = "";
        //!使用未登入憑證下單
        string _signid = "";
        //憑證型態
        string _CAType = "2";
        //憑證主體名稱
        private string _CertFileName = "";
        public string CertFileName
        {
            get { return _CertFileName; }
            set { _CertFileName = value; }
        }
        //憑證密碼
        private string _CertPassword = "";
        public string CertPassword
        {
            get { return _CertPassword; }
            set { _CertPassword = value; }
        }
        //!快速作業模式
        bool _Speedy = false;
        //!使用者選擇使用B Ip or A IP 0:A IP 1:B IP
        int _ConnectionGroupNumber = 1;
        /// <summary>
        /// login treats only the value 1 specially: on the intranet, 1 selects the plain server
        /// columns and any other value selects the "Bak" columns, while in internet mode the choice
        /// is reversed. The value must therefore be set before login is called.
        /// </summary>
        public int ConnectionGroupNumber
        {
            get { return _ConnectionGroupNumber; }
            set { _ConnectionGroupNumber = value; }
        }
        //!行情主機連線狀態
        public bool MarketInfoConnection
        {
            // Reads the socket state of _MarketAPClient directly, so the client must already exist
            // when this is read; the two properties below do the same for the trade and account
            // clients.
            get { return _MarketAPClient.Socket.Connected;}
        }
        //!交易主機連線狀態
        public bool TradeConnection
        {
            get { return _TradeAPClient.Socket.Connected; }
        }
        //!帳務主機連線狀態
        public bool AccountRequestConnection
        {
            get { return _AccountAPClient.Socket.Connected; }
        }
        private DateTime _Now;
        /// <summary>
        /// 流量群組檔
        /// </summary>
        private DataTable _FlowGroup;
        /// <summary>
        /// 流量群組暫存
        /// </summary>
        private Dictionary<string, string> _FlowGroupData;
        /// <summary>
        /// 清盤時間，繁忙時間，暫不連線
        /// </summary>
        string _ClearTime;
        /// <summary>
        /// 登入時間
        /// </summary>
        DateTime _Login;
        /// <summary>
        /// Timer
        /// </summary>
        System.Timers.Timer _CheckTime;
        /// <summary>
        /// 成交應用暫存
        /// </summary>
        private Dictionary<string, DataRow> _SeqData;
        /// <summary>
        /// 委託應用暫存
        /// </summary>
        private Dictionary<string, DataRow> _NetWorkIDData;
        /// <summary>
        /// 委託暫存
        /// </summary>
        private Dictionary<string, DataRow> _OrderNoData;
        /// <summary>
        /// 委託成交配對暫存,當相同網路單號有多個成交時使用
        /// </summary>
        private Dictionary<string, DataRow> _OrderNoMatchData;
        /// <summary>
        /// 監控次數函數
        /// </summary>
        private watchCount _watchCount;
        /// <summary>
        /// 下單,查詢成交等WebService方法宣告
        /// </summary>
        private NorneTra.SOLNOBEXTrans.TradeLogic _WSDataSet;
        /// <summary>
        /// 最小變動單位
        /// </summary>
        public Dictionary<string, decimal> _Cntsize;
        /// <summary>
        /// 日後或測試用,可依日期做搜尋用
        /// </summary>
        private DataTable _OrderLog;
        /// <summary>
        /// 回報紀錄
        /// </summary>
        private DataTable _OrderReply;
        /// <summary>
        /// 報價成交紀錄Table
        /// </summary>
        private DataTable _MatchReply;
        /// <summary>
        /// 報價成交明細Table
        /// </summary>
        private DataTable _MatchDetailReply;
        /// <summary>
        /// 庫存部位資料
        /// </summary>
        private DataTable _PositionData;
        /// <summary>
        /// 未沖銷部位資料
        /// </summary>
        private DataTable _UnLiquidationMain;
        /// <summary>
        /// 未沖銷部位明細
        /// </summary>
        private DataTable _UnLiquidationDetail;
        private DataTable _RealPart;
        /// <summary>
        /// 訊息中文翻譯檔
        /// </summary>
        private DataTable _translate_values;
        /// <summary>
        /// 註冊商品檔
        /// </summary>
        private DataTable _dtRegItem;
        /// <summary>
        /// 期貨商品檔
        /// </summary>
        private DataTable _FutureData;
        /// <summary>
        /// 選擇權商品檔
        /// </summary>
        private DataTable _OptionData;
        /// <summary>
        /// 錯誤代碼檔
        /// </summary>
        private DataTable _ErrorMapping;
        /// <summary>
        /// 使用者下單帳號設定檔
        /// </summary>
        private DataTable _OrderSettingData;
        /// <summary>
        /// 使用者下單帳號設定檔字典檔
        /// </summary>
        private Dictionary<string, DataRow> _OrderSettingKeyData;
        /// <summary>
        /// 期貨商品檔字典檔
        /// </summary>
        private Dictionary<string, string> _FutureKeyData;
        /// <summary>
        /// 選擇權商品檔字典檔
        /// </summary>
        private Dictionary<string, string> _OptionKeyData;
        /// <summary>
        /// 庫存部位資料字典檔
        /// </summary>
        private Dictionary<string, DataRow> _PositionKeyData;
        /// <summary>
        /// 讀取或新增UnLiquidationPosition,RealPart主檔項目thread
        /// </summary>
        private Thread _threadINIData;
        /// <summary>
        /// 下單後通知畫面次數，供客戶端統計用
        /// </summary>
        int _counts;
        /// <summary>
        /// Log管理,記錄委託,回報訊息收送
        /// </summary>
        public static LogManager _LM;
        /// <summary>
        /// 交易主機TcpClient控管
        /// </summary>
        public TcpClient _TradeAPClient;
        /// <summary>
        /// 行情主機TcpClient控管
        /// </summary>
        public TcpClient _MarketAPClient;
        /// <summary>
        /// 帳務主機TcpClient控管
        /// </summary>
        public TcpClient _AccountAPClient;
        /// <summary>
        /// "回報解碼
        /// </summary>
        public ReplyIntegration _ReplyIntegration;
        /// <summary>
        /// 行情解碼
        /// </summary>
        private MarketParser _MarketParser;
        #endregion

        #region 事件通知 定義
        //宣告
        //通知error事件
        private errorEventHandler _errorHandler;
        //通知狀態變化事件
        private loginStatusEventHandler _loginStatusHandler;
        //通知行情成交及五檔事件
        private MarketInfoDataMatchEventHandler _marketInfoDataMatchHandler;
        //通知行情委買或委賣事件
        private MarketInfoDataEventHandler _marketInfoDataHandler;
        //通知期貨商品檔解碼事件
        private futureDataEventHandler _futureDataHandler;
        //通知選擇權商品檔解碼事件
        private optionDataEventHandler _optionDataHandler;
        //通知委託回報解碼事件
        private orderReplyDataEventHandler _orderReplyDataHandler;
        //通知成交回報解碼事件
        private matchReplyDataEventHandler _matchReplyDataHandler;
        //通知已委託，為受理或不受理事件
        private orderReplyDataEventHandler _queryHOrderReplyHandler;
        //通知成交回報解碼事件(專屬供給暫存回報運用)
        private matchReplyDataEventHandler _queryHMatchReplyHandler;
        //!通知B五檔行情成交
        BMarketInfoDataMatchEventHandler _bMarketInfoDataMatchHandler;
        //!通知B五檔行情買價、賣價
        BMarketInfoDataEventHandler _bMarketInfoDataHandler;
        //Dll
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern void QUERYCATYPE(string ID, string Page, out string Result);
        /// <summary>
        /// Like QUERYCATYPE above, every import in this group loads from the same fixed absolute
        /// path with ANSI string marshalling. Results come back through ref or out IntPtr
        /// parameters or a caller-supplied StringBuilder, so callers must marshal those into
        /// managed strings.
        /// </summary>
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CGCAPI_PureSign(string pbData, uint lData, string strSubject, int iFlags, int iHashalg, int iKeyUsage, ref IntPtr pstrSignature, ref int iSignature, ref IntPtr pstrCert);
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CGCAPI_Encode(Byte[] cc, int inlen, ref IntPtr out1, ref int outlen);
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CGCAPI_CertGetSerialNumber(string strCert, int iFlags, ref IntPtr pstrSerialNumber);
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CGCAPI_GetUserCertificate(string strProvider, string strSubject, int iFlags, int iKeyUsage, out IntPtr phCert);
        [DllImport("c:\\VendorSystem\\Broker\\API(Legal)\\BrokerCGCAPIDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CGCAPI_CertGetNotAfter(string strCert, int iFlags, StringBuilder pstrNotAfter);
        #endregion

        #region Constructor
        /// <summary>
        /// 建構式
        /// </summary>
        public NorneTraAPI()
        {
            // API is static, so each new instance replaces the one stored there and static users
            // reach only the most recently constructed object.
            API = this;
            // One GUID is made per construction and passed to all eight FileWriter objects, so
            // this instance's log files share one identifier and stay apart from those of another
            // instance writing to the same folder.
            string strid = System.Guid.NewGuid().ToString();
            string filepath = @"c:\VendorSystem\Broker\API(Legal)";
            // _LM is static as well, so constructing a second instance replaces the log manager
            // that the first instance writes through.
            _LM = new LogManager();
            // Each writer is registered under a key that is later passed to WriteLog; listRecord
            // and both order methods write to the "order" key registered here.
            _LM.AddFileWriter("error", new FileWriter(filepath, "error", strid));
            _LM.AddFileWriter("order", new FileWriter(filepath, "order", strid));
            _LM.AddFileWriter("reply", new FileWriter(filepath, "reply", strid));
            _LM.AddFileWriter("TradeAPClientLog", new FileWriter(filepath, "TradeAPClientLog", strid));
            _LM.AddFileWriter("TradeAPClientReplyLog", new FileWriter(filepath, "TradeAPClientReplyLog", strid));
            _LM.AddFileWriter("MarketAPClientLog", new FileWriter(filepath, "MarketAPClientLog", strid));
            _LM.AddFileWriter("AccountAPClientLog", new FileWriter(filepath, "AccountAPClientLog", strid));
            _LM.AddFileWriter("AccountAPClientReplyLog", new FileWriter(filepath, "AccountAPClientReplyLog", strid));
        }
        /// <summary>
        /// 記錄設定參數
        /// </summary>
        private void listRecord()
        {
            // Writes every connection setting to the "order" log, one line each. login calls it
            // after the server fields are filled but before the APIflag check, so the settings are
            // logged even for an account that is then refused.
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
            catch (Exception ex) { errorMessage("listRecord():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace); }
        }
        #endregion

        #region 登入登出
        /// <summary>
        /// 登入
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="password"></param>
        /// <param name="webService"></param>
        public void login(string userid, string password, string webService)
        {
            // All work runs inside this try, so a failed web call, XML parse or number parse
            // reaches the caller only as an errorMessage prefixed with "login():" and never as an
            // exception.
            try
            {
                // A call made while already logged in is ignored silently, with no message; the
                // credentials passed in are not stored.
                if (!loginStatusFlag)
                {
                    _UserId = userid;
                    _Password = password;
                    _WSDataSet = new SOLNOBEXTrans.TradeLogic();
                    // The webService argument is placed as the host, optionally with a port,
                    // between the http scheme and the fixed TradeLogic.asmx path.
                    _WSDataSet.Url = "http://" + webService + "/WS_CFCVIPTrade/TradeLogic.asmx";
                    // Discover contacts the service at Url before any user lookup, so an
                    // unreachable host throws here and ends the login through the outer catch.
                    _WSDataSet.Discover();
                    // The mode comes from a plain substring test on the host text, not from an
                    // address parse: text containing "192.168" or "172.16" selects intranet mode
                    // with _checkmode "0", and any other text selects internet mode with
                    // _checkmode "1".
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
                    DataSet ds = new DataSet();
                    // A null result is shown to the user as a request to update the program;
                    // otherwise the first element is read as the DataSet's XML data and the second
                    // as its schema, so the array needs at least two elements.
                    string[] sa = _WSDataSet.WS_getUserInfo(userid.Trim());
                    if (sa != null)
                    {
                        StringReader sr1 = new StringReader(sa[0]);
                        StringReader sr2 = new StringReader(sa[1]);
                        XmlReaderSettings xmlSettings = new XmlReaderSettings();
                        // With DTD processing prohibited and no resolver, a document carrying a
                        // DTD fails to parse and no external resources are fetched while the reply
                        // is read.
                        xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                        xmlSettings.XmlResolver = null;
                        ds.ReadXml(XmlReader.Create(sr1, xmlSettings));
                        ds.ReadXmlSchema(XmlReader.Create(sr2, xmlSettings));
                        // The user counts as found only when a table named userInfo has at least
                        // one row; every later field read uses Tables[0], row 0.
                        if (ds.Tables.Count > 0 && ds.Tables["userInfo"].Rows.Count > 0)
                        {
                            // The empty-user and blank-password checks run only after the web
                            // lookup has returned a row, and the order of the three checks decides
                            // which message the user sees.
                            if (userid == "")
                            {
                                showLoginMessage(false, "使用者密碼未設定!");
                            }
                            else if (password.Trim().Equals(""))
                            {
                                showLoginMessage(false, "密碼不能為空!");
                            }
                            else if (ds.Tables[0].Rows[0]["PASSWORD"].ToString().ToUpper() == password.Trim().ToUpper())
                            {
                                _OrderFlag = ds.Tables[0].Rows[0]["OrderFlag"].ToString();
                                _Company = ds.Tables[0].Rows[0]["Company"].ToString();
                                _FutureId = ds.Tables[0].Rows[0]["FutureId"].ToString();

                                // The server choice follows a four-way table: intranet with group
                                // 1 uses the plain columns, intranet with any other group uses the
                                // "Bak" columns, internet with group 1 uses "Bak", and internet
                                // with any other group uses the plain columns.
                                if (!_InternetMode)
                                {
                                    if (_ConnectionGroupNumber == 1)
                                    {
                                        _WebCode = ds.Tables[0].Rows[0]["WebCode"].ToString();
                                        _MarketInfoServerIp = ds.Tables[0].Rows[0]["MarketInfoServerIp"].ToString();
                                        _MarketInfoServerPort = ds.Tables[0].Rows[0]["MarketInfoServerPort"].ToString();
                                        _TradeServerIp = ds.Tables[0].Rows[0]["TradeServerIp"].ToString();
                                        _TradeServerPort = ds.Tables[0].Rows[0]["TradeServerPort"].ToString();
                                        _AccountReguestServerIp = ds.Tables[0].Rows[0]["AccountReguestServerIp"].ToString();
                                        _AccountReguestServerPort = ds.Tables[0].Rows[0]["AccountReguestServerPort"].ToString();
                                    }
                                    else
                                    {
                                        _WebCode = ds.Tables[0].Rows[0]["WebCodeBak"].ToString();
                                        _MarketInfoServerIp = ds.Tables[0].Rows[0]["MarketInfoServerIpBak"].ToString();
                                        _MarketInfoServerPort = ds.Tables[0].Rows[0]["MarketInfoServerPortBak"].ToString();
                                        _TradeServerIp = ds.Tables[0].Rows[0]["TradeServerIpBak"].ToString();
                                        _TradeServerPort = ds.Tables[0].Rows[0]["TradeServerPortBak"].ToString();
                                        _AccountReguestServerIp = ds.Tables[0].Rows[0]["AccountReguestServerIpBak"].ToString();
                                        _AccountReguestServerPort = ds.Tables[0].Rows[0]["AccountReguestServerPortBak"].ToString();
                                    }
                                }
                                else
                                {
                                    if (_ConnectionGroupNumber == 1)
                                    {
                                        _WebCode = ds.Tables[0].Rows[0]["WebCodeBak"].ToString();
                                        _MarketInfoServerIp = ds.Tables[0].Rows[0]["MarketInfoServerIpBak"].ToString();
                                        _MarketInfoServerPort = ds.Tables[0].Rows[0]["MarketInfoServerPortBak"].ToString();
                                        _TradeServerIp = ds.Tables[0].Rows[0]["TradeServerIpBak"].ToString();
                                        _TradeServerPort = ds.Tables[0].Rows[0]["TradeServerPortBak"].ToString();
                                        _AccountReguestServerIp = ds.Tables[0].Rows[0]["AccountReguestServerIpBak"].ToString();
                                        _AccountReguestServerPort = ds.Tables[0].Rows[0]["AccountReguestServerPortBak"].ToString();
                                    }
                                    else
                                    {
                                        _WebCode = ds.Tables[0].Rows[0]["WebCode"].ToString();
                                        _MarketInfoServerIp = ds.Tables[0].Rows[0]["MarketInfoServerIp"].ToString();
                                        _MarketInfoServerPort = ds.Tables[0].Rows[0]["MarketInfoServerPort"].ToString();
                                        _TradeServerIp = ds.Tables[0].Rows[0]["TradeServerIp"].ToString();
                                        _TradeServerPort = ds.Tables[0].Rows[0]["TradeServerPort"].ToString();
                                        _AccountReguestServerIp = ds.Tables[0].Rows[0]["AccountReguestServerIp"].ToString();
                                        _AccountReguestServerPort = ds.Tables[0].Rows[0]["AccountReguestServerPort"].ToString();
                                    }
                                }
                                _testmode = ds.Tables[0].Rows[0]["testmode"].ToString();
                                _signid = ds.Tables[0].Rows[0]["signid"].ToString().ToUpper().Trim();
                                // A DBNull counts becomes 0; any other value must parse as an int,
                                // or the outer catch ends the login before the status flag is set.
                                _counts = ds.Tables[0].Rows[0]["counts"] == DBNull.Value ? 0 : int.Parse(ds.Tables[0].Rows[0]["counts"].ToString());
                                // Only the exact text "Y" grants API access; "y" or "Y " are
                                // refused.
                                bool _APIflag = (ds.Tables[0].Rows[0]["APIflag"].ToString() == "Y" ? true : false);
                                listRecord();
                                // Returning here leaves the user logged out, but the server,
                                // company and mode fields assigned above keep their values until a
                                // later login overwrites them.
                                if (!_APIflag)
                                {
                                    showLoginMessage(false, "此帳號無API登入權限!");
                                    return;
                                }
                                // The flag is set before start() runs, and the success message is
                                // raised only after start() returns.
                                _loginStatusFlag = true;
                                start();
                                showLoginMessage(true, "登入成功!");
                                // Speedy is read in its own try, so a missing column or other
                                // failure only falls back to false and does not undo the login
                                // that has already succeeded.
                                try
                                {
                                    _Speedy = (ds.Tables[0].Rows[0]["Speedy"].ToString() == "1" ? true : false);
                                }
                                catch
                                {
                                    _Speedy = false;
                                }

                                // Certificate expiry is checked only in internet mode, and only
                                // after the login has already been reported as successful.
                                if (_InternetMode)
                                {
                                    // _CAType is forced to "2" right before the test, so in
                                    // internet mode the certificate branch below always runs.
                                    _CAType = "2";

                                    string msg = "";
                                    if (_CAType == "2")
                                    {
                                        DateTime dt;
                                        DataSet dsCertkey = _WSDataSet.WS_GetUserSetting(_UserId.Trim());
                                        // Each row of the first user-setting table with a
                                        // non-blank ID is checked; rows with a blank ID are
                                        // skipped without any message.
                                        foreach (DataRow dr in dsCertkey.Tables[0].Rows)
                                        {
                                            if (dr["ID"].ToString().Trim().Length > 0)
                                            {
                                                dt = getECCertGetNotAfter(dr["ID"].ToString().Trim().ToUpper());
                                                // getECCertGetNotAfter returning DateTime.MinValue
                                                // is reported as an abnormal certificate for that
                                                // row's CustomerId.
                                                if (dt == DateTime.MinValue)
                                                {
                                                    msg += "" + dr["CustomerId"].ToString().Trim() + ":";
                                                    msg += "您的憑證異常\n";
                                                }
                                                else
                                                {
                                                    // TimeSpan.Days truncates toward zero. For example,
                                                    // 30.6 days left gives 30 and an expiry warning,
                                                    // 31.2 days gives 31 and no message, and 0.5 days
                                                    // gives 0, which is reported as already expired.
                                                    TimeSpan ts = dt.Subtract(DateTime.Now);
                                                    if (ts.Days <= 30 && ts.Days > 0)
                                                    {
                                                        msg += "" + dr["CustomerId"].ToString().Trim() + ":";
                                                        msg += "您的憑證將於" + dt.ToString("yyyy/MM/dd") + "到期，請自行更新憑證。\n";
                                                    }
                                                    else if (ts.Days <= 0)
                                                    {
                                                        msg += "" + dr["CustomerId"].ToString().Trim() + ":";
                                                        msg += "您的憑證於" + dt.ToString("yyyy/MM/dd") + "過期，請自行更新憑證。\n";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Every row's warning is collected into one string, so the
                                    // user gets a single errorMessage listing all affected
                                    // customer IDs.
                                    if (msg.Trim().Length > 0)
                                    {
                                        errorMessage(msg);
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
                    else
                    {
                        showLoginMessage(false, "請更新至最新版本!");
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage("login():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 登出
        /// </summary>
        public void logout()
        {
            try
            {
                // Logging out while not logged in does nothing. Otherwise the identity and server
                // strings are cleared before stop() runs, and the logout is reported through
                // showLoginMessage with false.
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
            catch (Exception ex) { errorMessage("logout():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace); }
        }

        #endregion

        #region 取得暫存資訊
        /// <summary>
        /// show庫存暫存資訊
        /// </summary>
        public void RefreshPosition()
        {
            // Passes an empty string to PositionIDQuery; this method has no login check or rate
            // limit of its own.
            PositionIDQuery("");
        }

        /// <summary>
        /// 取得庫存資料
        /// </summary>
        /// <param name="ACTNO"></param>
        /// <param name="ProductId"></param>
        /// <returns></returns>
        public int getPosition(string ACTNO, string ProductId)
        {
            // A result of 0 can mean not logged in, rate-limited, no matching row or a real zero
            // quantity; the caller cannot tell these cases apart from the return value.
            if (!checkloginStatusFlag()) return 0;
            //每秒次監控查詢功能
            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return 0;
            }
            // Both keys are upper-cased, so matching assumes SUBACT and ProductId are stored in
            // upper case in _PositionData.
            ProductId = ProductId.ToUpper();
            ACTNO = ACTNO.ToUpper();
            DataRow[] drs;
            string temp;
            // The lock is taken on the table itself, so any other code that changes _PositionData
            // must lock the same object for Select to see a consistent table.
            lock (_PositionData)
            {
                // Single quotes are doubled so that the account and product text stay literal
                // inside the DataTable filter expression.
                drs = _PositionData.Select("SUBACT ='" + ACTNO.Replace("'", "''") + "' and ProductId ='" + ProductId.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    temp = "";
                    // A sell position comes back as a negative number, built by putting a minus
                    // sign in front of the text before parsing; for example, BS "S" with
                    // PositionQty "3" gives int.Parse("-3") = -3. Only the first matching row is
                    // used.
                    if (drs[0]["BS"].ToString() == "S")
                        temp = "-";
                    return int.Parse(temp + drs[0]["PositionQty"].ToString());
                }
                else
                    return 0;
            }
        }
        #endregion

        #region 注冊退訂
        //!注冊項目
        public void regItem(string item)
        {
            // Registration sends four message kinds, I020, I022, I080 and I082, for the product
            // through _MarketParser.
            if (!checkloginStatusFlag()) return;
            try
            {
                item = item.ToUpper();
                byte[] bs = null;
                item = item.Trim();
                // Product type is chosen from the length of the trimmed code alone: 10 or more
                // characters is treated as an option and anything shorter as a future.
                if (item.Length >= 10)
                {
                    //註冊添加五檔
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Option, item);
                }
                else
                {
                    //註冊添加五檔
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.RegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Future, item);
                }
                // bs is overwritten by each call, so only the result of the I082 registration
                // decides whether the product is recorded in _dtRegItem.
                if (bs != null)
                {
                    // Rows.Find in unRegItem requires _dtRegItem to have a primary key. If that
                    // key is ProductId, registering the same item twice makes Rows.Add throw, and
                    // the catch reports the error.
                    DataRow dr = _dtRegItem.NewRow();
                    dr["ProductId"] = item;
                    _dtRegItem.Rows.Add(dr);
                }
            }
            catch (Exception ex) { errorMessage("regItem():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace); }
        }
        //!退訂項目
        public void unRegItem(string item)
        {
            if (!checkloginStatusFlag()) return;
            try
            {
                item = item.ToUpper();
                byte[] bs = null;
                item = item.Trim();
                // The same length rule as regItem must be applied here, so that an item is
                // unregistered with the same product kind it was registered with.
                if (item.Length >= 10)
                {
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Option, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Option, item);
                }
                else
                {
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I020, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I022, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I080, MarketParser.ProductKind.Future, item);
                    bs = _MarketParser.unRegItem(MarketParser.RegitemKind.I082, MarketParser.ProductKind.Future, item);
                }
                if (bs != null)
                {
                    // Rows.Find looks the item up by primary key. Delete removes a row that was
                    // added but not yet accepted, and marks any other row as deleted.
                    DataRow dr = _dtRegItem.Rows.Find(item);
                    if (dr != null)
                        dr.Delete();
                }
            }
            catch (Exception ex) { errorMessage("regItem():" + ex.Message + "/" + ex.Source + "/" + ex.StackTrace); }
        }
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public decimal getCntsize(string item)
        {
            // Lookup is exact, with no trimming or upper-casing, unlike the registration methods.
            // An unknown item leaves tmpVal at 0, and a null item makes the Dictionary throw.
            decimal tmpVal = 0;
            _Cntsize.TryGetValue(item, out tmpVal);
            return tmpVal;
        }
        #endregion
        
        #region 啟動取得商品檔方法
        /// <summary>
        /// 啟動取得商品檔方法
        /// </summary>
        public void excuteINIDATA()
        {
            if (!checkloginStatusFlag()) return;
            // This method never sets _findINIdata itself, so each call starts another INIDATA
            // thread until that flag becomes true.
            if (!_findINIdata)
            {
                _threadINIData = new System.Threading.Thread(new System.Threading.ThreadStart(INIDATA));
                _threadINIData.Start();
            }
        }
        #endregion

        #region 下單
        /// <summary>
        /// auto setting to get id by ACTNO
        /// </summary>
        /// <param name="ACTNO"></param>
        private string GetID(string ACTNO)
        {
            // A missing account makes the Dictionary indexer throw; the exception is swallowed,
            // and the fallback is the account-independent _signid taken from login.
            try
            {
                DataRow tmpDr = _OrderSettingKeyData[ACTNO];
                if (tmpDr != null)
                {
                    return tmpDr["ID"].ToString().Trim();
                }
            }
            catch { }
            return _signid;
        }

        /// <summary>
        /// auto setting to get company by ACTNO
        /// </summary>
        /// <param name="ACTNO"></param>
        private string GetCompany(string ACTNO)
        {
            // Same lookup and fallback as GetID, but it returns the Company column, falling back
            // to the login-wide _Company.
            try
            {
                DataRow tmpDr = _OrderSettingKeyData[ACTNO];
                if (tmpDr != null)
                {
                    return tmpDr["Company"].ToString().Trim();
                }
            }
            catch { }
            return _Company; 
        }

        /// <summary>
        /// 帳號下單
        /// </summary>
        /// <param name="ACTNO">帳號（交易所6碼帳號要加 9 或 6）</param>
        /// <param name="ProductId">商品代碼</param>
        /// <param name="BS">買賣別[B]買[S]賣</param>
        /// <param name="price">委託價(市價需為0,限價需 > 0)</param>
        /// <param name="ML">市價[M]</param>
        /// <param name="ORDQTY">委託量(0001~9999)</param>
        /// <param name="effType">委託條件(市價強制IOC)</param>
        /// <param name="OpenOffSetFlag">新平倉[O]開倉[C]平倉[2]自動平倉</param>
        public void SpreadOrderSend(string ACTNO, string ProductId, string BS, string price, string ML, string ORDQTY, string effType, string OpenOffSetFlag)
        {
            // The text inputs are upper-cased before the login check, and this method has no try,
            // so a null argument or a parse failure below reaches the caller as an exception. ML
            // is not upper-cased, so only an exact "M" means a market order.
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            BS = BS.ToUpper();
            effType = effType.ToUpper();
            OpenOffSetFlag = OpenOffSetFlag.ToUpper();
            if (!checkloginStatusFlag()) return;
            //较对是否回路成功
            if (!checkACTNO(ACTNO)) return;
            //檢查委託價與委託量
            if (!checkPrice(price) || !checkORDQTY(ORDQTY)) return;
            //每秒次監控下單功能
            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return;
            }
            string orderOpenOffSetFlag = " ";
            // The log line joins the fields with an "E" prefix and no separators, and leaves ML
            // out.
            _LM.WriteLog("order", "E" + ACTNO + ProductId + BS + price + ORDQTY + effType + OpenOffSetFlag);
            decimal mPrice = decimal.Parse(price);
            // A blank flag becomes a single space and other values are trimmed, while a trimmed
            // "2" is stored as received; for example, "" gives " ", " c " gives "C", and "2" gives
            // "2".
            if (OpenOffSetFlag.Trim() != "2") orderOpenOffSetFlag = (OpenOffSetFlag.Trim() == "" ? " " : OpenOffSetFlag.Trim());
            else orderOpenOffSetFlag = OpenOffSetFlag;
            // Left-padding with zeros does not change the parsed value: "12" becomes "0012" and
            // parses to 12.
            int orderQty = int.Parse(ORDQTY.PadLeft(4, '0'));
            string orderCondition = effType;
            // An exact "M" overrides the caller's condition with "I" and the price with 0,
            // whatever price text was supplied.
            if (ML == "M")
            {
                orderCondition = "I";
                mPrice = 0;
            }
            string tempProductKind = checkProduct(ProductId, "1");
            // The option market-order rejection tests only whether the trimmed price text is
            // exactly "0"; the ML flag is not part of this test. Kind "2" is the kind that is
            // treated as an option here.
            if (price.Trim() == "0" && tempProductKind == "2")
            {
                errorMessage("選擇權無市價單功能!");
                return;
            }
            else
            {

                // An account missing from _OrderSettingKeyData still reaches sendOrder, with an
                // empty customer ID.
                string strid = "";
                DataRow tmpDr = null;
                _OrderSettingKeyData.TryGetValue(ACTNO, out tmpDr);
                if (tmpDr != null)
                {
                    strid = tmpDr["customerid"].ToString().Trim();
                }

                string subact = ACTNO;
                string multipleKind = "";
                // For kind "3" the tests run in order, so a later match overwrites an earlier one:
                // a code containing both "/" and "-" gets "-". Kind "4" always gets "/", and other
                // kinds keep "", which MutipleItemTypeNameExpression, like "0", shows as a single
                // item.
                switch (tempProductKind)
                {
                    case "3":
                        if (ProductId.Contains("/")) multipleKind = "/";
                        if (ProductId.Contains(":")) multipleKind = ":";
                        if (ProductId.Contains("-")) multipleKind = "-";
                        break;
                    case "4":
                        multipleKind = "/";
                        break;
                    default:
                        break;
                }
                // The accepting code joins the broker number and the account's company; with the
                // values in the field comments, "920" and "6710" give "9206710".
                string Acceptkind = _FutureId + GetCompany(ACTNO);
                sendOrder("", "", tempProductKind, "0", Acceptkind, "", strid, subact, ProductId, BS, ML, mPrice, orderQty, orderCondition, orderOpenOffSetFlag, "", "", multipleKind, GetID(ACTNO));
            }
        }

        /// <summary>
        /// 帳號下單
        /// </summary>
        /// <param name="ACTNO">帳號（交易所6碼帳號要加 9 或 6）</param>
        /// <param name="ProductId">商品代碼</param>
        /// <param name="BS">買賣別[B]買[S]賣</param>
        /// <param name="price">委託價(市價需為0,限價需 > 0)</param>
        /// <param name="ORDQTY">委託量(0001~9999)</param>
        /// <param name="effType">委託條件(市價強制IOC)</param>
        /// <param name="OpenOffSetFlag">新平倉[O]開倉[C]平倉[2]自動平倉</param>
        public void ordersend(string ACTNO, string ProductId, string BS, string price, string ORDQTY, string effType, string OpenOffSetFlag)
        {
            ACTNO = ACTNO.ToUpper();
            ProductId = ProductId.ToUpper();
            BS = BS.ToUpper();
            effType = effType.ToUpper();
            OpenOffSetFlag = OpenOffSetFlag.ToUpper();
            if (!checkloginStatusFlag()) return;
            //較對是否回路成功
            if (!checkACTNO(ACTNO)) return;
            //檢查輸入委託值
            if (!checkOrderData(ACTNO, ProductId, BS, price, ORDQTY, effType, OpenOffSetFlag)) return;
            //每秒次監控下單功能
            if (!_watchCount.checkOrderCountBySecond())
            {
                errorMessage("超過委託次數!");
                return;
            }
            string orderOpenOffSetFlag = " ";
            _LM.WriteLog("order", "E" + ACTNO + ProductId + BS + price + ORDQTY + effType + OpenOffSetFlag);
            if (OpenOffSetFlag.Trim() != "2") orderOpenOffSetFlag = (OpenOffSetFlag.Trim() == "" ? " " : OpenOffSetFlag.Trim());
            else orderOpenOffSetFlag = OpenOffSetFlag;
            decimal mPrice = decimal.Parse(price);

            //得到客戶ID
            string strid = "";
            DataRow tmpDr = null;
            _OrderSettingKeyData.TryGetValue(ACTNO, out tmpDr);
            if (tmpDr != null)
            {
                strid = tmpDr["customerid"].ToString().Trim();
            }

            string subact = ACTNO;
            int orderQty = int.Parse(ORDQTY.PadLeft(4, '0'));
            string orderType;
            // The order type follows from the parsed price, not from a flag: "0" or "0.00" gives a
            // market order, and any other value gives a limit order. effType is passed on as
            // given.
            if (mPrice == 0) orderType = "M";
            else orderType = "L";
            // The kind comes from getProductKind, whereas SpreadOrderSend uses
            // checkProduct(ProductId, "1").
            string tempProductKind = getProductKind(ProductId);
            // This test compares the trimmed text with "0", while the order type above compares
            // the parsed value with zero.
            if (price.Trim() == "0" && tempProductKind == "2")
            {
                errorMessage("選擇權無市價單功能!");
                return;
            }
            else
            {
                string Acceptkind = _FutureId + GetCompany(ACTNO);
                // Unlike SpreadOrderSend, kinds other than "4" send "0" as the combination marker,
                // and kind "3" codes are not scanned for ":" or "-".
                sendOrder("", "", tempProductKind, "0", Acceptkind, "", strid, subact, ProductId, BS, orderType, mPrice, orderQty, effType, orderOpenOffSetFlag, "", "", tempProductKind == "4" ? "/" : "0", GetID(ACTNO));
            }
        }
        #endregion
    }
}
