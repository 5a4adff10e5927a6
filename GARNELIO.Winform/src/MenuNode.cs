using System.Collections.Generic;

namespace GARNELIO.Winform
{
    /// <summary>
    /// 菜单结点（Data/menu.xml）
    /// </summary>
    public class MenuNode
    {
        public string ID { get; set; }

        /// <summary>
        /// 同层结点的排序号
        /// </summary>
        public int DisplayOrder { get; set; }

        public string DisplayText { get; set; }

        /// <summary>
        /// 映射模块：the full name of the page class
        /// </summary>
        public string Name { get; set; }

        public string PageName { get; set; }

        public string BgPicture { get; set; }

        /// <summary>
        /// 权限名：the task code a user needs to see the entry; empty for everyone
        /// </summary>
        public string Authority { get; set; }

        public List<MenuNode> Items { get; set; }
    }
}
