using System.Runtime.InteropServices;

namespace NorneTra
{
    /// <summary>
    /// NorneTraAPI 的 COM 事件介面: one method per public event, with the event's parameters.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDDSCLegalDdeClientEvents
    {
        void Error(string msg);
        void loginStatus(string msg);
        void MarketInfoDataMatch(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty);
        void MarketInfoData(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5);
        void FutureData(string Class, string COMMODITYID, string desc, string month, string MaxPrice, string MinPrice);
        void OptionData(string Class, string COMMODITYID, string desc, string month, string cp, string strikePrice, string MaxPrice, string MinPrice);
        void orderReplyData(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName, string tradedate, string ORDERKIND);
        void matchReplyData(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind, string matchseq, string multipleName, string tradedate, string ORDERKIND);
        void QueryHOrderReply(string investorAcno, string orderNo, string orderTime, string BS, string productId, string matchQty, string NoMatchQty, string DelQty, string orderStatus, string Statuscode, string netWorkId, string orderPrice, string orderQty, string OpenOffSetFlag, string OrderCondition, string dtrade, string mdate, string multipleName, string tradedate, string ORDERKIND);
        void QueryHMatchReply(string investorAcno, string orderNo, string matchTime, string BS, string productId, string MatchPrice, string MatchQty, string netWorkId, string productKind, string matchseq, string multipleName, string tradedate, string ORDERKIND);
        void BMarketInfoData(string COMMODITYID, string BP1, string BP2, string BP3, string BP4, string BP5, string BQ1, string BQ2, string BQ3, string BQ4, string BQ5, string SP1, string SP2, string SP3, string SP4, string SP5, string SQ1, string SQ2, string SQ3, string SQ4, string SQ5);
        void BMarketInfoDataMatch(string COMMODITYID, string MatchTime, string MatchPrice, string MatchBuyCnt, string MatchSellCnt, string MatchQuantity, string MatchTotalQty);
    }
}
