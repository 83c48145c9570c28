/*
 * Declares the callback shapes and argument structs that carry trade and market data to
 * subscribers. MatchUIObject keeps two delegate-typed handler fields. Order-quantity subscribers
 * are added and removed through a lock-free event accessor. raiseReceiveMatch and
 * raiseReceiveOrderQty invoke whatever each field holds at the moment of the call. The outer
 * delegates pass every quote, match, order reply and message value as a string, so parsing and
 * validation fall to the handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NorneTra
{
    public partial class NorneTraAPI
    {
        public partial class MatchUIObject
        {
            /// <summary>
            /// Both callbacks take their struct by value, so a handler that changes fields of e
            /// works on its own copy and the raiser's value stays unchanged.
            /// </summary>
            public delegate void ReceiveMatchCallback(MatchEventArgs e);
            public delegate void ReceiveOrderQtyCallback(OrderQtyEventArgs e);
            /// <summary>
            /// Prices are decimal and quantities int, while identifiers, times, dates and flags
            /// stay as the strings received, so no date or time parsing happens here; a default
            /// instance has null strings and zero numbers.
            /// </summary>
            public struct MatchEventArgs
            {
                public string INVESTORACNO;
                public string SUBACT;

                public string ORDERNO;
                public string TRADEDATE;

                public string MATCHTIME;

                public string BS;
                public string PRODUCTID;
                public decimal MATCHPRICE;
                public int MATCHQTY;
                public int ORDERQTY;
                public int NOMATCHQTY;

                public string NETWORKID;
                public string PRODUCTKIND;

                public string OPENOFFSETFLAG;



                public string MATCHSEQ;

                public string MDATE;

                public string BS1;
                public string PRODUCTID1;
                public decimal MATCHPRICE1;
                public int MATCHQTY1;
                public string BS2;
                public string PRODUCTID2;
                public decimal MATCHPRICE2;
                public int MATCHQTY2;
                public string MULTIPLEKIND;
                public string MULTIPLENAME;
                public string BROKERID;
                public string DTRADE;
                public string SEQ;
                public string WEBCODE;
                public string ORDERKIND;
            }
            /// <summary>
            /// Carries one order quantity update identified by order number, trade date and
            /// account; a default value has null strings and OrderQty 0.
            /// </summary>
            public struct OrderQtyEventArgs
            {
                public string orderNo;
                public string tradedate;
                public string investorAcno;
                public string FCMNO;
                public int OrderQty;
            }
            public event ReceiveOrderQtyCallback _ReceiveOrderQty
            {
                add
                {
                    // Lock-free subscribe: read the current delegate, build the combined one, and
                    // store it only if the field still holds what was read. If another thread
                    // changed the field meanwhile, CompareExchange returns the newer value and the
                    // loop retries, so no concurrent subscription is lost. Delegate.Combine with a
                    // null current value yields just value.
                    ReceiveOrderQtyCallback tmp;
                    do
                    {
                        tmp = _receiveOrderQtyHandler;
                    } while (System.Threading.Interlocked.CompareExchange(ref _receiveOrderQtyHandler,
                        (ReceiveOrderQtyCallback)Delegate.Combine(tmp, value), tmp) != tmp);
                }
                remove
                {
                    // Same retry loop for unsubscribe. Delegate.Remove drops the last occurrence
                    // of value, so a handler added twice must be removed twice. Removing an absent
                    // handler leaves the list unchanged, and removing the only one stores null.
                    ReceiveOrderQtyCallback tmp;
                    do
                    {
                        tmp = _receiveOrderQtyHandler;
                    } while (System.Threading.Interlocked.CompareExchange(ref _receiveOrderQtyHandler,
                        (ReceiveOrderQtyCallback)Delegate.Remove(tmp, value), tmp) != tmp);
                }
            }
            public void raiseReceiveMatch(MatchEventArgs e)
            {
                // Copying the field to a local first means a concurrent unsubscribe between the
                // null check and the call cannot leave a null delegate to invoke; with no
                // subscriber the match is dropped silently.
                ReceiveMatchCallback handler = _receiveMatchHandler;
                if (handler != null)
                {
                    handler(e);
                }
            }
            public void raiseReceiveOrderQty(OrderQtyEventArgs ee)
            {
                // Same local-copy pattern; handlers run synchronously on the caller's thread in
                // subscription order, and an exception from one skips the rest and reaches the
                // caller.
                ReceiveOrderQtyCallback handler = _receiveOrderQtyHandler;
                if (handler != null)
                {
                    handler(ee);
                }
            }
        }
        /// <summary>
        /// This delegate and MarketInfoDataEventHandler have identical parameter lists, as do the
        /// two match variants, yet they are distinct delegate types: one method fits either, but an
        /// instance of one cannot be assigned to the other.
        /// </summary>
        public delegate void BMarketInfoDataEventHandler(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5);
        public delegate void BMarketInfoDataMatchEventHandler(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty);
        public delegate void futureDataEventHandler(string Class, string COMMODITYID, string desc, string month, string MaxPrice, string MinPrice);
        public delegate void loginStatusEventHandler(string msg);
        public delegate void MarketInfoDataEventHandler(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5);
        public delegate void MarketInfoDataMatchEventHandler(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty);
        public delegate void matchReplyDataEventHandler(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind, string matchseq, string multipleName, string tradedate, string ORDERKIND);
        public delegate void optionDataEventHandler(string Class, string COMMODITYID, string desc, string month, string cp, string strikePrice, string MaxPrice, string MinPrice);
        /// <summary>
        /// Twenty string arguments in fixed order; because every parameter is a string, reordering
        /// or inserting one still compiles and silently shifts values at each call that passes them
        /// by position.
        /// </summary>
        public delegate void orderReplyDataEventHandler
            (
            string investorAcno,
            string orderNo,
            string orderTime,
            string BS,
            string productId,
            string matchQty,
            string NoMatchQty,
            string DelQty,
            string orderStatus,
            string Statuscode,
            string netWorkId,
            string orderPrice,
            string orderQty,
            string OpenOffSetFlag,
            string OrderCondition,
            string dtrade,
            string mdate,
            string multipleName,
            string tradedate,
            string ORDERKIND

        );
        public delegate void errorEventHandler(string msg);

    }
}
