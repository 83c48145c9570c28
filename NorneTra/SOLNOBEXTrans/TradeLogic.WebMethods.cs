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

        /// <remarks/>
        public void WS_INIAsync(object userState) {
            if ((this.WS_INIOperationCompleted == null)) {
                this.WS_INIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWS_INIOperationCompleted);
            }
            this.InvokeAsync("WS_INI", new object[0], this.WS_INIOperationCompleted, userState);
        }
        
        private void OnWS_INIOperationCompleted(object arg) {
            if ((this.WS_INICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WS_INICompleted(this, new WS_INICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_getUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] WS_getUserInfo(string userid) {
            object[] results = this.Invoke("WS_getUserInfo", new object[] {
                        userid});
            return ((string[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetUserSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet WS_GetUserSetting(string userid) {
            object[] results = this.Invoke("WS_GetUserSetting", new object[] {
                        userid});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetCntsizeAll", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] WS_GetCntsizeAll() {
            object[] results = this.Invoke("WS_GetCntsizeAll", new object[0]);
            return ((string[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipINI", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipINI() {
            object[] results = this.Invoke("WS_GetSerialZipINI", new object[0]);
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipFLOW_GROUP", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipFLOW_GROUP() {
            object[] results = this.Invoke("WS_GetSerialZipFLOW_GROUP", new object[0]);
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipOrderReplyData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipOrderReplyData(string customerId, string customerDesc) {
            object[] results = this.Invoke("WS_GetSerialZipOrderReplyData", new object[] {
                        customerId,
                        customerDesc});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipOrderReplyDataSpeedy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipOrderReplyDataSpeedy(string customerId, string customerDesc) {
            object[] results = this.Invoke("WS_GetSerialZipOrderReplyDataSpeedy", new object[] {
                        customerId,
                        customerDesc});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipMatchReplyData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipMatchReplyData(string customerId, string customerDesc) {
            object[] results = this.Invoke("WS_GetSerialZipMatchReplyData", new object[] {
                        customerId,
                        customerDesc});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetSerialZipMatchDetailReplyData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] WS_GetSerialZipMatchDetailReplyData(string customerId, string customerDesc) {
            object[] results = this.Invoke("WS_GetSerialZipMatchDetailReplyData", new object[] {
                        customerId,
                        customerDesc});
            return ((byte[])(results[0]));
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
        
        private WS_GetSerialZipOrderReplyDataCompletedEventHandler WS_GetSerialZipOrderReplyDataCompletedHandler;
        
        private WS_getOrderReplyDataCompletedEventHandler WS_getOrderReplyDataCompletedHandler;
        
        private WS_GetSerialZipMatchReplyDataCompletedEventHandler WS_GetSerialZipMatchReplyDataCompletedHandler;
        
        private WS_getMatchReplyDataCompletedEventHandler WS_getMatchReplyDataCompletedHandler;
        
        private WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataCompletedHandler;
        
        private WS_getMatchDetailReplyDataCompletedEventHandler WS_getMatchDetailReplyDataCompletedHandler;
        
        private WS_getCollection_ConfigsCompletedEventHandler WS_getCollection_ConfigsCompletedHandler;
        
        private WS_deleteCollectionSetCompletedEventHandler WS_deleteCollectionSetCompletedHandler;
        
        private WS_setCollectionSetCompletedEventHandler WS_setCollectionSetCompletedHandler;
        
        private WS_ClosePriceCompletedEventHandler WS_ClosePriceCompletedHandler;
        
        private WS_MatchPriceCompletedEventHandler WS_MatchPriceCompletedHandler;
        
        private WS_setInfoTradeSetCompletedEventHandler WS_setInfoTradeSetCompletedHandler;
        
        private WS_getInfoTradeSetCompletedEventHandler WS_getInfoTradeSetCompletedHandler;
        
        private WS_getPositionCompletedEventHandler WS_getPositionCompletedHandler;
        
        private WS_getPositionDetailCompletedEventHandler WS_getPositionDetailCompletedHandler;
        
        private WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionCompletedHandler;
        
        private WS_getSOLNOBEXPositionCompletedEventHandler WS_getSOLNOBEXPositionCompletedHandler;
        
        private WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler;
        
        private WS_getSOLNOBEXPositionDetailCompletedEventHandler WS_getSOLNOBEXPositionDetailCompletedHandler;
        
        private WS_getEXECACCCompletedEventHandler WS_getEXECACCCompletedHandler;
        
        private WS_getChoseInfoDataCompletedEventHandler WS_getChoseInfoDataCompletedHandler;
        
        private WS_getProductSetCompletedEventHandler WS_getProductSetCompletedHandler;
        
        private WS_setProductSetCompletedEventHandler WS_setProductSetCompletedHandler;
        
        private WS_getWebservicesCompletedEventHandler WS_getWebservicesCompletedHandler;
        
        private WS_getPeriodCompletedEventHandler WS_getPeriodCompletedHandler;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_INICompletedEventHandler(object sender, WS_INICompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipINICompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetCntsizeAllCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetUserSettingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getUserInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getUserInfoVersionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getCollectionSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getConnectionListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMenuListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_setCollectionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getQueryDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void runExecuteNonQueryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void runExecuteNonQuery1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void runExecuteNonQuery2CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getAutByGroupDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getOptionDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getFutureDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipOrderReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getOrderReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipMatchReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchDetailReplyDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getCollection_ConfigsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_deleteCollectionSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_setCollectionSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_ClosePriceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_MatchPriceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_setInfoTradeSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getInfoTradeSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getPositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getPositionDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getSOLNOBEXPositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getSOLNOBEXPositionDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getEXECACCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getChoseInfoDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getProductSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_setProductSetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getWebservicesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getPeriodCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipOrderReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getOrderReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipMatchReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipMatchDetailReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchDetailReplyDataSpeedyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getSpeedyBakServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_QueryCATypeUrlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getRealHighLowPriceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getFirstMatchPriceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getRefferencePriceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchPriceDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchPriceDetailToTalCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchPriceMinDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchPriceMinDataTotalCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getMatchItemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getHMatchPriceDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getHMatchPriceDetailTotalCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getI140CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_setPasswordCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getVIPTradeIPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getClearDataTimeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_getFLOW_GROUPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void WS_GetSerialZipFLOW_GROUPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WS_INICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal WS_INICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
}
