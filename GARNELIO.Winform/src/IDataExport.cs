namespace GARNELIO.Winform
{
    /// <summary>
    /// Print is a member of the interface, so every implementer must provide it.
    /// </summary>
    interface IDataExport
    {
        /// <summary>
        /// 导出当前窗体所支持的数据
        /// </summary>
        void Export();

        /// <summary>
        /// 导入
        /// </summary>
        void Import();

        /// <summary>
        /// 打印模块(目前只有销售退货)
        /// </summary>
        void Print();
    }
}
