namespace GARNELIO.Winform
{
    /// <summary>
    /// Implemented by forms that must redraw after the skin changes.
    /// </summary>
    interface IChangeStyle
    {
        /// <summary>
        /// 改变样式
        /// </summary>
        void ChangeStyle();
    }
}
