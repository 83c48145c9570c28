#pragma warning disable 1591

namespace ObdeFen.SOLNOBEXTrans {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TradeLogic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each event forwards to its own delegate field, so adding or removing a handler here
        /// touches no other event. Delegate += appends, so subscribing the same handler twice makes
        /// it run twice per completion.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataCompletedEventHandler WS_GetSerialZipOrderReplyDataCompleted {
            add {
                this.w += value;
            }
            // Delegate -= removes the last matching occurrence only. Removing a handler that was
            // never added, or passing null, leaves the list unchanged and does not throw.
            remove {
                this.w -= value;
            }
        }
        
        /// <summary>
        /// Same forwarding rule as above. Handlers on x run in the order they were added.
        /// </summary>
        public event WS_getOrderReplyDataCompletedEventHandler WS_getOrderReplyDataCompleted {
            add {
                this.x += value;
            }
            remove {
                this.x -= value;
            }
        }
        
        public event WS_GetSerialZipMatchReplyDataCompletedEventHandler WS_GetSerialZipMatchReplyDataCompleted {
            add {
                this.y += value;
            }
            remove {
                this.y -= value;
            }
        }
        
        public event WS_getMatchReplyDataCompletedEventHandler WS_getMatchReplyDataCompleted {
            add {
                this.z += value;
            }
            remove {
                this.z -= value;
            }
        }
        
        /// <summary>
        /// The SerialZip and plain variants of a call keep separate handler lists. A handler on one
        /// is not told when the other completes.
        /// </summary>
        public event WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataCompleted {
            add {
                this.aa += value;
            }
            remove {
                this.aa -= value;
            }
        }
        
        public event WS_getMatchDetailReplyDataCompletedEventHandler WS_getMatchDetailReplyDataCompleted {
            add {
                this.ab += value;
            }
            remove {
                this.ab -= value;
            }
        }
        
        public event WS_getCollection_ConfigsCompletedEventHandler WS_getCollection_ConfigsCompleted {
            add {
                this.ac += value;
            }
            remove {
                this.ac -= value;
            }
        }
        
        public event WS_deleteCollectionSetCompletedEventHandler WS_deleteCollectionSetCompleted {
            add {
                this.ad += value;
            }
            remove {
                this.ad -= value;
            }
        }
        
        public event WS_setCollectionSetCompletedEventHandler WS_setCollectionSetCompleted {
            add {
                this.ae += value;
            }
            remove {
                this.ae -= value;
            }
        }
        
        /// <summary>
        /// Close price and match price completions use separate fields (af, ag), so each needs its
        /// own subscription.
        /// </summary>
        public event WS_ClosePriceCompletedEventHandler WS_ClosePriceCompleted {
            add {
                this.af += value;
            }
            remove {
                this.af -= value;
            }
        }
        
        public event WS_MatchPriceCompletedEventHandler WS_MatchPriceCompleted {
            add {
                this.ag += value;
            }
            remove {
                this.ag -= value;
            }
        }
        
        public event WS_setInfoTradeSetCompletedEventHandler WS_setInfoTradeSetCompleted {
            add {
                this.ah += value;
            }
            remove {
                this.ah -= value;
            }
        }
        
        public event WS_getInfoTradeSetCompletedEventHandler WS_getInfoTradeSetCompleted {
            add {
                this.ai += value;
            }
            remove {
                this.ai -= value;
            }
        }
        
        public event WS_getPositionCompletedEventHandler WS_getPositionCompleted {
            add {
                this.aj += value;
            }
            remove {
                this.aj -= value;
            }
        }
        
        public event WS_getPositionDetailCompletedEventHandler WS_getPositionDetailCompleted {
            add {
                this.ak += value;
            }
            remove {
                this.ak -= value;
            }
        }
        
        /// <summary>
        /// The SOLNOBEX position events are separate from WS_getPositionCompleted and
        /// WS_getPositionDetailCompleted. Subscribe to the one matching the call that was started.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionCompleted {
            add {
                this.al += value;
            }
            remove {
                this.al -= value;
            }
        }
        
        public event WS_getSOLNOBEXPositionCompletedEventHandler WS_getSOLNOBEXPositionCompleted {
            add {
                this.am += value;
            }
            remove {
                this.am -= value;
            }
        }
        
        public event WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionDetailCompleted {
            add {
                this.an += value;
            }
            remove {
                this.an -= value;
            }
        }
        
        public event WS_getSOLNOBEXPositionDetailCompletedEventHandler WS_getSOLNOBEXPositionDetailCompleted {
            add {
                this.ao += value;
            }
            remove {
                this.ao -= value;
            }
        }
        
        public event WS_getEXECACCCompletedEventHandler WS_getEXECACCCompleted {
            add {
                this.ap += value;
            }
            remove {
                this.ap -= value;
            }
        }
        
        public event WS_getChoseInfoDataCompletedEventHandler WS_getChoseInfoDataCompleted {
            add {
                this.aq += value;
            }
            remove {
                this.aq -= value;
            }
        }
        
        public event WS_getProductSetCompletedEventHandler WS_getProductSetCompleted {
            add {
                this.ar += value;
            }
            remove {
                this.ar -= value;
            }
        }
        
        /// <summary>
        /// WS_setProductSetCompleted forwards to field at, not to the next letter after ar. Keep
        /// that field name when changing this accessor.
        /// </summary>
        public event WS_setProductSetCompletedEventHandler WS_setProductSetCompleted {
            add {
                this.at += value;
            }
            remove {
                this.at -= value;
            }
        }
        
        public event WS_getWebservicesCompletedEventHandler WS_getWebservicesCompleted {
            add {
                this.au += value;
            }
            remove {
                this.au -= value;
            }
        }
        
        public event WS_getPeriodCompletedEventHandler WS_getPeriodCompleted {
            add {
                this.av += value;
            }
            remove {
                this.av -= value;
            }
        }

        /// <summary>
        /// The Speedy variant has its own field aw. Handlers on
        /// WS_GetSerialZipOrderReplyDataCompleted are not invoked for it.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataSpeedyCompletedEventHandler WS_GetSerialZipOrderReplyDataSpeedyCompleted {
            add {
                this.aw += value;
            }
            remove {
                this.aw -= value;
            }
        }
    }
}
