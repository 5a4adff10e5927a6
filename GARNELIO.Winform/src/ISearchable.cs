using System;

namespace GARNELIO.Winform
{
    /// <summary>
    /// Paging and the search button both lead to the query with the current criteria.
    /// </summary>
    interface ISearchable
    {
        /// <summary>
        /// 根据检索条件查询并绑定参数
        /// </summary>
        void Search();

        /// <summary>
        /// 查询-点击
        /// </summary>
        void Search_Click(object sender, EventArgs e);

        /// <summary>
        /// 分页控件-页码改变
        /// </summary>
        void PageIndex_Changed(object sender, EventArgs e);
    }
}
