namespace GARNELIO.Winform
{
    /// <summary>
    /// Reloads the data the form shows.
    /// </summary>
    interface IRefreshData
    {
        /// <summary>
        /// 刷新数据
        /// </summary>
        void RefreshDatas();
    }
}
