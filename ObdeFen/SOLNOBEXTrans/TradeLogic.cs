/*
 * Declares completion events for the asynchronous calls of a SOAP client proxy that derives from
 * SoapHttpClientProtocol, and turns off the warning for public members that lack XML
 * documentation. Every event uses explicit add and remove accessors that only combine the given
 * delegate into its matching Handler member, or take it out. The events hold no other state and
 * need no call order. Subscribing never starts, cancels or waits on a request; it only changes who
 * is called when that field is invoked.
 */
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
                // If the field is still null, null plus value yields value itself, so the first
                // handler becomes the whole list. Adding A and then B gives the invocation list A,
                // B.
                this.WS_GetSerialZipOrderReplyDataCompletedHandler += value;
            }
            // Delegate -= removes the last matching occurrence only. Removing a handler that was
            // never added, or passing null, leaves the list unchanged and does not throw.
            remove {
                // With the list A, B, A, removing A drops the trailing A and leaves A, B. Removing
                // the only remaining handler sets the field back to null.
                this.WS_GetSerialZipOrderReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Same forwarding rule as above. Handlers run in the order they were added.
        /// </summary>
        public event WS_getOrderReplyDataCompletedEventHandler WS_getOrderReplyDataCompleted {
            add {
                // Adding null leaves the field unchanged, so a null subscription is ignored rather
                // than stored.
                this.WS_getOrderReplyDataCompletedHandler += value;
            }
            remove {
                this.WS_getOrderReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// A handler added after a completion was raised is not called for that earlier completion,
        /// because the accessor only edits the field and nothing is replayed.
        /// </summary>
        public event WS_GetSerialZipMatchReplyDataCompletedEventHandler WS_GetSerialZipMatchReplyDataCompleted {
            add {
                this.WS_GetSerialZipMatchReplyDataCompletedHandler += value;
            }
            remove {
                this.WS_GetSerialZipMatchReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Delegates are immutable, so += and -= build a new list and assign it to the field. Any
        /// copy of the field taken before the change still holds the old handlers.
        /// </summary>
        public event WS_getMatchReplyDataCompletedEventHandler WS_getMatchReplyDataCompleted {
            add {
                this.WS_getMatchReplyDataCompletedHandler += value;
            }
            remove {
                this.WS_getMatchReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// The SerialZip and plain variants of a call keep separate handler lists. A handler on one
        /// is not told when the other completes.
        /// </summary>
        public event WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataCompleted {
            add {
                this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler += value;
            }
            remove {
                this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Detail results have their own event, apart from WS_getMatchReplyDataCompleted, so a
        /// subscriber to the match reply alone does not hear about detail calls.
        /// </summary>
        public event WS_getMatchDetailReplyDataCompletedEventHandler WS_getMatchDetailReplyDataCompleted {
            add {
                this.WS_getMatchDetailReplyDataCompletedHandler += value;
            }
            remove {
                this.WS_getMatchDetailReplyDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Each event uses its own delegate type. A delegate instance built for another completed
        /// event cannot be added here, but a method group with a matching signature converts to
        /// this type.
        /// </summary>
        public event WS_getCollection_ConfigsCompletedEventHandler WS_getCollection_ConfigsCompleted {
            add {
                this.WS_getCollection_ConfigsCompletedHandler += value;
            }
            remove {
                this.WS_getCollection_ConfigsCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Delete and set operations on a collection set report through separate fields. A handler
        /// on WS_setCollectionSetCompleted is not called when a delete completes.
        /// </summary>
        public event WS_deleteCollectionSetCompletedEventHandler WS_deleteCollectionSetCompleted {
            add {
                this.WS_deleteCollectionSetCompletedHandler += value;
            }
            remove {
                this.WS_deleteCollectionSetCompletedHandler -= value;
            }
        }
        
        public event WS_setCollectionSetCompletedEventHandler WS_setCollectionSetCompleted {
            add {
                this.WS_setCollectionSetCompletedHandler += value;
            }
            remove {
                this.WS_setCollectionSetCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Close price and match price completions use separate fields, so each needs its own
        /// subscription.
        /// </summary>
        public event WS_ClosePriceCompletedEventHandler WS_ClosePriceCompleted {
            add {
                this.WS_ClosePriceCompletedHandler += value;
            }
            remove {
                this.WS_ClosePriceCompletedHandler -= value;
            }
        }
        
        public event WS_MatchPriceCompletedEventHandler WS_MatchPriceCompleted {
            add {
                this.WS_MatchPriceCompletedHandler += value;
            }
            remove {
                // As with every accessor here, removing a WS_MatchPriceCompleted handler leaves
                // the WS_ClosePriceCompleted list untouched.
                this.WS_MatchPriceCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Set and get of the info trade set keep distinct lists, the same split as the collection
        /// set pair above and the product set pair below.
        /// </summary>
        public event WS_setInfoTradeSetCompletedEventHandler WS_setInfoTradeSetCompleted {
            add {
                this.WS_setInfoTradeSetCompletedHandler += value;
            }
            remove {
                this.WS_setInfoTradeSetCompletedHandler -= value;
            }
        }
        
        public event WS_getInfoTradeSetCompletedEventHandler WS_getInfoTradeSetCompleted {
            add {
                this.WS_getInfoTradeSetCompletedHandler += value;
            }
            remove {
                this.WS_getInfoTradeSetCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Position and position detail completions are separate. One method can be attached to
        /// both only if it converts to each delegate type.
        /// </summary>
        public event WS_getPositionCompletedEventHandler WS_getPositionCompleted {
            add {
                this.WS_getPositionCompletedHandler += value;
            }
            remove {
                this.WS_getPositionCompletedHandler -= value;
            }
        }
        
        public event WS_getPositionDetailCompletedEventHandler WS_getPositionDetailCompleted {
            add {
                this.WS_getPositionDetailCompletedHandler += value;
            }
            remove {
                this.WS_getPositionDetailCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// The SOLNOBEX position events are separate from WS_getPositionCompleted and
        /// WS_getPositionDetailCompleted. Subscribe to the one matching the call that was started.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionCompleted {
            add {
                this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler += value;
            }
            remove {
                this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler -= value;
            }
        }
        
        public event WS_getSOLNOBEXPositionCompletedEventHandler WS_getSOLNOBEXPositionCompleted {
            add {
                this.WS_getSOLNOBEXPositionCompletedHandler += value;
            }
            remove {
                this.WS_getSOLNOBEXPositionCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// There are four SOLNOBEX position events: the SerialZip and plain forms of both position
        /// and position detail. Each one is backed by its own field.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionDetailCompleted {
            add {
                this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler += value;
            }
            remove {
                this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler -= value;
            }
        }
        
        public event WS_getSOLNOBEXPositionDetailCompletedEventHandler WS_getSOLNOBEXPositionDetailCompleted {
            add {
                this.WS_getSOLNOBEXPositionDetailCompletedHandler += value;
            }
            remove {
                // Removal matches on the delegate's target and method. A lambda written out again
                // is a different method and is not found, so the handler that was added stays
                // subscribed.
                this.WS_getSOLNOBEXPositionDetailCompletedHandler -= value;
            }
        }
        
        public event WS_getEXECACCCompletedEventHandler WS_getEXECACCCompleted {
            add {
                this.WS_getEXECACCCompletedHandler += value;
            }
            remove {
                this.WS_getEXECACCCompletedHandler -= value;
            }
        }
        
        public event WS_getChoseInfoDataCompletedEventHandler WS_getChoseInfoDataCompleted {
            add {
                this.WS_getChoseInfoDataCompletedHandler += value;
            }
            remove {
                this.WS_getChoseInfoDataCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// Product set get and set completions are split the same way as the collection set and
        /// info trade set pairs.
        /// </summary>
        public event WS_getProductSetCompletedEventHandler WS_getProductSetCompleted {
            add {
                this.WS_getProductSetCompletedHandler += value;
            }
            remove {
                this.WS_getProductSetCompletedHandler -= value;
            }
        }
        
        public event WS_setProductSetCompletedEventHandler WS_setProductSetCompleted {
            add {
                this.WS_setProductSetCompletedHandler += value;
            }
            remove {
                this.WS_setProductSetCompletedHandler -= value;
            }
        }
        
        public event WS_getWebservicesCompletedEventHandler WS_getWebservicesCompleted {
            add {
                this.WS_getWebservicesCompletedHandler += value;
            }
            remove {
                this.WS_getWebservicesCompletedHandler -= value;
            }
        }
        
        /// <summary>
        /// When every handler has been removed from an event, its field is null. Any code that
        /// invokes the field must therefore check for null first.
        /// </summary>
        public event WS_getPeriodCompletedEventHandler WS_getPeriodCompleted {
            add {
                this.WS_getPeriodCompletedHandler += value;
            }
            remove {
                this.WS_getPeriodCompletedHandler -= value;
            }
        }

        /// <summary>
        /// The Speedy variant has its own field. Handlers on WS_GetSerialZipOrderReplyDataCompleted
        /// are not invoked for it.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataSpeedyCompletedEventHandler WS_GetSerialZipOrderReplyDataSpeedyCompleted {
            // Removing a handler here leaves any handler on the non-Speedy order reply event in
            // place, and adding one here does not subscribe it there.
            add {
                this.WS_GetSerialZipOrderReplyDataSpeedyCompletedHandler += value;
            }
            remove {
                this.WS_GetSerialZipOrderReplyDataSpeedyCompletedHandler -= value;
            }
        }
    }
}
