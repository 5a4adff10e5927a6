/*
 * The main window builds the function bar, the 系统 menu, the top menu and the dock panel, then
 * hands them to PageLoader, which loads the side menu, the pages and the top menu. Function
 * buttons start disabled; a page turns on the ones it serves through SetFuncBtnState.
 * FuncBtn_Click sends a press to the active page through whichever interface the page implements.
 * Shortcut keys are bound again to a page whenever it becomes visible and whenever this window is
 * activated. Skin choices go through StyleHelper and PageLoader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;
using GARNELIO.Winform.Menu;
using GARNELIO.Winform.Style;

namespace GARNELIO.Winform
{
    /// <summary>
    /// 主界面：the 系统 menu, the top menu, the function bar and the dock panel that holds the side
    /// menu and the pages.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Each key's enum name also forms the button's item name "tsBtn_" + name, which
        /// SetFuncBtnState and FuncBtn_Click look up.
        /// </summary>
        private static readonly Dictionary<FuncBtn, string> FuncBtnTexts = new Dictionary<FuncBtn, string>
        {
            { FuncBtn.Create, "新建[F1]" }, { FuncBtn.Edit, "编辑[F2]" }, { FuncBtn.Delete, "删除[F3]" },
            { FuncBtn.Switch, "切换[F4]" }, { FuncBtn.Product, "产品[F5]" }, { FuncBtn.History, "历史[F6]" },
            { FuncBtn.Refresh, "刷新[F9]" }, { FuncBtn.Index, "首页" }, { FuncBtn.Export, "导出" },
            { FuncBtn.Import, "导入" }, { FuncBtn.Print, "打印" }
        };

        private readonly DockPanel MainPanel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
        private readonly MenuStrip TopMenu = new MenuStrip { Name = "TopMenu" };
        private readonly ToolStrip FuncBar = new ToolStrip { Name = "FuncBar", ImageScalingSize = new Size(24, 24) };
        private readonly MenuStrip SysMenu = new MenuStrip { Name = "SysMenu" };

        public FrmMain()
        {
            Text = XmlHelper.GetSoftTitle();
            Size = new Size(1024, 720);
            Font = new Font("宋体", 9F);
            MainPanel.Theme = new VS2005Theme();
            foreach (var pair in FuncBtnTexts)
            {
                FuncBtn btn = pair.Key;
                // The handler captures btn, so each button passes its own FuncBtn to
                // FuncBtn_Click.
                FuncBar.Items.Add(new ToolStripButton(pair.Value, null, (s, e) => FuncBtn_Click(btn), "tsBtn_" + btn)
                {
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Enabled = false
                });
            }
            var system = new ToolStripMenuItem("系统");
            // With CheckOnClick the item flips Checked before its Click handler runs, so the
            // handler reads the new state.
            system.DropDownItems.Add(new ToolStripMenuItem("显示菜单栏", null, (s, e) => ShowTopMenu(((ToolStripMenuItem)s).Checked), "miTopMenu") { CheckOnClick = true, Checked = StyleHelper.TopMenu_Visible });
            system.DropDownItems.Add(new ToolStripMenuItem("显示功能栏", null, (s, e) => PageLoader.SetFuncBarVisible(((ToolStripMenuItem)s).Checked), "miFuncBar") { CheckOnClick = true, Checked = StyleHelper.FuncBar_Visible });
            system.DropDownItems.Add(new ToolStripSeparator());
            // Each skin item is named "miStyle_" + skin so SetStyle can find it again; only the
            // current skin starts ticked.
            foreach (var style in new[] { UIConsts.Style_Black, UIConsts.Style_Blue })
                system.DropDownItems.Add(new ToolStripMenuItem("皮肤：" + style, null, (s, e) => SetStyle(style), "miStyle_" + style) { Checked = style == StyleHelper.CurStyle.StyleName });
            system.DropDownItems.Add(new ToolStripSeparator());
            system.DropDownItems.Add(new ToolStripMenuItem("退出", null, (s, e) => Close()));
            SysMenu.Items.Add(system);
            // A docked control that stands later in the collection is docked first, so SysMenu
            // takes the very top, TopMenu and FuncBar follow below it, and MainPanel fills what is
            // left.
            Controls.AddRange(new Control[] { MainPanel, FuncBar, TopMenu, SysMenu });
            MainMenuStrip = SysMenu;

            // PageLoader gets these controls here, before OnLoad asks it to load the side menu and
            // the home page.
            PageLoader.MainForm = this;
            PageLoader.MainPanel = MainPanel;
            PageLoader.TopMenu = TopMenu;
            PageLoader.FuncBar = FuncBar;
            // Every content added to the panel is cast to Form, so each must be one; it then has
            // its shortcut keys bound when it shows.
            MainPanel.ContentAdded += (s, e) => ((Form)e.Content).VisibleChanged += Page_VisibleChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The side menu, the top menu and the button style are set up before the home page
            // loads and sets its button states.
            PageLoader.LoadSideMenu();
            TopMenuLoader.Load(TopMenu);
            FuncBtnStyle.SetFunctionBtnStyle(FuncBar);
            PageLoader.LoadIndex();
        }

        /// <summary>
        /// The keys go to the page that comes into view, and to it again once a dialog has closed.
        /// </summary>
        private void Page_VisibleChanged(object sender, EventArgs e)
        {
            if (((Form)sender).Visible)
                ShortKeyHelper.SetShortKey((Form)sender);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // ActiveContent is null when no page is open, and then no keys are bound.
            if (PageLoader.ActiveContent != null)
                ShortKeyHelper.SetShortKey(PageLoader.ActiveContent);
        }

        private void ShowTopMenu(bool visible)
        {
            PageLoader.SetTopMenuVisible(visible);
            if (visible)
                TopMenuLoader.Load(TopMenu);
            // Sending SysMenu to the back keeps it docked above TopMenu once TopMenu shows again.
            SysMenu.SendToBack();
        }

        private void SetStyle(string style)
        {
            StyleHelper.SetStyle(style);
            PageLoader.ChangeStyle();
            // Only the items named miStyle_ are touched, so the two bar options keep their own
            // ticks; the chosen skin ends with the only tick.
            foreach (var item in ((ToolStripMenuItem)SysMenu.Items[0]).DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Name.StartsWith("miStyle_")))
                item.Checked = item.Name == "miStyle_" + style;
        }

        public void SetFuncBtnState(FuncBtn btn, bool enabled)
        {
            // The string indexer of the item collection returns null when no item has that name.
            var item = FuncBar.Items["tsBtn_" + btn];
            if (item != null)
                item.Enabled = enabled;
        }

        /// <summary>
        /// Does what the button asks of the active page, when the page has the button enabled.
        /// </summary>
        public void FuncBtn_Click(FuncBtn btn)
        {
            var item = FuncBar.Items["tsBtn_" + btn];
            // The enabled check also covers calls made other than by clicking, which this public
            // method allows, so such a call does nothing for a button the page has not enabled.
            if (item == null || !item.Enabled)
                return;
            // A page lacking the needed interface makes the as-cast null, and the press does
            // nothing; Switch and Index act through PageLoader and need no page.
            var page = PageLoader.ActiveContent;
            switch (btn)
            {
                case FuncBtn.Create: (page as IBusinessOperate)?.Create(); break;
                case FuncBtn.Edit: (page as IBusinessOperate)?.EditSelect(); break;
                case FuncBtn.Delete: (page as IBusinessOperate)?.DeleteSelect(); break;
                case FuncBtn.Switch: PageLoader.SwitchPage(); break;
                case FuncBtn.Refresh: (page as IRefreshData)?.RefreshDatas(); break;
                case FuncBtn.History: (page as IBusinessDoc)?.HistoryTrade(); break;
                case FuncBtn.Product: (page as IBusinessDoc)?.Product(); break;
                case FuncBtn.Index: PageLoader.LoadIndex(); break;
                case FuncBtn.Export: (page as IDataExport)?.Export(); break;
                case FuncBtn.Import: (page as IDataExport)?.Import(); break;
                case FuncBtn.Print: (page as IDataExport)?.Print(); break;
            }
        }
    }
}
