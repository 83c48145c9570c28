namespace com.solnobex.BI
{
    /// <summary>
    /// Each member has an explicit number and 5 is unused, so give any new member its own explicit
    /// value.
    /// </summary>
    public enum ReceivedAcion : int   //第一个索引是成功标记
    {
        /// <summary>
        /// 连接服务器成功
        /// </summary>
        ReceivedConnected = 0,
        /// <summary>
        /// 收到订单
        /// </summary>
        ReceivedOrder = 1,
        /// <summary>
        /// 已答复
        /// </summary>
        ReceivedReply = 2,
        /// <summary>
        /// 拒绝答复
        /// </summary>
        ReceivedErrorReply = 3,
        /// <summary>
        /// 答复单配单成功
        /// </summary>
        ReceivedMatchReply = 4,
        /// <summary>
        /// 删除答复单
        /// </summary>
        ReceivedDeleteReply = 6,
        /// <summary>
        /// 已连线,设定连线确认
        /// </summary>
        SerialNumberRequest = 7,
        /// <summary>
        /// 连线初始化
        /// </summary>
        InitSocket = 8,
        /// <summary>
        /// 成交回报
        /// </summary>
        TradeResult = 9,
    }
}
