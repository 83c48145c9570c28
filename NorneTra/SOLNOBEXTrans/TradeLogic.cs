namespace NorneTra.SOLNOBEXTrans {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TradeLogicSoap", Namespace="http://tempuri.org/")]
    public partial class TradeLogic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback WS_INIOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipINIOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetCntsizeAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetUserSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getUserInfoVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getCollectionSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getConnectionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMenuListOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_setCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getQueryDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback runExecuteNonQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback runExecuteNonQuery1OperationCompleted;
        
        private System.Threading.SendOrPostCallback runExecuteNonQuery2OperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getAutByGroupDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getOptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getFutureDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipOrderReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getOrderReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipMatchReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipMatchDetailReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchDetailReplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getCollection_ConfigsOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_deleteCollectionSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_setCollectionSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_ClosePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_MatchPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_setInfoTradeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getInfoTradeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getPositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getPositionDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipSOLNOBEXPositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getSOLNOBEXPositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipSOLNOBEXPositionDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getSOLNOBEXPositionDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getEXECACCOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getChoseInfoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getProductSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_setProductSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getWebservicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipOrderReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getOrderReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipMatchReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipMatchDetailReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchDetailReplyDataSpeedyOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getSpeedyBakServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_QueryCATypeUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getRealHighLowPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getFirstMatchPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getRefferencePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchPriceDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchPriceDetailToTalCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchPriceMinDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchPriceMinDataTotalCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getMatchItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getHMatchPriceDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getHMatchPriceDetailTotalCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getI140OperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_setPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getVIPTradeIPOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getClearDataTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_getFLOW_GROUPOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_GetSerialZipFLOW_GROUPOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public TradeLogic() {
            this.Url = global::NorneTra.Properties.Settings.Default.ObdeFen_SOLNOBEXTrans_TradeLogic;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event WS_INICompletedEventHandler WS_INICompleted;

        /// <remarks/>
        public event WS_GetSerialZipINICompletedEventHandler WS_GetSerialZipINICompleted;
        /// <remarks/>
        public event WS_GetCntsizeAllCompletedEventHandler WS_GetCntsizeAllCompleted;

        /// <remarks/>
        public event WS_GetUserSettingCompletedEventHandler WS_GetUserSettingCompleted;

        /// <remarks/>
        public event WS_getUserInfoCompletedEventHandler WS_getUserInfoCompleted;

        /// <remarks/>
        public event WS_getUserInfoVersionCompletedEventHandler WS_getUserInfoVersionCompleted;

        /// <remarks/>
        public event WS_getCollectionSetCompletedEventHandler WS_getCollectionSetCompleted;

        /// <remarks/>
        public event WS_getConnectionListCompletedEventHandler WS_getConnectionListCompleted;
        /// <remarks/>
        public event WS_getMenuListCompletedEventHandler WS_getMenuListCompleted;

        /// <remarks/>
        public event WS_setCollectionCompletedEventHandler WS_setCollectionCompleted;

        /// <remarks/>
        public event WS_getQueryDataCompletedEventHandler WS_getQueryDataCompleted;

        /// <remarks/>
        public event runExecuteNonQueryCompletedEventHandler runExecuteNonQueryCompleted;

        /// <remarks/>
        public event runExecuteNonQuery1CompletedEventHandler runExecuteNonQuery1Completed;
        /// <remarks/>
        public event runExecuteNonQuery2CompletedEventHandler runExecuteNonQuery2Completed;
        
        /// <remarks/>
        public event WS_getAutByGroupDataCompletedEventHandler WS_getAutByGroupDataCompleted;

        /// <remarks/>
        public event WS_getOptionDataCompletedEventHandler WS_getOptionDataCompleted;
        /// <remarks/>
        public event WS_getFutureDataCompletedEventHandler WS_getFutureDataCompleted;
    }
}
