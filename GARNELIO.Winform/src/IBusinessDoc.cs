namespace GARNELIO.Winform
{
    /// <summary>
    /// Document forms that can show trade history and add products.
    /// </summary>
    interface IBusinessDoc
    {
        /// <summary>
        /// 查看交易明细
        /// </summary>
        void HistoryTrade();

        /// <summary>
        /// 添加物料
        /// </summary>
        void Product();
    }
}
