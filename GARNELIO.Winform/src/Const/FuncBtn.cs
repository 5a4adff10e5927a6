/*
 * Declares two plain enums whose members take implicit values from zero up: FuncBtn has twelve
 * members, Create = 0 through Print = 11, and OrderType has four.
 */
namespace GARNELIO.Winform.Const
{
    /// <summary>
    /// 此枚举用于搜索树结点-用于控制按钮的可用性
    /// </summary>
    public enum FuncBtn
    {
        Create,
        Edit,
        Delete,
        Switch,
        Refresh,
        History,
        Index,
        Product,
        Export,
        Import,
        Send,
        Print
    }

    /// <summary>
    /// 订单类型
    /// </summary>
    public enum OrderType
    {
        Purchase,
        Sale,
        PurchaseRtn,
        SaleRtn
    }
}
