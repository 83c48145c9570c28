using System.Data;

namespace com.solnobex.BI
{
    /// <summary>
    /// What ReplyIntegration hands to ReceivedReturn: the kind of notice and, for order replies
    /// and fills, the rows that describe them.
    /// </summary>
    public class ReceivedReturnEventArgs
    {
        public ReceivedAcion ReceiveAcion;
        /// <summary>
        /// Null for SerialNumberRequest and InitSocket.
        /// </summary>
        public ReplyObject ReplyObject;
    }

    /// <summary>
    /// 回报内容
    /// </summary>
    public class ReplyObject
    {
        /// <summary>
        /// 委托单目前的状态 (ReplyIntegration.ReplyColumns)
        /// </summary>
        public DataRow ReplyDr;
        /// <summary>
        /// 成交明细 (ReplyIntegration.MatchColumns),只有 TradeResult 才有
        /// </summary>
        public DataRow ReplyMatchDr;
        /// <summary>
        /// 回报电文表头的 NEWSEQ
        /// </summary>
        public string NewSeq;
    }
}
