using System;

namespace GARNELIO.Winform
{
    /// <summary>
    /// Forms supporting create, edit and delete of the selected item, with open and close
    /// notifications.
    /// </summary>
    interface IBusinessOperate
    {
        /// <summary>
        /// 创建
        /// </summary>
        void Create();

        /// <summary>
        /// 编辑选中项
        /// </summary>
        void EditSelect();

        /// <summary>
        /// 删除选中
        /// </summary>
        void DeleteSelect();

        /// <summary>
        /// 事件 - 打开之后
        /// </summary>
        event EventHandler AfterOpenedPage;

        /// <summary>
        /// 事件 - 关闭之后
        /// </summary>
        event EventHandler AfterClosedPage;
    }
}
