namespace NorneTra.SOLNOBEXTrans {
    public partial class TradeLogic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each event fires when its matching asynchronous call finishes; with no handler attached,
        /// the result is dropped.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataSpeedyCompletedEventHandler WS_GetSerialZipOrderReplyDataSpeedyCompleted;
        
        public event WS_getOrderReplyDataSpeedyCompletedEventHandler WS_getOrderReplyDataSpeedyCompleted;
        
        public event WS_GetSerialZipMatchReplyDataSpeedyCompletedEventHandler WS_GetSerialZipMatchReplyDataSpeedyCompleted;
        
        public event WS_getMatchReplyDataSpeedyCompletedEventHandler WS_getMatchReplyDataSpeedyCompleted;
        
        public event WS_GetSerialZipMatchDetailReplyDataSpeedyCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataSpeedyCompleted;
        
        public event WS_getMatchDetailReplyDataSpeedyCompletedEventHandler WS_getMatchDetailReplyDataSpeedyCompleted;
        
        public event WS_getSpeedyBakServerCompletedEventHandler WS_getSpeedyBakServerCompleted;
        
        public event WS_QueryCATypeUrlCompletedEventHandler WS_QueryCATypeUrlCompleted;
        
        public event WS_getRealHighLowPriceCompletedEventHandler WS_getRealHighLowPriceCompleted;
        
        public event WS_getFirstMatchPriceCompletedEventHandler WS_getFirstMatchPriceCompleted;
        
        public event WS_getRefferencePriceCompletedEventHandler WS_getRefferencePriceCompleted;
        
        public event WS_getMatchPriceDetailCompletedEventHandler WS_getMatchPriceDetailCompleted;
        
        public event WS_getMatchPriceDetailToTalCountCompletedEventHandler WS_getMatchPriceDetailToTalCountCompleted;
        
        public event WS_getMatchPriceMinDataCompletedEventHandler WS_getMatchPriceMinDataCompleted;
        
        public event WS_getMatchPriceMinDataTotalCountCompletedEventHandler WS_getMatchPriceMinDataTotalCountCompleted;
        
        public event WS_getMatchItemCompletedEventHandler WS_getMatchItemCompleted;
        
        public event WS_getHMatchPriceDetailCompletedEventHandler WS_getHMatchPriceDetailCompleted;
        
        public event WS_getHMatchPriceDetailTotalCountCompletedEventHandler WS_getHMatchPriceDetailTotalCountCompleted;
        
        public event WS_getI140CompletedEventHandler WS_getI140Completed;
        
        public event WS_setPasswordCompletedEventHandler WS_setPasswordCompleted;
        
        public event WS_getVIPTradeIPCompletedEventHandler WS_getVIPTradeIPCompleted;
        
        public event WS_getClearDataTimeCompletedEventHandler WS_getClearDataTimeCompleted;
        
        public event WS_getFLOW_GROUPCompletedEventHandler WS_getFLOW_GROUPCompleted;
        
        public event WS_GetSerialZipFLOW_GROUPCompletedEventHandler WS_GetSerialZipFLOW_GROUPCompleted;
        
        /// <summary>
        /// The SOAP action URI and both namespaces must match the service's WSDL exactly; a
        /// mismatch makes the server reject the call or return a body that deserializes to null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_INI", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet WS_INI() {
            // Invoke sends the request synchronously and blocks until the reply arrives or the
            // protocol's Timeout elapses, throwing a SoapException or WebException on failure. No
            // parameters are sent, so the argument array is empty.
            object[] results = this.Invoke("WS_INI", new object[0]);
            // The wrapped response carries a single return value at index 0; the cast throws if
            // the service returns anything other than a DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The reply is reported through a completion event rather than returned, so handlers must
        /// be attached before calling.
        /// </summary>
        public void WS_INIAsync() {
            // Passing null as the user state means overlapping calls cannot be told apart in the
            // completion handler.
            this.WS_INIAsync(null);
        }
    }
}
