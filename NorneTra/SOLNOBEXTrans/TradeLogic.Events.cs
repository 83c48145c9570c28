namespace NorneTra.SOLNOBEXTrans {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TradeLogic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The event's add and remove accessors never lock. Each one reads the backing field ao,
        /// builds a new delegate, and publishes it with a compare-and-swap. Delegates are
        /// immutable, so Combine and Remove always return a new invocation list rather than
        /// changing the one stored in ao. A thread that is raising the event and already holds the
        /// old list keeps invoking it unchanged while subscribers come and go.
        /// </summary>
        public event WS_GetSerialZipOrderReplyDataCompletedEventHandler WS_GetSerialZipOrderReplyDataCompleted {
            add {
                // handler2 is the snapshot the new list is computed from. handler is what the
                // field held at the moment of the exchange. The loop ends only when the two
                // compare equal, meaning no other thread changed ao between the read and the
                // write.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler2;
                // This is a plain read of ao with no barrier. If it is stale, the CompareExchange
                // below fails and returns the current value, and the next pass starts from that
                // value.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler = this.ao;
                do {
                    handler2 = handler;
                    // Combine with a null handler2 returns value itself. The first subscriber
                    // therefore becomes the whole list. Combine with a null value returns
                    // handler2, so adding null leaves the list unchanged and the loop still ends.
                    // The cast is needed because Combine is typed as Delegate.
                    WS_GetSerialZipOrderReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipOrderReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange stores handler3 only if ao still equals handler2, and it
                    // always returns the previous contents of ao. Under contention handler3 is
                    // thrown away and rebuilt from the fresh value. Without this retry, two
                    // concurrent adds could each overwrite the other and lose a subscriber.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ao, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Removal mirrors add. It recomputes from the current field on every pass, so a
            // concurrent add is never undone by a stale write.
            remove {
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler2;
                // This is the same unsynchronised snapshot of ao. A stale read only costs one
                // extra pass.
                WS_GetSerialZipOrderReplyDataCompletedEventHandler handler = this.ao;
                do {
                    handler2 = handler;
                    // Remove drops the last occurrence of value's invocation list from handler2.
                    // If the same handler was added twice, one remove leaves one copy. If value is
                    // not subscribed, or handler2 is null, the result equals handler2 and the
                    // exchange writes back what was already there. Removing the only subscriber
                    // yields null, so ao is null again and raising the event must check for null.
                    WS_GetSerialZipOrderReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipOrderReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    // handler3 is published only if no other thread touched ao since the snapshot.
                    // Otherwise the loop retries with the value CompareExchange returned.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ao, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This uses the same lock-free compare-and-swap pattern as the event above, with field ap
        /// as its only store. Adding the same handler twice makes it run twice per completion.
        /// </summary>
        public event WS_getOrderReplyDataCompletedEventHandler WS_getOrderReplyDataCompleted {
            add {
                WS_getOrderReplyDataCompletedEventHandler handler2;
                WS_getOrderReplyDataCompletedEventHandler handler = this.ap;
                do {
                    handler2 = handler;
                    // A null ap means no subscribers yet, and Combine then returns value
                    // unchanged.
                    WS_getOrderReplyDataCompletedEventHandler handler3 = ((WS_getOrderReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The loop retries whenever another thread replaced ap after it was read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ap, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getOrderReplyDataCompletedEventHandler handler2;
                WS_getOrderReplyDataCompletedEventHandler handler = this.ap;
                do {
                    handler2 = handler;
                    // An unknown or null value leaves ap as it was. Removing the last handler sets
                    // ap to null.
                    WS_getOrderReplyDataCompletedEventHandler handler3 = ((WS_getOrderReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ap, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap subscription for field aq. Every change builds a new list
        /// and publishes it only if aq still holds the snapshot.
        /// </summary>
        public event WS_GetSerialZipMatchReplyDataCompletedEventHandler WS_GetSerialZipMatchReplyDataCompleted {
            add {
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler = this.aq;
                do {
                    handler2 = handler;
                    WS_GetSerialZipMatchReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange returns the prior aq. A mismatch with handler2 forces a
                    // rebuild from that value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aq, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchReplyDataCompletedEventHandler handler = this.aq;
                do {
                    handler2 = handler;
                    // Remove leaves aq untouched when value is not in the list. It takes out only
                    // the last matching occurrence.
                    WS_GetSerialZipMatchReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aq, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for field ar use the same retry loop. Concurrent add and remove calls on
        /// this event cannot lose one another's change.
        /// </summary>
        public event WS_getMatchReplyDataCompletedEventHandler WS_getMatchReplyDataCompleted {
            add {
                WS_getMatchReplyDataCompletedEventHandler handler2;
                WS_getMatchReplyDataCompletedEventHandler handler = this.ar;
                do {
                    handler2 = handler;
                    WS_getMatchReplyDataCompletedEventHandler handler3 = ((WS_getMatchReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The write takes effect only if ar still equals the list this pass combined
                    // from.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ar, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getMatchReplyDataCompletedEventHandler handler2;
                WS_getMatchReplyDataCompletedEventHandler handler = this.ar;
                do {
                    handler2 = handler;
                    // When the last handler is removed, ar becomes null.
                    WS_getMatchReplyDataCompletedEventHandler handler3 = ((WS_getMatchReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ar, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the lock-free accessor pair for field at. A raise already in progress keeps the
        /// list it read, because each change installs a new delegate.
        /// </summary>
        public event WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler WS_GetSerialZipMatchDetailReplyDataCompleted {
            add {
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler = this.at;
                do {
                    handler2 = handler;
                    WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Losing the race to another thread returns the newer at, and the loop
                    // combines again from it.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.at, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler2;
                WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler = this.at;
                do {
                    handler2 = handler;
                    // Removal is by the last occurrence. Duplicates added earlier need one remove
                    // each.
                    WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_GetSerialZipMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.at, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field au is updated only through this compare-and-swap loop and is never locked.
        /// </summary>
        public event WS_getMatchDetailReplyDataCompletedEventHandler WS_getMatchDetailReplyDataCompleted {
            add {
                WS_getMatchDetailReplyDataCompletedEventHandler handler2;
                WS_getMatchDetailReplyDataCompletedEventHandler handler = this.au;
                do {
                    handler2 = handler;
                    WS_getMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_getMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The store succeeds only if au is unchanged since handler2 was taken.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.au, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getMatchDetailReplyDataCompletedEventHandler handler2;
                WS_getMatchDetailReplyDataCompletedEventHandler handler = this.au;
                do {
                    handler2 = handler;
                    // A handler that was never added leaves au unchanged, and the loop exits on
                    // its first pass.
                    WS_getMatchDetailReplyDataCompletedEventHandler handler3 = ((WS_getMatchDetailReplyDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.au, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// The same pattern applies to field av. Any writer to av outside these accessors would
        /// also have to use CompareExchange, or concurrent subscriptions could be lost.
        /// </summary>
        public event WS_getCollection_ConfigsCompletedEventHandler WS_getCollection_ConfigsCompleted {
            add {
                WS_getCollection_ConfigsCompletedEventHandler handler2;
                WS_getCollection_ConfigsCompletedEventHandler handler = this.av;
                do {
                    handler2 = handler;
                    WS_getCollection_ConfigsCompletedEventHandler handler3 = ((WS_getCollection_ConfigsCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // On a failed exchange, the value returned here seeds the next attempt.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.av, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getCollection_ConfigsCompletedEventHandler handler2;
                WS_getCollection_ConfigsCompletedEventHandler handler = this.av;
                do {
                    handler2 = handler;
                    // Removing the sole subscriber stores null into av.
                    WS_getCollection_ConfigsCompletedEventHandler handler3 = ((WS_getCollection_ConfigsCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.av, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field aw is guarded by the same optimistic retry rather than a lock. Handlers may run on
        /// whatever thread raises the event while others subscribe.
        /// </summary>
        public event WS_deleteCollectionSetCompletedEventHandler WS_deleteCollectionSetCompleted {
            add {
                WS_deleteCollectionSetCompletedEventHandler handler2;
                WS_deleteCollectionSetCompletedEventHandler handler = this.aw;
                do {
                    handler2 = handler;
                    WS_deleteCollectionSetCompletedEventHandler handler3 = ((WS_deleteCollectionSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // aw is replaced only if it still holds handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aw, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_deleteCollectionSetCompletedEventHandler handler2;
                WS_deleteCollectionSetCompletedEventHandler handler = this.aw;
                do {
                    handler2 = handler;
                    // Remove returns handler2 unchanged when value is absent, so an extra
                    // unsubscribe does no harm.
                    WS_deleteCollectionSetCompletedEventHandler handler3 = ((WS_deleteCollectionSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.aw, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free add and remove accessors for field ax, following the same
        /// compare-and-swap rule.
        /// </summary>
        public event WS_setCollectionSetCompletedEventHandler WS_setCollectionSetCompleted {
            add {
                WS_setCollectionSetCompletedEventHandler handler2;
                WS_setCollectionSetCompletedEventHandler handler = this.ax;
                do {
                    handler2 = handler;
                    WS_setCollectionSetCompletedEventHandler handler3 = ((WS_setCollectionSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A concurrent change to ax makes this exchange fail, and the combine is
                    // redone.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ax, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setCollectionSetCompletedEventHandler handler2;
                WS_setCollectionSetCompletedEventHandler handler = this.ax;
                do {
                    handler2 = handler;
                    // Each remove drops one occurrence, the last one in the list.
                    WS_setCollectionSetCompletedEventHandler handler3 = ((WS_setCollectionSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ax, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field ay uses the same retry loop. Ordering between concurrent subscribers is whatever
        /// order their exchanges succeed in.
        /// </summary>
        public event WS_ClosePriceCompletedEventHandler WS_ClosePriceCompleted {
            add {
                WS_ClosePriceCompletedEventHandler handler2;
                WS_ClosePriceCompletedEventHandler handler = this.ay;
                do {
                    handler2 = handler;
                    WS_ClosePriceCompletedEventHandler handler3 = ((WS_ClosePriceCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The exchange publishes handler3 only against an unchanged ay.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ay, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_ClosePriceCompletedEventHandler handler2;
                WS_ClosePriceCompletedEventHandler handler = this.ay;
                do {
                    handler2 = handler;
                    // Removing the final subscriber leaves ay null.
                    WS_ClosePriceCompletedEventHandler handler3 = ((WS_ClosePriceCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ay, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for field az are made atomic by compare-and-swap, not by a lock.
        /// </summary>
        public event WS_MatchPriceCompletedEventHandler WS_MatchPriceCompleted {
            add {
                WS_MatchPriceCompletedEventHandler handler2;
                WS_MatchPriceCompletedEventHandler handler = this.az;
                do {
                    handler2 = handler;
                    WS_MatchPriceCompletedEventHandler handler3 = ((WS_MatchPriceCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch with handler2 means another thread won the race, and the loop
                    // retries from the returned value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.az, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_MatchPriceCompletedEventHandler handler2;
                WS_MatchPriceCompletedEventHandler handler = this.az;
                do {
                    handler2 = handler;
                    // A null or unknown value leaves az as it was.
                    WS_MatchPriceCompletedEventHandler handler3 = ((WS_MatchPriceCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.az, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field ba follows the same lock-free pattern. Duplicate adds produce duplicate
        /// invocations.
        /// </summary>
        public event WS_setInfoTradeSetCompletedEventHandler WS_setInfoTradeSetCompleted {
            add {
                WS_setInfoTradeSetCompletedEventHandler handler2;
                WS_setInfoTradeSetCompletedEventHandler handler = this.ba;
                do {
                    handler2 = handler;
                    WS_setInfoTradeSetCompletedEventHandler handler3 = ((WS_setInfoTradeSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // ba is written only if it still equals the snapshot.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ba, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setInfoTradeSetCompletedEventHandler handler2;
                WS_setInfoTradeSetCompletedEventHandler handler = this.ba;
                do {
                    handler2 = handler;
                    // One remove takes out only the last matching entry.
                    WS_setInfoTradeSetCompletedEventHandler handler3 = ((WS_setInfoTradeSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.ba, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap subscription for field bb.
        /// </summary>
        public event WS_getInfoTradeSetCompletedEventHandler WS_getInfoTradeSetCompleted {
            add {
                WS_getInfoTradeSetCompletedEventHandler handler2;
                WS_getInfoTradeSetCompletedEventHandler handler = this.bb;
                do {
                    handler2 = handler;
                    WS_getInfoTradeSetCompletedEventHandler handler3 = ((WS_getInfoTradeSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A failed exchange returns the current bb for the next pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bb, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getInfoTradeSetCompletedEventHandler handler2;
                WS_getInfoTradeSetCompletedEventHandler handler = this.bb;
                do {
                    handler2 = handler;
                    // Removing the last handler sets bb to null.
                    WS_getInfoTradeSetCompletedEventHandler handler3 = ((WS_getInfoTradeSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bb, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field bc is changed only through this retry loop. Each successful pass installs a new
        /// immutable delegate.
        /// </summary>
        public event WS_getPositionCompletedEventHandler WS_getPositionCompleted {
            add {
                WS_getPositionCompletedEventHandler handler2;
                WS_getPositionCompletedEventHandler handler = this.bc;
                do {
                    handler2 = handler;
                    WS_getPositionCompletedEventHandler handler3 = ((WS_getPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // This succeeds only when bc has not moved since it was read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bc, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPositionCompletedEventHandler handler2;
                WS_getPositionCompletedEventHandler handler = this.bc;
                do {
                    handler2 = handler;
                    // Remove on an empty bc returns null and the loop ends at once.
                    WS_getPositionCompletedEventHandler handler3 = ((WS_getPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bc, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for field bd, using the same rules as the events
        /// above.
        /// </summary>
        public event WS_getPositionDetailCompletedEventHandler WS_getPositionDetailCompleted {
            add {
                WS_getPositionDetailCompletedEventHandler handler2;
                WS_getPositionDetailCompletedEventHandler handler = this.bd;
                do {
                    handler2 = handler;
                    WS_getPositionDetailCompletedEventHandler handler3 = ((WS_getPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A lost race returns the newer bd, and the combine is repeated against it.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bd, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPositionDetailCompletedEventHandler handler2;
                WS_getPositionDetailCompletedEventHandler handler = this.bd;
                do {
                    handler2 = handler;
                    // The last occurrence of value is dropped. Anything not subscribed is ignored.
                    WS_getPositionDetailCompletedEventHandler handler3 = ((WS_getPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bd, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field be uses the same optimistic compare-and-swap. No lock is held while handlers are
        /// added or removed.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionCompleted {
            add {
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler = this.be;
                do {
                    handler2 = handler;
                    WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // be is replaced only if it still holds handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.be, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler = this.be;
                do {
                    handler2 = handler;
                    // Removing the only subscriber leaves be null.
                    WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.be, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Subscriptions for field bf keep the same guarantee: concurrent changes are retried, not
        /// lost.
        /// </summary>
        public event WS_getSOLNOBEXPositionCompletedEventHandler WS_getSOLNOBEXPositionCompleted {
            add {
                WS_getSOLNOBEXPositionCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionCompletedEventHandler handler = this.bf;
                do {
                    handler2 = handler;
                    WS_getSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch forces another pass from the bf value just returned.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bf, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getSOLNOBEXPositionCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionCompletedEventHandler handler = this.bf;
                do {
                    handler2 = handler;
                    // A value not in the list leaves bf unchanged.
                    WS_getSOLNOBEXPositionCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bf, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the compare-and-swap add and remove for field bg.
        /// </summary>
        public event WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler WS_GetSerialZipSOLNOBEXPositionDetailCompleted {
            add {
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler = this.bg;
                do {
                    handler2 = handler;
                    WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // bg is written only when unchanged since the snapshot.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bg, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler = this.bg;
                do {
                    handler2 = handler;
                    // Each call removes one occurrence, the last one.
                    WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_GetSerialZipSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bg, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field bh follows the same lock-free pattern as every other event in this class.
        /// </summary>
        public event WS_getSOLNOBEXPositionDetailCompletedEventHandler WS_getSOLNOBEXPositionDetailCompleted {
            add {
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler = this.bh;
                do {
                    handler2 = handler;
                    WS_getSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // Another thread's change to bh makes this pass retry.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bh, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler2;
                WS_getSOLNOBEXPositionDetailCompletedEventHandler handler = this.bh;
                do {
                    handler2 = handler;
                    // Removing the final handler sets bh to null.
                    WS_getSOLNOBEXPositionDetailCompletedEventHandler handler3 = ((WS_getSOLNOBEXPositionDetailCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bh, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for field bi.
        /// </summary>
        public event WS_getEXECACCCompletedEventHandler WS_getEXECACCCompleted {
            add {
                WS_getEXECACCCompletedEventHandler handler2;
                WS_getEXECACCCompletedEventHandler handler = this.bi;
                do {
                    handler2 = handler;
                    WS_getEXECACCCompletedEventHandler handler3 = ((WS_getEXECACCCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // The exchange succeeds only against an unchanged bi.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bi, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getEXECACCCompletedEventHandler handler2;
                WS_getEXECACCCompletedEventHandler handler = this.bi;
                do {
                    handler2 = handler;
                    // An absent value leaves bi as it is.
                    WS_getEXECACCCompletedEventHandler handler3 = ((WS_getEXECACCCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bi, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field bj is updated by the same compare-and-swap loop. Duplicate subscriptions each
        /// fire.
        /// </summary>
        public event WS_getChoseInfoDataCompletedEventHandler WS_getChoseInfoDataCompleted {
            add {
                WS_getChoseInfoDataCompletedEventHandler handler2;
                WS_getChoseInfoDataCompletedEventHandler handler = this.bj;
                do {
                    handler2 = handler;
                    WS_getChoseInfoDataCompletedEventHandler handler3 = ((WS_getChoseInfoDataCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A failed exchange returns the current bj for the retry.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bj, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getChoseInfoDataCompletedEventHandler handler2;
                WS_getChoseInfoDataCompletedEventHandler handler = this.bj;
                do {
                    handler2 = handler;
                    // Only the last matching occurrence is removed from bj.
                    WS_getChoseInfoDataCompletedEventHandler handler3 = ((WS_getChoseInfoDataCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bj, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// This is the optimistic, lock-free subscription for field bk.
        /// </summary>
        public event WS_getProductSetCompletedEventHandler WS_getProductSetCompleted {
            add {
                WS_getProductSetCompletedEventHandler handler2;
                WS_getProductSetCompletedEventHandler handler = this.bk;
                do {
                    handler2 = handler;
                    WS_getProductSetCompletedEventHandler handler3 = ((WS_getProductSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // bk is replaced only if it still equals handler2.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bk, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getProductSetCompletedEventHandler handler2;
                WS_getProductSetCompletedEventHandler handler = this.bk;
                do {
                    handler2 = handler;
                    // Removing the sole subscriber stores null in bk.
                    WS_getProductSetCompletedEventHandler handler3 = ((WS_getProductSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bk, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field bl follows the same compare-and-swap pattern.
        /// </summary>
        public event WS_setProductSetCompletedEventHandler WS_setProductSetCompleted {
            add {
                WS_setProductSetCompletedEventHandler handler2;
                WS_setProductSetCompletedEventHandler handler = this.bl;
                do {
                    handler2 = handler;
                    WS_setProductSetCompletedEventHandler handler3 = ((WS_setProductSetCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A lost race repeats the combine from the returned bl.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bl, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_setProductSetCompletedEventHandler handler2;
                WS_setProductSetCompletedEventHandler handler = this.bl;
                do {
                    handler2 = handler;
                    // A handler that is not subscribed leaves bl unchanged.
                    WS_setProductSetCompletedEventHandler handler3 = ((WS_setProductSetCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bl, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// These are the lock-free accessors for field bm.
        /// </summary>
        public event WS_getWebservicesCompletedEventHandler WS_getWebservicesCompleted {
            add {
                WS_getWebservicesCompletedEventHandler handler2;
                WS_getWebservicesCompletedEventHandler handler = this.bm;
                do {
                    handler2 = handler;
                    WS_getWebservicesCompletedEventHandler handler3 = ((WS_getWebservicesCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // bm is written only when it has not changed since it was read.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bm, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getWebservicesCompletedEventHandler handler2;
                WS_getWebservicesCompletedEventHandler handler = this.bm;
                do {
                    handler2 = handler;
                    // Each remove takes out one occurrence, the last.
                    WS_getWebservicesCompletedEventHandler handler3 = ((WS_getWebservicesCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bm, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Field bn uses the same retry loop as every other event here.
        /// </summary>
        public event WS_getPeriodCompletedEventHandler WS_getPeriodCompleted {
            add {
                WS_getPeriodCompletedEventHandler handler2;
                WS_getPeriodCompletedEventHandler handler = this.bn;
                do {
                    handler2 = handler;
                    WS_getPeriodCompletedEventHandler handler3 = ((WS_getPeriodCompletedEventHandler)(System.Delegate.Combine(handler2, value)));
                    // A mismatch with handler2 forces another pass from the current bn.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bn, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                WS_getPeriodCompletedEventHandler handler2;
                WS_getPeriodCompletedEventHandler handler = this.bn;
                do {
                    handler2 = handler;
                    // Removing the last subscriber leaves bn null.
                    WS_getPeriodCompletedEventHandler handler3 = ((WS_getPeriodCompletedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.bn, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
    }
}
