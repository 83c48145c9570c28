namespace NorneTra.SOLNOBEXTrans {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TradeLogic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The event's add and remove accessors never lock. Each one reads its backing field,
        /// builds a new delegate, and publishes it with a compare-and-swap. Delegates are
        /// immutable, so Combine and Remove always return a new invocation list rather than
        /// changing the one stored in the field. A thread that is raising the event and already
        /// holds the old list keeps invoking it unchanged while subscribers come and go.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataCompletedEventHandler WS_GetSerialZipOrderReplyDataCompleted {
            add {
                // handler2 is the snapshot the new list is computed from. handler is what the
                // field held at the moment of the exchange. The loop ends only when the two
                // compare equal, meaning no other thread changed the field between the read and the
                // write.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler2;
                // This is a plain read of the field with no barrier. If it is stale, the
                // CompareExchange below fails and returns the current value, and the next pass
                // starts from that value.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler = this.WS_GetSerialZipOrderReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // Combine with a null handler2 returns value itself. The first subscriber
                    // therefore becomes the whole list. Combine with a null value returns
                    // handler2, so adding null leaves the list unchanged and the loop still ends.
                    // The cast is needed because Combine is typed as Delegate.
                    WS_GetSerialZipOrderReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipOrderReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange stores handler3 only if the field still equals handler2, and
                    // it always returns the previous contents of the field. Under contention
                    // handler3 is thrown away and rebuilt from the fresh value. Without this retry,
                    // two concurrent adds could each overwrite the other and lose a subscriber.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipOrderReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Removal mirrors add. It recomputes from the current field on every pass, so a
            // concurrent add is never undone by a stale write.
            remove {
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler2;
                // This is the same unsynchronised snapshot of the field. A stale read only costs
                // one extra pass.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler = this.WS_GetSerialZipOrderReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // Remove drops the last occurrence of value's invocation list from handler2. If
                    // the same handler was added twice, one remove leaves one copy. If value is not
                    // subscribed, or handler2 is null, the result equals handler2 and the exchange
                    // writes back what was already there. Removing the only subscriber yields null,
                    // so the field is null again and raising the event must check for null.
                    WS_GetSerialZipOrderReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipOrderReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // handler3 is published only if no other thread touched the field since the
                    // snapshot. Otherwise the loop retries with the value CompareExchange returned.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipOrderReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This uses the same lock-free compare-and-swap pattern as the event above, with the
        /// backing field as its only store. Adding the same handler twice makes it run twice per
        /// completion.
        /// </summary>
        public event WS_getOrderReplyDataCompletedEventHandler WS_getOrderReplyDataCompleted {
            add {
                WS_getOrderReplyDataCompletedEventHandler handler2;
                WS_getOrderReplyDataCompletedEventHandler handler = this.WS_getOrderReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // A null field means no subscribers yet, and Combine then returns value
                    // unchanged.
                    WS_getOrderReplyDataCompletedEventHandler handler3 = ((WS_getOrderReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The loop retries whenever another thread replaced the field after it was
                    // read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getOrderReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getOrderReplyDataCompletedEventHandler handler2;
                WS_getOrderReplyDataCompletedEventHandler handler = this.WS_getOrderReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // An unknown or null value leaves the field as it was. Removing the last
                    // handler sets the field to null.
                    WS_getOrderReplyDataCompletedEventHandler handler3 = ((WS_getOrderReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getOrderReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap subscription for the backing field. Every change builds a
        /// new list and publishes it only if the field still holds the snapshot.
        /// </summary>
        public event WS_GetSerialZipMatchReplyDataCompletedEventHandler WS_GetSerialZipMatchReplyDataCompleted {
            add {
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler = this.WS_GetSerialZipMatchReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    WS_GetSerialZipMatchReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange returns the prior field value. A mismatch with handler2
                    // forces a rebuild from that value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipMatchReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler = this.WS_GetSerialZipMatchReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // Remove leaves the field untouched when value is not in the list. It takes out
                    // only the last matching occurrence.
                    WS_GetSerialZipMatchReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipMatchReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for the backing field use the same retry loop. Concurrent add and remove
        /// calls on this event cannot lose one another's change.
        /// </summary>
        public event WS_getMatchReplyDataCompletedEventHandler WS_getMatchReplyDataCompleted {
            add {
                WS_getMatchReplyDataCompletedEventHandler handler2;
                WS_getMatchReplyDataCompletedEventHandler handler = this.WS_getMatchReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getMatchReplyDataCompletedEventHandler handler3 = ((WS_getMatchReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The write takes effect only if the field still equals the list this pass
                    // combined from.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getMatchReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getMatchReplyDataCompletedEventHandler handler2;
                WS_getMatchReplyDataCompletedEventHandler handler = this.WS_getMatchReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // When the last handler is removed, the field becomes null.
                    WS_getMatchReplyDataCompletedEventHandler handler3 = ((WS_getMatchReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getMatchReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the lock-free accessor pair for the backing field. A raise already in progress
        /// keeps the list it read, because each change installs a new delegate.
        /// </summary>
        public event WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataCompleted {
            add {
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler = this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Losing the race to another thread returns the newer field value, and the loop
                    // combines again from it.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler = this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // Removal is by the last occurrence. Duplicates added earlier need one remove
                    // each.
                    WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipMatchDetailReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field is updated only through this compare-and-swap loop and is never
        /// locked.
        /// </summary>
        public event WS_getMatchDetailReplyDataCompletedEventHandler WS_getMatchDetailReplyDataCompleted {
            add {
                WS_getMatchDetailReplyDataCompletedEventHandler handler2;
                WS_getMatchDetailReplyDataCompletedEventHandler handler = this.WS_getMatchDetailReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_getMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The store succeeds only if the field is unchanged since handler2 was taken.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getMatchDetailReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getMatchDetailReplyDataCompletedEventHandler handler2;
                WS_getMatchDetailReplyDataCompletedEventHandler handler = this.WS_getMatchDetailReplyDataCompletedHandler;
                do {
                    handler2 = handler;
                    // A handler that was never added leaves the field unchanged, and the loop exits
                    // on its first pass.
                    WS_getMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_getMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getMatchDetailReplyDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The same pattern applies to the backing field. Any writer to the field outside these
        /// accessors would also have to use CompareExchange, or concurrent subscriptions could be
        /// lost.
        /// </summary>
        public event WS_getCollection_ConfigsCompletedEventHandler WS_getCollection_ConfigsCompleted {
            add {
                WS_getCollection_ConfigsCompletedEventHandler handler2;
                WS_getCollection_ConfigsCompletedEventHandler handler = this.WS_getCollection_ConfigsCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getCollection_ConfigsCompletedEventHandler handler3 = ((WS_getCollection_ConfigsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // On a failed exchange, the value returned here seeds the next attempt.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getCollection_ConfigsCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getCollection_ConfigsCompletedEventHandler handler2;
                WS_getCollection_ConfigsCompletedEventHandler handler = this.WS_getCollection_ConfigsCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the sole subscriber stores null into the field.
                    WS_getCollection_ConfigsCompletedEventHandler handler3 = ((WS_getCollection_ConfigsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getCollection_ConfigsCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field is guarded by the same optimistic retry rather than a lock. Handlers
        /// may run on whatever thread raises the event while others subscribe.
        /// </summary>
        public event WS_deleteCollectionSetCompletedEventHandler WS_deleteCollectionSetCompleted {
            add {
                WS_deleteCollectionSetCompletedEventHandler handler2;
                WS_deleteCollectionSetCompletedEventHandler handler = this.WS_deleteCollectionSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_deleteCollectionSetCompletedEventHandler handler3 = ((WS_deleteCollectionSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is replaced only if it still holds handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_deleteCollectionSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_deleteCollectionSetCompletedEventHandler handler2;
                WS_deleteCollectionSetCompletedEventHandler handler = this.WS_deleteCollectionSetCompletedHandler;
                do {
                    handler2 = handler;
                    // Remove returns handler2 unchanged when value is absent, so an extra
                    // unsubscribe does no harm.
                    WS_deleteCollectionSetCompletedEventHandler handler3 = ((WS_deleteCollectionSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_deleteCollectionSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free add and remove accessors for the backing field, following the
        /// same compare-and-swap rule.
        /// </summary>
        public event WS_setCollectionSetCompletedEventHandler WS_setCollectionSetCompleted {
            add {
                WS_setCollectionSetCompletedEventHandler handler2;
                WS_setCollectionSetCompletedEventHandler handler = this.WS_setCollectionSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_setCollectionSetCompletedEventHandler handler3 = ((WS_setCollectionSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A concurrent change to the field makes this exchange fail, and the combine is
                    // redone.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setCollectionSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setCollectionSetCompletedEventHandler handler2;
                WS_setCollectionSetCompletedEventHandler handler = this.WS_setCollectionSetCompletedHandler;
                do {
                    handler2 = handler;
                    // Each remove drops one occurrence, the last one in the list.
                    WS_setCollectionSetCompletedEventHandler handler3 = ((WS_setCollectionSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setCollectionSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field uses the same retry loop. Ordering between concurrent subscribers is
        /// whatever order their exchanges succeed in.
        /// </summary>
        public event WS_ClosePriceCompletedEventHandler WS_ClosePriceCompleted {
            add {
                WS_ClosePriceCompletedEventHandler handler2;
                WS_ClosePriceCompletedEventHandler handler = this.WS_ClosePriceCompletedHandler;
                do {
                    handler2 = handler;
                    WS_ClosePriceCompletedEventHandler handler3 = ((WS_ClosePriceCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The exchange publishes handler3 only against an unchanged field.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_ClosePriceCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_ClosePriceCompletedEventHandler handler2;
                WS_ClosePriceCompletedEventHandler handler = this.WS_ClosePriceCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the final subscriber leaves the field null.
                    WS_ClosePriceCompletedEventHandler handler3 = ((WS_ClosePriceCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_ClosePriceCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for the backing field are made atomic by compare-and-swap, not by a lock.
        /// </summary>
        public event WS_MatchPriceCompletedEventHandler WS_MatchPriceCompleted {
            add {
                WS_MatchPriceCompletedEventHandler handler2;
                WS_MatchPriceCompletedEventHandler handler = this.WS_MatchPriceCompletedHandler;
                do {
                    handler2 = handler;
                    WS_MatchPriceCompletedEventHandler handler3 = ((WS_MatchPriceCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch with handler2 means another thread won the race, and the loop
                    // retries from the returned value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_MatchPriceCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_MatchPriceCompletedEventHandler handler2;
                WS_MatchPriceCompletedEventHandler handler = this.WS_MatchPriceCompletedHandler;
                do {
                    handler2 = handler;
                    // A null or unknown value leaves the field as it was.
                    WS_MatchPriceCompletedEventHandler handler3 = ((WS_MatchPriceCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_MatchPriceCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field follows the same lock-free pattern. Duplicate adds produce duplicate
        /// invocations.
        /// </summary>
        public event WS_setInfoTradeSetCompletedEventHandler WS_setInfoTradeSetCompleted {
            add {
                WS_setInfoTradeSetCompletedEventHandler handler2;
                WS_setInfoTradeSetCompletedEventHandler handler = this.WS_setInfoTradeSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_setInfoTradeSetCompletedEventHandler handler3 = ((WS_setInfoTradeSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is written only if it still equals the snapshot.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setInfoTradeSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setInfoTradeSetCompletedEventHandler handler2;
                WS_setInfoTradeSetCompletedEventHandler handler = this.WS_setInfoTradeSetCompletedHandler;
                do {
                    handler2 = handler;
                    // One remove takes out only the last matching entry.
                    WS_setInfoTradeSetCompletedEventHandler handler3 = ((WS_setInfoTradeSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setInfoTradeSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap subscription for the backing field.
        /// </summary>
        public event WS_getInfoTradeSetCompletedEventHandler WS_getInfoTradeSetCompleted {
            add {
                WS_getInfoTradeSetCompletedEventHandler handler2;
                WS_getInfoTradeSetCompletedEventHandler handler = this.WS_getInfoTradeSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getInfoTradeSetCompletedEventHandler handler3 = ((WS_getInfoTradeSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A failed exchange returns the current field value for the next pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getInfoTradeSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getInfoTradeSetCompletedEventHandler handler2;
                WS_getInfoTradeSetCompletedEventHandler handler = this.WS_getInfoTradeSetCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the last handler sets the field to null.
                    WS_getInfoTradeSetCompletedEventHandler handler3 = ((WS_getInfoTradeSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getInfoTradeSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field is changed only through this retry loop. Each successful pass installs
        /// a new immutable delegate.
        /// </summary>
        public event WS_getPositionCompletedEventHandler WS_getPositionCompleted {
            add {
                WS_getPositionCompletedEventHandler handler2;
                WS_getPositionCompletedEventHandler handler = this.WS_getPositionCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getPositionCompletedEventHandler handler3 = ((WS_getPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // This succeeds only when the field has not moved since it was read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPositionCompletedEventHandler handler2;
                WS_getPositionCompletedEventHandler handler = this.WS_getPositionCompletedHandler;
                do {
                    handler2 = handler;
                    // Remove on an empty field returns null and the loop ends at once.
                    WS_getPositionCompletedEventHandler handler3 = ((WS_getPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for the backing field, using the same rules as the
        /// events above.
        /// </summary>
        public event WS_getPositionDetailCompletedEventHandler WS_getPositionDetailCompleted {
            add {
                WS_getPositionDetailCompletedEventHandler handler2;
                WS_getPositionDetailCompletedEventHandler handler = this.WS_getPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getPositionDetailCompletedEventHandler handler3 = ((WS_getPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A lost race returns the newer field value, and the combine is repeated
                    // against it.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPositionDetailCompletedEventHandler handler2;
                WS_getPositionDetailCompletedEventHandler handler = this.WS_getPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    // The last occurrence of value is dropped. Anything not subscribed is ignored.
                    WS_getPositionDetailCompletedEventHandler handler3 = ((WS_getPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field uses the same optimistic compare-and-swap. No lock is held while
        /// handlers are added or removed.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionCompleted {
            add {
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler = this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler;
                do {
                    handler2 = handler;
                    WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is replaced only if it still holds handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler = this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the only subscriber leaves the field null.
                    WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipSOLNOBEXPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for the backing field keep the same guarantee: concurrent changes are
        /// retried, not lost.
        /// </summary>
        public event WS_getSOLNOBEXPositionCompletedEventHandler WS_getSOLNOBEXPositionCompleted {
            add {
                WS_getSOLNOBEXPositionCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionCompletedEventHandler handler = this.WS_getSOLNOBEXPositionCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch forces another pass from the field value just returned.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getSOLNOBEXPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getSOLNOBEXPositionCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionCompletedEventHandler handler = this.WS_getSOLNOBEXPositionCompletedHandler;
                do {
                    handler2 = handler;
                    // A value not in the list leaves the field unchanged.
                    WS_getSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getSOLNOBEXPositionCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap add and remove for the backing field.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionDetailCompleted {
            add {
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler = this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is written only when unchanged since the snapshot.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler = this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    // Each call removes one occurrence, the last one.
                    WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_GetSerialZipSOLNOBEXPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field follows the same lock-free pattern as every other event in this class.
        /// </summary>
        public event WS_getSOLNOBEXPositionDetailCompletedEventHandler WS_getSOLNOBEXPositionDetailCompleted {
            add {
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler = this.WS_getSOLNOBEXPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Another thread's change to the field makes this pass retry.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getSOLNOBEXPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler = this.WS_getSOLNOBEXPositionDetailCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the final handler sets the field to null.
                    WS_getSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getSOLNOBEXPositionDetailCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for the backing field.
        /// </summary>
        public event WS_getEXECACCCompletedEventHandler WS_getEXECACCCompleted {
            add {
                WS_getEXECACCCompletedEventHandler handler2;
                WS_getEXECACCCompletedEventHandler handler = this.WS_getEXECACCCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getEXECACCCompletedEventHandler handler3 = ((WS_getEXECACCCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The exchange succeeds only against an unchanged field.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getEXECACCCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getEXECACCCompletedEventHandler handler2;
                WS_getEXECACCCompletedEventHandler handler = this.WS_getEXECACCCompletedHandler;
                do {
                    handler2 = handler;
                    // An absent value leaves the field as it is.
                    WS_getEXECACCCompletedEventHandler handler3 = ((WS_getEXECACCCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getEXECACCCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field is updated by the same compare-and-swap loop. Duplicate subscriptions
        /// each fire.
        /// </summary>
        public event WS_getChoseInfoDataCompletedEventHandler WS_getChoseInfoDataCompleted {
            add {
                WS_getChoseInfoDataCompletedEventHandler handler2;
                WS_getChoseInfoDataCompletedEventHandler handler = this.WS_getChoseInfoDataCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getChoseInfoDataCompletedEventHandler handler3 = ((WS_getChoseInfoDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A failed exchange returns the current field value for the retry.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getChoseInfoDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getChoseInfoDataCompletedEventHandler handler2;
                WS_getChoseInfoDataCompletedEventHandler handler = this.WS_getChoseInfoDataCompletedHandler;
                do {
                    handler2 = handler;
                    // Only the last matching occurrence is removed from the field.
                    WS_getChoseInfoDataCompletedEventHandler handler3 = ((WS_getChoseInfoDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getChoseInfoDataCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the optimistic, lock-free subscription for the backing field.
        /// </summary>
        public event WS_getProductSetCompletedEventHandler WS_getProductSetCompleted {
            add {
                WS_getProductSetCompletedEventHandler handler2;
                WS_getProductSetCompletedEventHandler handler = this.WS_getProductSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getProductSetCompletedEventHandler handler3 = ((WS_getProductSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is replaced only if it still equals handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getProductSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getProductSetCompletedEventHandler handler2;
                WS_getProductSetCompletedEventHandler handler = this.WS_getProductSetCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the sole subscriber stores null in the field.
                    WS_getProductSetCompletedEventHandler handler3 = ((WS_getProductSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getProductSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field follows the same compare-and-swap pattern.
        /// </summary>
        public event WS_setProductSetCompletedEventHandler WS_setProductSetCompleted {
            add {
                WS_setProductSetCompletedEventHandler handler2;
                WS_setProductSetCompletedEventHandler handler = this.WS_setProductSetCompletedHandler;
                do {
                    handler2 = handler;
                    WS_setProductSetCompletedEventHandler handler3 = ((WS_setProductSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A lost race repeats the combine from the returned field value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setProductSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setProductSetCompletedEventHandler handler2;
                WS_setProductSetCompletedEventHandler handler = this.WS_setProductSetCompletedHandler;
                do {
                    handler2 = handler;
                    // A handler that is not subscribed leaves the field unchanged.
                    WS_setProductSetCompletedEventHandler handler3 = ((WS_setProductSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_setProductSetCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for the backing field.
        /// </summary>
        public event WS_getWebservicesCompletedEventHandler WS_getWebservicesCompleted {
            add {
                WS_getWebservicesCompletedEventHandler handler2;
                WS_getWebservicesCompletedEventHandler handler = this.WS_getWebservicesCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getWebservicesCompletedEventHandler handler3 = ((WS_getWebservicesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The field is written only when it has not changed since it was read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getWebservicesCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getWebservicesCompletedEventHandler handler2;
                WS_getWebservicesCompletedEventHandler handler = this.WS_getWebservicesCompletedHandler;
                do {
                    handler2 = handler;
                    // Each remove takes out one occurrence, the last.
                    WS_getWebservicesCompletedEventHandler handler3 = ((WS_getWebservicesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getWebservicesCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The backing field uses the same retry loop as every other event here.
        /// </summary>
        public event WS_getPeriodCompletedEventHandler WS_getPeriodCompleted {
            add {
                WS_getPeriodCompletedEventHandler handler2;
                WS_getPeriodCompletedEventHandler handler = this.WS_getPeriodCompletedHandler;
                do {
                    handler2 = handler;
                    WS_getPeriodCompletedEventHandler handler3 = ((WS_getPeriodCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch with handler2 forces another pass from the current field value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPeriodCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPeriodCompletedEventHandler handler2;
                WS_getPeriodCompletedEventHandler handler = this.WS_getPeriodCompletedHandler;
                do {
                    handler2 = handler;
                    // Removing the last subscriber leaves the field null.
                    WS_getPeriodCompletedEventHandler handler3 = ((WS_getPeriodCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.WS_getPeriodCompletedHandler, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
    }
}
