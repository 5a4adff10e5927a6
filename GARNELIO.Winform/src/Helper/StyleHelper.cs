/*
 * Holds process-wide layout flags and the current UIStyle in static properties. The static
 * constructor fills them once, on first use of the class. It first loads the default style through
 * ApplyStyle, then reads five appSettings keys named in UIConsts, passing a default for each.
 * SetStyle only passes a new default style name to XmlHelper and does not touch CurStyle;
 * ApplyStyle must run again to reload it.
 */
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Const;
using Light.Utility;

namespace GARNELIO.Winform.Helper
{
    /// <summary>
    /// 样式帮助类-皮肤，布局等
    /// </summary>
    internal static class StyleHelper
    {
        /// <summary>
        /// 侧边栏停靠状态属性-读取配置文件
        /// </summary>
        public static DockState SideMenu_DockState
        {
            get;
            set;
        }

        /// <summary>
        /// 侧边栏是否可拖拽属性-读取配置文件
        /// </summary>
        public static bool SideMenu_Dropable
        {
            get;
            set;
        }

        /// <summary>
        /// 侧边栏是否可见属性-读取配置文件
        /// </summary>
        public static bool SideMenu_Visible
        {
            get;
            set;
        }

        /// <summary>
        /// 上方栏是否可见属性-读取配置文件
        /// </summary>
        public static bool TopMenu_Visible
        {
            get;
            set;
        }

        /// <summary>
        /// 功能栏是否可见属性-读取配置文件
        /// </summary>
        public static bool FuncBar_Visible
        {
            get;
            set;
        }


        public static UIStyle CurStyle
        {
            get;
            set;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        static StyleHelper()
        {
            //加载样式配置
            ApplyStyle();

            TopMenu_Visible = ApplicationSetting.ReadAppSetting(UIConsts.AppNode_TopMenu_Visible, true);
            FuncBar_Visible = ApplicationSetting.ReadAppSetting(UIConsts.AppNode_FuncBar_Visible, true);

            //是否显示侧边栏及所在位置 默认不显示 这里是不让用户随意设置 只能手动修改app.config
            SideMenu_Visible = ApplicationSetting.ReadAppSetting(UIConsts.AppNode_SideMenu_Visible, false);
            SideMenu_Dropable = ApplicationSetting.ReadAppSetting(UIConsts.AppNode_SideMenu_Dropable, false);
            // Only the exact, case-sensitive text "left" gives DockLeft. Any other value, such as
            // "Left" or "right", docks the side menu right.
            SideMenu_DockState = ApplicationSetting.ReadAppSetting(UIConsts.AppNode_SideMenu_DockState, "left") == "left" ? DockState.DockLeft : DockState.DockRight;
        }


        public static void ApplyStyle()
        {
            // InitializeResource runs on the theme before it is assigned, so anything reading
            // CurStyle gets a style whose resources were initialized.
            UIStyle theme = XmlHelper.GetDefaultStyle();
            theme.InitializeResource();
            CurStyle = theme;
        }

        public static void SetStyle(string name)
        {
            XmlHelper.SetDefaultStyle(name);
        }
    }
}
