namespace DorteLor
{
    /// <summary>
    /// 交易状态; ToString() is compared with the server's trade_status text.
    /// </summary>
    public enum EvmetorPayTradeStatus
    {
        WAIT_BUYER_PAY,
        TRADE_SUCCESS,
        NOTPAY,
        PAYERROR,
        TRADE_CLOSED,
        REVOKED
    }

    /// <summary>
    /// The work a wait window does.
    /// </summary>
    public enum MyTradeType
    {
        trans,
        refund,
        precreate,
        payquery
    }

    /// <summary>
    /// The server's reply code.
    /// </summary>
    public enum EvmetorPayReturnCode
    {
        SUCCESS,
        FAIL,
        WAIT_BUYER_PAY
    }

    public enum EvmetorMobilePayWay
    {
        ALI,
        WX
    }

    public enum EvmetorRefundStatus
    {
        SUCCESS,
        PROCESSING,
        NOTSURE
    }

    public enum EvmetorPayChannel
    {
        SWIFTPASS
    }

    /// <summary>
    /// 支付操作类型: a payment, or a manual verify of an earlier order.
    /// </summary>
    public enum PayClientOperType
    {
        Common,
        QueryOrder
    }
}
