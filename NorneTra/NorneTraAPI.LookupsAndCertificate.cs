/*
 * Keeps in-memory indexes of order-reply and match-reply rows, and wraps the native certificate
 * calls used to sign and to read a certificate's expiry. ReplyDataAddRow files each order row
 * under three keys, and MatchReplyDataAddRow files match rows in a separate table; the Search
 * methods read them back and give null for an absent key. ReplyUIObject and MatchUIObject pass
 * reply and match fields to subscribers through events. testEkeySign runs CASign on a timestamped
 * message and logs a nonzero code through GetErrorMsg. The expiry readers parse the not-after text
 * into a DateTime, or give DateTime.MinValue when nothing is read.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;    // for MAC Address
using com.solnobex.BI.Account;

namespace NorneTra
{
    /// <summary>
    /// 讀取當日有效單DB
    /// </summary>
    public partial class NorneTraAPI
    {
        #region 取消單進入 Hashtable 立即查詢 新版

        /// <summary>
        /// Looks up a row by its trimmed seq value; TryGetValue leaves dr null when the key is
        /// absent, so callers get null instead of an exception.
        /// </summary>
        private DataRow SearchBySEQ(string seq)
        {
            DataRow dr = null;
            _SeqData.TryGetValue(seq, out dr);
            return dr;
        }

        /// <summary>
        /// The key must be webcode and networkid joined with no separator, exactly as
        /// ReplyDataAddRow builds it; passing the networkid alone will not match.
        /// </summary>
        private DataRow SearchByNetWorkID(string NetWorkID)
        {
            DataRow dr = null;
            _NetWorkIDData.TryGetValue(NetWorkID, out dr);
            return dr;
        }

        /// <summary>
        /// Key is FCMNO followed by orderno; this finds order-reply rows only, because match rows
        /// are filed in a different table.
        /// </summary>
        private DataRow SearchByOrderNo(string OrderNo)
        {
            DataRow dr = null;
            _OrderNoData.TryGetValue(OrderNo, out dr);
            return dr;
        }

        /// <summary>
        /// Uses the same FCMNO+orderno key as SearchByOrderNo but reads the table filled by
        /// MatchReplyDataAddRow, so an order and its match are found independently under one key.
        /// </summary>
        private DataRow SearchByOrderNoMatchData(string OrderNo)
        {
            DataRow dr = null;
            _OrderNoMatchData.TryGetValue(OrderNo, out dr);
            return dr;
        }


        /// <summary>
        /// Empty keys are not stored, so a row with a blank seq cannot be found by seq; a repeated
        /// key is overwritten by the indexer, so the most recently added row wins.
        /// </summary>
        private void AddSeqData(string seq, DataRow dr)
        {
            if (seq != "")
                _SeqData[seq] = dr;
        }

        /// <summary>
        /// Same rule as AddSeqData: blank keys are skipped and a later row replaces an earlier one
        /// with the same webcode+networkid.
        /// </summary>
        private void AddNetWorkIDData(string NetWorkID, DataRow dr)
        {
            if (NetWorkID != "")
                _NetWorkIDData[NetWorkID] = dr;
        }

        /// <summary>
        /// Blank keys are skipped; a later order-reply row with the same FCMNO+orderno replaces the
        /// earlier one.
        /// </summary>
        private void AddOrderNoData(string OrderNo, DataRow dr)
        {
            if (OrderNo != "")
                _OrderNoData[OrderNo] = dr;
        }

        /// <summary>
        /// Writes only to the match table, so it never disturbs the order-reply entry under the
        /// same key.
        /// </summary>
        private void AddOrderNoMatchData(string OrderNo, DataRow dr)
        {
            if (OrderNo != "")
                _OrderNoMatchData[OrderNo] = dr;
        }

        /// <summary>
        /// Files one order-reply row under all three keys at once. A DBNull column becomes an empty
        /// string through ToString, and that key is then skipped by the Add guard while the other
        /// keys are still stored.
        /// </summary>
        public void ReplyDataAddRow(DataRow dr)
        {
            //基本查詢索引
            string seq = dr["seq"].ToString().Trim();
            // Joined without a separator: webcode "AB" with networkid "123" gives "AB123", the
            // text SearchByNetWorkID must be given.
            string NetWorkID_Idx = dr["webcode"].ToString().Trim() + dr["networkid"].ToString().Trim();
            string orderno = dr["orderno"].ToString().Trim();
            string fcmno = dr["FCMNO"].ToString().Trim();

            AddSeqData(seq, dr);
            AddNetWorkIDData(NetWorkID_Idx, dr);
            // FCMNO comes first, so FCMNO "01" and orderno "X5" give "01X5"; a blank FCMNO leaves
            // only the order number as the key.
            AddOrderNoData(fcmno + orderno, dr);
        }

        /// <summary>
        /// Match rows go only into the match table, so adding them never replaces the order-reply
        /// row stored under the same FCMNO+orderno.
        /// </summary>
        public void MatchReplyDataAddRow(DataRow dr)
        {
            //基本查詢索引
            string fcmno = dr["FCMNO"].ToString().Trim();
            string orderno = dr["orderno"].ToString().Trim();

            AddOrderNoMatchData(fcmno + orderno, dr);
        }

        #endregion


        /// <summary>
        /// Holds one order reply's fields and raises two events; subscribers receive a
        /// ReplyEventArgs struct, a value type, so each handler call gets its own copy.
        /// </summary>
        public class ReplyUIObject
        {

            public string TRADEDATE;	// 交易日期( 西元年月日)	YYYYMMDD
            public string ORDERNO;	// 委託書號
            public string ORDERTIME;	// 委託時間( 時分秒)	HHMMSS[.ss]
            public string BROKERID;	// 期貨商代號	YY
            public string INVESTORACNO;	// 期貨交易人帳號	XXXXXXXX
            public string SUBACT;	// 子帳號
            public string BS;	// 買賣別	B：買進S：賣出
            public string PRODUCTID;	// 商品代號
            public decimal ORDERPRICE;	// 委託價格
            public int ORDERQTY;	// 委託口數
            public int MATCHQTY;	// 成交口數
            public int NOMATCHQTY;	// 未成交口數
            public int DELQTY;	// 刪除口數
            public string ORDERSTATUS;	// 委託狀態	正常，郵寄，人工單，新掛，出具，期貨商異常
            public string STATUSCODE;	// 錯誤代號(送期交所)
            public string NETWORKID;	// 本所委託書號
            public string PRODUCTKIND;	// 商品種類別	F：期貨O：選擇權
            public string OPENOFFSETFLAG;	// 新/平倉
            public string ORDERCONDITION;	// 條件單種類
            public string ORDERTYPE;	// 委託種類
            public string MDATE;	// 契約到期月份
            public string SEQ;	// 交易所定的委託唯一序號-自轉自有客戶
            public string DTRADE;	//夜交易人·日盤資料判斷
            public string MULTIPLEKIND;	// 多腳式單
            public string MULTIPLENAME;	//多腳式單完整名稱
            public string SOURCECODE; // 委託來源
            public string ORDER_SRC;
            public string WEBCODE;
            public string ORDERKIND;

            public delegate void ReceiveReplyCallback(ReplyEventArgs e);
            public event ReceiveReplyCallback _ReceiveReply;

            public delegate void ReceiveOrderCallback(ReplyEventArgs e);
            public event ReceiveOrderCallback _ReceiveOrder;

            /// <summary>
            /// Invokes each _ReceiveReply subscriber synchronously in subscription order; with no
            /// subscribers the null check makes it a no-op instead of a NullReferenceException.
            /// </summary>
            public void raiseReceiveReply(ReplyEventArgs ee)
            {
                if (_ReceiveReply != null)
                {
                    _ReceiveReply(ee);
                }
            }
            /// <summary>
            /// Same pattern as raiseReceiveReply, for _ReceiveOrder subscribers.
            /// </summary>
            public void raiseReceiveOrder(ReplyEventArgs ee)
            {
                if (_ReceiveOrder != null)
                {
                    _ReceiveOrder(ee);
                }
            }

            /// <summary>
            /// Mirrors the fields of ReplyUIObject one for one; no code in this file copies values
            /// between the two.
            /// </summary>
            public struct ReplyEventArgs
            {

                public string TRADEDATE;	// 交易日期( 西元年月日)	YYYYMMDD
                public string ORDERNO;	// 委託書號
                public string ORDERTIME;	// 委託時間( 時分秒)	HHMMSS[.ss]
                public string BROKERID;	// 期貨商代號	YY
                public string INVESTORACNO;	// 期貨交易人帳號	XXXXXXXX
                public string SUBACT;	// 子帳號
                public string BS;	// 買賣別	B：買進S：賣出
                public string PRODUCTID;	// 商品代號
                public decimal ORDERPRICE;	// 委託價格
                public int ORDERQTY;	// 委託口數
                public int MATCHQTY;	// 成交口數
                public int NOMATCHQTY;	// 未成交口數
                public int DELQTY;	// 刪除口數
                public string ORDERSTATUS;	// 委託狀態	正常，郵寄，人工單，新掛，出具，期貨商異常
                public string STATUSCODE;	// 錯誤代號(送期交所)
                public string NETWORKID;	// 本所委託書號
                public string PRODUCTKIND;	// 商品種類別	F：期貨O：選擇權
                public string OPENOFFSETFLAG;	// 新/平倉
                public string ORDERCONDITION;	// 條件單種類
                public string ORDERTYPE;	// 委託種類
                public string MDATE;	// 契約到期月份
                public string SEQ;	// 交易所定的委託唯一序號-自轉自有客戶
                public string DTRADE;	//夜交易人·日盤資料判斷
                public string MULTIPLEKIND;	// 多腳式單
                public string MULTIPLENAME;	//多腳式單完整名稱
                public string SOURCECODE; // 委託來源
                public string ORDER_SRC;
                public string WEBCODE;
                public string ORDERKIND;
            }
        }

        public partial class MatchUIObject
        {
            public string INVESTORACNO;	// 期貨交易人帳號
            public string SUBACT;	// 子帳號
            public string ORDERNO;	// 委託書號
            public string TRADEDATE;	//交易日期
            public string MATCHTIME;	// 成交時間( 時分秒)	HHMMSS[.ss]
            public string BS;	// 買賣別	B：買進S：賣出
            public string PRODUCTID;	// 商品代號
            public decimal MATCHPRICE;	// 成交價格
            public int MATCHQTY;	// 成交口數
            public int ORDERQTY;	// 原始委託口數	原始委託資料
            public int NOMATCHQTY;	// 尚有剩餘口數之未成交口數
            public string NETWORKID;	//本所編碼
            public string PRODUCTKIND;	//商品種類(期貨、選擇權)
            public string OPENOFFSETFLAG;	//新倉還是平倉
            public string MATCHSEQ;	// 交易所定的委託唯一序號-自轉自有客戶
            public string MDATE;	// 契約到期月份
            public string BS1;	// 組合式成交（套利）第一腳的買賣別	B：買進S：賣出
            public string PRODUCTID1;	// 組合式成交（套利）第一腳價外商品代號
            public decimal MATCHPRICE1;	// 組合式成交（套利）第一腳的成交價格
            public int MATCHQTY1;	// 組合式成交（套利）第一腳的成交口數
            public string BS2;	// 組合式成交（套利）第二腳的買賣別	B：買進S：賣出
            public string PRODUCTID2;	// 組合式成交（套利）第二腳價內商品代號
            public decimal MATCHPRICE2;	// 組合式成交（套利）第二腳的成交價格
            public int MATCHQTY2;	// 組合式成交（套利）第二腳的成交口數
            public string MULTIPLEKIND;	// 多腳式單
            public string MULTIPLENAME;	// 多腳式單完整名稱
            public string BROKERID;
            public string DTRADE;

            public string SEQ;
            public string WEBCODE;
            public string ORDERKIND;

            /// <summary>
            /// Private delegate fields behind explicit event accessors; _ReceiveMatch adds and
            /// removes handlers on _receiveMatchHandler.
            /// </summary>
            ReceiveMatchCallback _receiveMatchHandler;
            ReceiveOrderQtyCallback _receiveOrderQtyHandler;
            public event ReceiveMatchCallback _ReceiveMatch { add { _receiveMatchHandler += value; } remove { _receiveMatchHandler -= value; } }
        }

        #region Event 事件

        /// <summary>
        /// 	【委託下單回報】 透過 Thread 傳 UI
        /// </summary>
        public event orderReplyDataEventHandler orderReplyData { add { _orderReplyDataHandler += value; } remove { _orderReplyDataHandler -= value; } }
        /// <summary>
        /// 【成交回報】 透過 Thread 傳 UI
        /// </summary>
        public event matchReplyDataEventHandler matchReplyData { add { _matchReplyDataHandler += value; } remove { _matchReplyDataHandler -= value; } }
        /// <summary>
        /// 【委託下單回報】 查詢用 透過 return 方式傳出
        /// </summary>
        public event orderReplyDataEventHandler QueryHOrderReply { add { _queryHOrderReplyHandler += value; } remove { _queryHOrderReplyHandler -= value; } }
        /// <summary>
        /// 【成交回報】 查詢用 透過 return 方式傳出
        /// </summary>
        public event matchReplyDataEventHandler QueryHMatchReply { add { _queryHMatchReplyHandler += value; } remove { _queryHMatchReplyHandler -= value; } }

        /// <summary>
        /// 【買賣報價】 透過Thread 傳UI
        /// </summary>
        public event BMarketInfoDataEventHandler BMarketInfoData { add { _bMarketInfoDataHandler += value; } remove { _bMarketInfoDataHandler -= value; } }

        /// <summary>
        /// 【匹配報價】 透過 Thread 傳 UI
        /// </summary>
        public event BMarketInfoDataMatchEventHandler BMarketInfoDataMatch { add { _bMarketInfoDataMatchHandler += value; } remove { _bMarketInfoDataMatchHandler -= value; } }
        #endregion
        #region "憑證私鑰檢查"
        /// <summary>
        /// 測試憑證私鑰是否可寫簽章用 2012/12/18
        /// </summary>
        /// <returns>空字串</returns>
        public String testEkeySign()
        {
            // The outcome is reported only through errorMessage; the returned value is the same on
            // success and failure, so callers must watch the error output.
            try
            {
                int rtn;
                string cert, signature, serialNumber;
                // The message is "testEkeySign" plus a 14-digit yyyyMMddHHmmss timestamp, 26
                // characters in all, so each call signs different text under the identity in
                // _signid.
                CASign(_signid, "testEkeySign" + DateTime.Now.ToString("yyyyMMddHHmmss"), out rtn, out cert, out signature, out serialNumber);
                // Code 0 means success (GetErrorMsg maps 0 to 完成); any other code is turned into
                // text and logged.
                if (rtn != 0)
                {
                    errorMessage("testEkeySign():" + GetErrorMsg(rtn));
                }
            }
            catch (Exception eee)
            {
                // Also catches exceptions thrown inside CASign, such as a failing interop call,
                // and logs the message, source and stack trace instead of rethrowing.
                errorMessage("testEkeySign():" + eee.Message + "/" + eee.Source + "/" + eee.StackTrace);
            }
            finally
            {
            }
            return "";
        }
        #endregion

        #region "憑證私鑰檢查"

        /// <summary>
        /// Signs Signature with the certificate whose subject is built from ID, then returns the
        /// certificate text, an encoding of the returned bytes and the certificate serial number.
        /// The native code is passed back in rtn and is not checked here, so callers decide what a
        /// nonzero value means.
        /// </summary>
        private void CASign(string ID, string Signature, out int rtn, out string pstrCert, out string pstrSignature, out string pstrSerialNumber)
        {
            IntPtr pbSig = IntPtr.Zero;
            IntPtr cert = IntPtr.Zero;
            IntPtr pbCert = IntPtr.Zero;
            int pdwSignLen = 0, len = 0;

            // The length passed is the character count of Signature. The subject is "CN=", the
            // trimmed ID, a newline and a fixed OU line, so " A12 " becomes "CN=A12". pbCert
            // receives a pointer to len bytes and cert a pointer to the certificate text.
            rtn = CGCAPI_PureSign(Signature, (uint)Signature.Length, "CN=" + ID.Trim() + "\nOU=MELRATIX", 524290, 65538, 128, ref pbCert, ref len, ref cert);

            // Copies the len native bytes into a managed array one byte at a time, advancing the
            // pointer by one each pass; with len 0 the array is empty and the loop does not run.
            byte[] pbCert2 = new byte[len];

            IntPtr phh = pbCert;

            for (int i = 0; i < len; i++)
            {
                pbCert2[i] = Marshal.ReadByte(phh);
                int address = phh.ToInt32();
                address = address + 1;
                phh = new IntPtr(address);
            }
            // PtrToStringAnsi reads the certificate text up to its terminating zero byte; a null
            // pointer gives null.
            pstrCert = Marshal.PtrToStringAnsi(cert);
            try
            {
                // The managed copy, not the native pointer, is passed for encoding, and the output
                // pointer is then read as an ANSI string.
                CGCAPI_Encode(pbCert2, len, ref pbSig, ref pdwSignLen);
                pstrSignature = Marshal.PtrToStringAnsi(pbSig);
            }
            catch (Exception e)
            {
                // Every out parameter must be assigned before returning, so an exception during
                // encoding falls back to an empty string instead of leaving pstrSignature
                // unassigned.
                pstrSignature = "";
            }
            try
            {
                IntPtr pstrSerialNumberPtr = IntPtr.Zero;
                // The serial number is read from the certificate text obtained above, not from the
                // raw byte array.
                CGCAPI_CertGetSerialNumber(pstrCert, 0, ref pstrSerialNumberPtr);
                pstrSerialNumber = Marshal.PtrToStringAnsi(pstrSerialNumberPtr);
            }
            catch (Exception e)
            {
                // Same fallback as for the signature, which keeps pstrSerialNumber assigned when
                // the native call throws.
                pstrSerialNumber = "";
            }

        }
        #endregion

        #region "API ERROR CODE"

        #region 新版 一般函數錯誤碼
        // Common Error Code
        private string GetErrorMsg(int ErrorCode)
        {
            string sErrorMsg = "";

            // Most codes yield "[code] text", for example 5002 gives "[5002] 記憶體配置錯誤".
            switch (ErrorCode)
            {
                // Success returns the bare text without a bracketed code.
                case 0:
                    sErrorMsg = "完成";
                    break;

                case 5001:
                    sErrorMsg = "[" + ErrorCode + "] 一般性錯誤";
                    break;

                case 5002:
                    sErrorMsg = "[" + ErrorCode + "] 記憶體配置錯誤";
                    break;

                case 5003:
                    sErrorMsg = "[" + ErrorCode + "] Buffer too small";
                    break;

                case 5005:
                    sErrorMsg = "[" + ErrorCode + "] 參數錯誤";
                    break;

                case 5006:
                    sErrorMsg = "[" + ErrorCode + "] Invalid handle";
                    break;

                case 5007:
                    sErrorMsg = "[" + ErrorCode + "] 元件已過期";
                    break;

                case 5008:
                    sErrorMsg = "[" + ErrorCode + "] Base64 Encoding/Decoding Error";
                    break;

                case 5010:
                    sErrorMsg = "[" + ErrorCode + "] 找不到符合憑證";
                    break;

                case 5011:
                    sErrorMsg = "[" + ErrorCode + "] 憑證已過期";
                    break;

                case 5012:
                    sErrorMsg = "[" + ErrorCode + "] 憑證尚未有效";
                    break;

                case 5014:
                    sErrorMsg = "[" + ErrorCode + "] 憑證主旨比對錯誤";
                    break;

                case 5015:
                    sErrorMsg = "[" + ErrorCode + "] 找不到憑證發行者";
                    break;

                case 5016:
                    sErrorMsg = "[" + ErrorCode + "] 憑證簽章值無效";
                    break;

                case 5017:
                    sErrorMsg = "[" + ErrorCode + "] 錯誤的金鑰使用方式";
                    break;

                // Eight revocation-related codes share one message, and the bracketed number still
                // tells them apart: 5024 gives "[5024] 憑證已撤銷".
                case 5020:
                case 5021:
                case 5022:
                case 5023:
                case 5024:
                case 5025:
                case 5026:
                case 5028:
                    sErrorMsg = "[" + ErrorCode + "] 憑證已撤銷";
                    break;

                case 5030:
                    sErrorMsg = "[" + ErrorCode + "] CRL 已過期";
                    break;

                case 5031:
                    sErrorMsg = "[" + ErrorCode + "] CRL 尚未有效";
                    break;

                case 5032:
                    sErrorMsg = "[" + ErrorCode + "] 找不到 CRL ";
                    break;

                case 5034:
                    sErrorMsg = "[" + ErrorCode + "] CRL 的簽章值錯誤 ";
                    break;

                case 5036:
                    sErrorMsg = "[" + ErrorCode + "] 資料的簽章值錯誤 ";
                    break;

                case 5037:
                    sErrorMsg = "[" + ErrorCode + "] 簽章的原文錯誤 ";
                    break;

                case 5038:
                    sErrorMsg = "[" + ErrorCode + "] 圖形驗證碼錯誤 ";
                    break;

                case 5040:
                    sErrorMsg = "[" + ErrorCode + "] 錯誤的憑證格式 ";
                    break;

                case 5041:
                    sErrorMsg = "[" + ErrorCode + "] 錯誤的 CRL 格式 ";
                    break;

                case 5042:
                    sErrorMsg = "[" + ErrorCode + "] 錯誤的 PKCS#7 格式 ";
                    break;

                case 5050:
                    sErrorMsg = "[" + ErrorCode + "] 找不到指定物件 ";
                    break;

                case 5071:
                    sErrorMsg = "[" + ErrorCode + "] 密碼不正確 ";
                    break;

                case 5204:
                    sErrorMsg = "[" + ErrorCode + "] 找不到私密金鑰 ";
                    break;

                case 5205:
                    sErrorMsg = "[" + ErrorCode + "] 憑證無法匯出 ";
                    break;

                case 5206:
                    sErrorMsg = "[" + ErrorCode + "] 權限不足 ";
                    break;

                case 5902:
                    sErrorMsg = "[" + ErrorCode + "] 找不到檔案 ";
                    break;

                case 5906:
                    sErrorMsg = "[" + ErrorCode + "] 沒有權限存取 ";
                    break;

                case 9005:
                    sErrorMsg = "[" + ErrorCode + "] 此 PKCS#11 不支援此 Function ";
                    break;

                case 9006:
                    sErrorMsg = "[" + ErrorCode + "] PKCS#11 參數錯誤 ";
                    break;

                // 1.5.0.0 new error code
                case 9039:
                // 9039 and 9040 both fall through to the PIN-error message.
                case 9040:
                    sErrorMsg = "[" + ErrorCode + "] PKCS#11 Pin 碼錯誤 ";
                    break;

                case 9043:
                    sErrorMsg = "[" + ErrorCode + "] PKCS#11 Pin Lock ";
                    break;

                case 9100:
                    sErrorMsg = "[" + ErrorCode + "] 物件不存在 ";
                    break;

                case 9101:
                    sErrorMsg = "[" + ErrorCode + "] 物件已存在 ";
                    break;

                case 9102:
                    sErrorMsg = "[" + ErrorCode + "] 物件發生問題(可能是因為一個以上) ";
                    break;

                // 9110 and 9111 both report a library load failure.
                case 9110:
                case 9111:
                    sErrorMsg = "[" + ErrorCode + "] Load Library 失敗 ";
                    break;

                case 9112:
                    sErrorMsg = "[" + ErrorCode + "] 找不到 slot ";
                    break;

                // Codes not listed get a generic message without the number, so the original code
                // does not appear in the logged text.
                default:
                    sErrorMsg = "其他錯誤,請參考元件手冊";
                    break;
            }

            return sErrorMsg;

        }
        #endregion

        #endregion

        #region "讀取憑證到期時間"
        /// <summary>
        /// Returns the not-after time of the certificate selected by _signid. Only _CAType "2"
        /// performs a lookup; any other type, or a nonzero native code, returns DateTime.MinValue,
        /// which callers can test for.
        /// </summary>
        private DateTime getCertGetNotAfter()
        {
            int rtn = 0;

            if (_CAType == "1")
            {
            }
            else if (_CAType == "2")
            {

                IntPtr proNameStr = IntPtr.Zero;
                // The subject is built from the trimmed _signid and the same fixed OU line CASign
                // uses, so testEkeySign, which signs with _signid, and this read select the same
                // subject.
                rtn = CGCAPI_GetUserCertificate("", "CN=" + _signid.Trim() + "\nOU=MELRATIX", 2, 128, out proNameStr);
                // If the call fails, proNameStr may stay zero and certConten becomes null, but it
                // is used only after the rtn check.
                string certConten = Marshal.PtrToStringAnsi(proNameStr);//憑證內容
                if (rtn == 0)
                {
                    StringBuilder sNotAfterTime = new StringBuilder(48);
                    // A StringBuilder is passed so the native call can write the not-after text
                    // into it.
                    rtn = CGCAPI_CertGetNotAfter(certConten, 0, sNotAfterTime);
                    if (rtn == 0)
                    {
                        string CACrtNotAfterDate = sNotAfterTime.ToString();
                        String stringDateTime = CACrtNotAfterDate.Substring(0, 4) + "/" + CACrtNotAfterDate.Substring(4, 2) + "/" + CACrtNotAfterDate.Substring(6, 2) + " " + CACrtNotAfterDate.Substring(8, 2) + ":" + CACrtNotAfterDate.Substring(10, 2) + ":" + CACrtNotAfterDate.Substring(12, 2);
                        // Reads the first 14 characters as YYYYMMDDhhmmss at offsets 0, 4, 6, 8,
                        // 10 and 12. Shorter text throws ArgumentOutOfRangeException, non-digits
                        // throw FormatException, and out-of-range parts make the DateTime
                        // constructor throw; none are caught here.
                        DateTime stringDate = new DateTime(int.Parse(CACrtNotAfterDate.Substring(0, 4)), int.Parse(CACrtNotAfterDate.Substring(4, 2)), int.Parse(CACrtNotAfterDate.Substring(6, 2)), int.Parse(CACrtNotAfterDate.Substring(8, 2)), int.Parse(CACrtNotAfterDate.Substring(10, 2)), int.Parse(CACrtNotAfterDate.Substring(12, 2)));
                        return stringDate;
                    }

                }

            }
            // Reached when the type is not "2" or either native call returns nonzero.
            return DateTime.MinValue;
        }
        /// <summary>
        /// Same lookup as getCertGetNotAfter but for a caller-supplied ID. The ID is used
        /// untrimmed, so surrounding spaces change the subject searched for.
        /// </summary>
        private DateTime getECCertGetNotAfter(string ID)
        {
            int rtn = 0;

            if (_CAType == "2")
            {

                IntPtr proNameStr = IntPtr.Zero;
                rtn = CGCAPI_GetUserCertificate("", "CN=" + ID + "\nOU=MELRATIX", 2, 128, out proNameStr);
                string certConten = Marshal.PtrToStringAnsi(proNameStr);//憑證內容
                if (rtn == 0)
                {
                    StringBuilder sNotAfterTime = new StringBuilder(48);
                    rtn = CGCAPI_CertGetNotAfter(certConten, 0, sNotAfterTime);
                    if (rtn == 0)
                    {
                        string CACrtNotAfterDate = sNotAfterTime.ToString();
                        String stringDateTime = CACrtNotAfterDate.Substring(0, 4) + "/" + CACrtNotAfterDate.Substring(4, 2) + "/" + CACrtNotAfterDate.Substring(6, 2) + " " + CACrtNotAfterDate.Substring(8, 2) + ":" + CACrtNotAfterDate.Substring(10, 2) + ":" + CACrtNotAfterDate.Substring(12, 2);
                        // Same fixed-offset parse as in getCertGetNotAfter, with the same
                        // exceptions for short or non-numeric text.
                        DateTime stringDate = new DateTime(int.Parse(CACrtNotAfterDate.Substring(0, 4)), int.Parse(CACrtNotAfterDate.Substring(4, 2)), int.Parse(CACrtNotAfterDate.Substring(6, 2)), int.Parse(CACrtNotAfterDate.Substring(8, 2)), int.Parse(CACrtNotAfterDate.Substring(10, 2)), int.Parse(CACrtNotAfterDate.Substring(12, 2)));
                        return stringDate;
                    }

                }

            }

            // Returned when _CAType is not "2" or either native call reports a nonzero code.
            return DateTime.MinValue;
        }
        #endregion
    }
}
