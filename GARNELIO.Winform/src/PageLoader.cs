/*
 * Manages the docking workspace of the main form: it builds the side menu, opens pages into the
 * shared DockPanel and tracks which page was shown last. The static constructor reads the menu
 * tree from XML and maps each menu ID to a page type. A side-menu click passes the button's Name
 * as the menu ID to LoadPage_Lv1, which keeps one cached instance per page type and wires
 * AfterOpenedPage to LoadPage_Lv2 for pages opened from it. All pages share PageCache_Visiable,
 * which stamps each page with the time it became visible, so that when a page hides or a level-two
 * page closes, the most recently shown remaining page is brought forward. The host assigns
 * MainPanel, TopMenu and FuncBar before calling the load and style methods.
 */
namespace GARNELIO.Winform
{
    using Light.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using WeifenLuo.WinFormsUI.Docking;
    using GARNELIO.Winform.Const;
    using GARNELIO.Winform.Helper;
    using GARNELIO.Winform.Menu;
    using GARNELIO.Winform.Page;
    using GARNELIO.Winform.Style;

    public class PageLoader
    {
        /// <summary>
        /// Maps each currently visible page to the time of day it last became visible; the page
        /// with the largest value is treated as the most recent one and is re-shown by
        /// page_VisibleChanged and lv2Page_FormClosing.
        /// </summary>
        public static Dictionary<DockContent, TimeSpan> PageCache_Visiable = new Dictionary<DockContent, TimeSpan>();
        private static SideMenuDrop _SideMenuDrop;
        private static SideMenuSimple _SideMenuSimple;
        private static ToolStrip _FuncBar;
        private static MenuStrip _TopMenu;
        private static DockPanel _MainPanel;
        private static FrmMain _MainForm;
        private static Index _Index;
        /// <summary>
        /// Holds at most one instance per level-one page type, since LoadPage_Lv1 only adds a page
        /// when no cached page has the same type; these pages are hidden on close and reused.
        /// </summary>
        private static List<DockContent> _PageCache_Lv1 = new List<DockContent>();
        private static Dictionary<string, DockContent> _PageCache_Lv2 = new Dictionary<string, DockContent>();
        /// <summary>
        /// Menu ID to page type, filled once by the static constructor and read by LoadPage_Lv1.
        /// </summary>
        private static Dictionary<string, Type> _PageMapping = new Dictionary<string, Type>();
        private static List<MenuNode> _MenuNodes;
        private static ModuleBtnLoader _ModuleBtnLoader = new ModuleBtnLoader();

        /// <summary>
        /// Runs once, on first use of any static member of this class, so the XML menu is read
        /// before any page is loaded. Dictionary.Add throws if two nodes, at either level, share an
        /// ID.
        /// </summary>
        static PageLoader()
        {
            MenuNodes = XmlHelper.GetMenuFromXML();
            foreach (MenuNode node in MenuNodes)
            {
                PageMapping.Add(node.ID, Type.GetType(node.Name));
                foreach (MenuNode l2 in node.Items)
                {
                    PageMapping.Add(l2.ID, Type.GetType(l2.Name));
                }
            }
        }

        public static void LoadSideMenu()
        {
            // Without a panel there is nothing to dock into, so the call does nothing.
            if (MainPanel != null)
            {
                if (StyleHelper.SideMenu_Dropable)
                {
                    // The previous menu is disposed before a new one is built, so restyling
                    // through ChangeStyle replaces the menu instead of docking a second copy.
                    if (SideMenuDrop != null)
                    {
                        SideMenuDrop.Dispose();
                    }
                    SideMenuDrop = new SideMenuDrop(MainPanel);
                    SideMenuDrop.DockState = StyleHelper.SideMenu_DockState;
                    SideMenuDrop.BtnMenu_Click += new EventHandler(sideMenu_BtnMenu_Click);
                    if (!StyleHelper.SideMenu_Visible)
                    {
                        SideMenuDrop.Hide();
                    }
                }
                else
                {
                    if (SideMenuSimple != null)
                    {
                        SideMenuSimple.Dispose();
                    }
                    SideMenuSimple = new SideMenuSimple(MainPanel);
                    SideMenuSimple.DockState = StyleHelper.SideMenu_DockState;
                    SideMenuSimple.BtnMenu_Click += new EventHandler(sideMenu_BtnMenu_Click);
                    if (!StyleHelper.SideMenu_Visible)
                    {
                        SideMenuSimple.Hide();
                    }
                }
                // Removing before adding keeps exactly one subscription, even though this method
                // runs again on every style change.
                MainPanel.ActiveContentChanged -= new EventHandler(DockPanelMain_ActiveContentChanged);
                MainPanel.ActiveContentChanged += new EventHandler(DockPanelMain_ActiveContentChanged);
            }
        }

        public static void LoadIndex()
        {
            // The Index page is created once and, with HideOnClose, closing only hides it; it is
            // entered in the visibility record right away as the first shown page.
            if (Index == null)
            {
                Index = new Index();
                Index.HideOnClose = true;
                Index.VisibleChanged += new EventHandler(page_VisibleChanged);
                PageCache_Visiable.Add(Index, DateTime.Now.TimeOfDay);
            }
            Index.Show(MainPanel);
        }

        public static DockContent LoadPage_Lv1(string menuId)
        {
            // Unknown, null or empty IDs return null and show nothing.
            if (string.IsNullOrEmpty(menuId) || !PageMapping.Keys.Contains(menuId))
            {
                return null;
            }
            DockContent content = null;
            Type type = PageMapping[menuId];
            // Reuses the cached page whose runtime type equals the mapped type instead of creating
            // a new one.
            foreach (DockContent page in PageCache_Lv1)
            {
                if (page.GetType() == type)
                {
                    content = page;
                }
            }
            if (content == null)
            {
                // The mapped type needs a public parameterless constructor and must derive from
                // DockContent, or this line throws.
                content = (DockContent)Activator.CreateInstance(type);
                content.HideOnClose = true;
                content.FormClosing += new FormClosingEventHandler(lv1Page_FormClosing);
                content.VisibleChanged += new EventHandler(page_VisibleChanged);
                PageCache_Lv1.Add(content);
            }
            // Detach then attach so that reopening a cached page does not stack duplicate
            // AfterOpenedPage handlers.
            if (content is IBusinessOperate)
            {
                (content as IBusinessOperate).AfterOpenedPage -= new EventHandler(LoadPage_Lv2);
                (content as IBusinessOperate).AfterOpenedPage += new EventHandler(LoadPage_Lv2);
            }
            content.Show(MainPanel);
            return content;
        }

        /// <summary>
        /// Handler for AfterOpenedPage; the sender is the page just opened, which is wired into the
        /// same chain so pages it opens are handled here too.
        /// </summary>
        public static void LoadPage_Lv2(object sender, EventArgs e)
        {
            DockContent content = (DockContent)sender;
            if (content is IBusinessOperate)
            {
                IBusinessOperate ibo = (IBusinessOperate)content;
                ibo.AfterOpenedPage -= new EventHandler(LoadPage_Lv2);
                ibo.AfterOpenedPage += new EventHandler(LoadPage_Lv2);
            }
            // Function-bar button state is refreshed for the new page before it is shown.
            if (content is IFunctionCtrl)
            {
                ((IFunctionCtrl)content).SetFuncBtnState();
            }
            content.VisibleChanged += new EventHandler(page_VisibleChanged);
            content.FormClosing += new FormClosingEventHandler(lv2Page_FormClosing);
            // A page disposed before this handler ran is wired but not shown.
            if (!content.IsDisposed)
            {
                content.Show(MainPanel);
            }
        }

        /// <summary>
        /// Unlike LoadPage_Lv1, this creates a fresh instance on every call and does not cache it;
        /// closing it runs the level-two close logic.
        /// </summary>
        public static void LoadPage(Type type)
        {
            DockContent content = (DockContent)Activator.CreateInstance(type);
            content.HideOnClose = true;
            content.VisibleChanged += new EventHandler(page_VisibleChanged);
            content.FormClosing += new FormClosingEventHandler(lv2Page_FormClosing);
            content.Show(MainPanel);
        }

        public static List<MenuNode> GetMenuLevel2(string pageClassName)
        {
            List<MenuNode> nodes = new List<MenuNode>();
            // When no top-level node has this page name, FirstOrDefault gives null, reading Items
            // throws, and the empty catch returns the empty list.
            try
            {
                // Second-level items of the matching node, in ascending DisplayOrder.
                nodes.AddRange((from t in (from m in MenuNodes where m.PageName == pageClassName select m).FirstOrDefault().Items select t).OrderBy<MenuNode, int>(delegate (MenuNode t) {
                    return t.DisplayOrder;
                }));
            }
            catch
            {
            }
            return nodes;
        }

        public static void SwitchPage()
        {
            // Only visible pages count; hidden pages and both side-menu kinds are skipped.
            IEnumerable<IDockContent> con = from c in MainPanel.Contents
                where !c.DockHandler.IsHidden && c.GetType() != typeof(SideMenuDrop) && !(c.GetType() == typeof(SideMenuSimple)) select c;
            if (con.Count<IDockContent>() > 0)
            {
                List<IDockContent> contents = con.ToList<IDockContent>();
                // Cycles to the next page and wraps: with 3 pages and the active one at position
                // 2, (2 + 1) % 3 = 0 shows the first; an active page not in the list gives IndexOf
                // -1, so position 0 is shown.
                int index = (contents.IndexOf(ActiveContent) + 1) % contents.Count;
                (contents[index] as DockContent).Show(MainPanel);
            }
        }

        public static void ChangeStyle()
        {
            // The style is applied first because LoadSideMenu reads the StyleHelper settings it
            // sets.
            StyleHelper.ApplyStyle();
            LoadSideMenu();
            TopMenuLoader.Load(TopMenu);
            FuncBtnStyle.SetFunctionBtnStyle(FuncBar);
            // Every open content implementing IChangeStyle then restyles itself.
            foreach (IDockContent content in MainPanel.Contents)
            {
                if (content is IChangeStyle)
                {
                    ((IChangeStyle) content).ChangeStyle();
                }
            }
        }

        public static void SetTopMenuVisible(bool visible)
        {
            // Updates both the stored flag and the control, then saves the choice as "1" or "0"
            // under the app setting key.
            StyleHelper.TopMenu_Visible = TopMenu.Visible = visible;
            // In WinForms, docking runs in reverse z-order, so sending the top menu to the back
            // keeps it docked at the outer edge ahead of the function bar.
            TopMenu.SendToBack();
            if (visible)
            {
                ApplicationSetting.WriteAppSetting(UIConsts.AppNode_TopMenu_Visible, "1");
            }
            else
            {
                ApplicationSetting.WriteAppSetting(UIConsts.AppNode_TopMenu_Visible, "0");
            }
        }

        public static void SetFuncBarVisible(bool visible)
        {
            StyleHelper.FuncBar_Visible = FuncBar.Visible = visible;
            // Showing the function bar can change the docking order, so the top menu is again sent
            // to the back to stay outermost.
            TopMenu.SendToBack();
            if (visible)
            {
                ApplicationSetting.WriteAppSetting(UIConsts.AppNode_FuncBar_Visible, "1");
            }
            else
            {
                ApplicationSetting.WriteAppSetting(UIConsts.AppNode_FuncBar_Visible, "0");
            }
        }

        /// <summary>
        /// Shared handler for every loaded page: records the time a page becomes visible, drops it
        /// when hidden, then shows the most recent remaining page.
        /// </summary>
        private static void page_VisibleChanged(object sender, EventArgs e)
        {
            DockContent page = sender as DockContent;
            if (page.Visible)
            {
                if (PageCache_Visiable.Keys.Contains<DockContent>(page))
                {
                    PageCache_Visiable[page] = DateTime.Now.TimeOfDay;
                }
                else
                {
                    PageCache_Visiable.Add(page, DateTime.Now.TimeOfDay);
                }
            }
            else if (PageCache_Visiable.Keys.Contains<DockContent>(page) && page.IsHidden)
            {
                // Removal also requires the page's IsHidden flag to be set, not only Visible to be
                // false.
                PageCache_Visiable.Remove(page);
            }
            if (PageCache_Visiable.Count != 0)
            {
                // Finds the entry with the latest time; for pages stamped 10:00 and 10:05, the
                // 10:05 page is chosen. With equal times, the first matching entry wins.
                DockContent content = (PageCache_Visiable.FirstOrDefault<KeyValuePair<DockContent, TimeSpan>>(d => d.Value == PageCache_Visiable.Max<KeyValuePair<DockContent, TimeSpan>, TimeSpan>(f => f.Value))).Key;
                // A disposed page can still be in the record, so it is skipped rather than shown.
                if (!content.IsDisposed)
                {
                    if (content is IFunctionCtrl)
                    {
                        (content as IFunctionCtrl).SetFuncBtnState();
                    }
                    content.Show(MainPanel);
                }
            }
        }

        /// <summary>
        /// Each time the active page changes, its function buttons and shortcut keys are set for
        /// that page; contents that are not DockContent are ignored.
        /// </summary>
        private static void DockPanelMain_ActiveContentChanged(object sender, EventArgs e)
        {
            DockContent page = MainPanel.ActiveContent as DockContent;
            if (page != null)
            {
                if (page is IFunctionCtrl)
                {
                    (page as IFunctionCtrl).SetFuncBtnState();
                }
                ShortKeyHelper.SetShortKey(page);
            }
        }

        private static void sideMenu_BtnMenu_Click(object sender, EventArgs e)
        {
            // The button's Name is used as the menu ID.
            Control btn = sender as Control;
            LoadPage_Lv1(btn.Name);
        }

        private static void lv1Page_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This decides using the page that closes. Side menus are never closed.
            // Index and cached level-one pages are hidden rather than closed, so they can be shown
            // again.
            DockContent content = (DockContent)sender;
            if ((content.GetType() == typeof(SideMenuSimple)) || (content.GetType() == typeof(SideMenuDrop)))
            {
                e.Cancel = true;
            }
            else if (content.Equals(Index))
            {
                content.Hide();
                e.Cancel = true;
            }
            else if (PageCache_Lv1.Contains(content))
            {
                content.Hide();
                e.Cancel = true;
            }
            else
            {
                content.Close();
            }
        }

        private static void lv2Page_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Does nothing if an earlier handler already cancelled the close.
            if (!e.Cancel)
            {
                if (PageCache_Visiable.Count != 0)
                {
                    // The closing page is taken out of the record first, so the page chosen next
                    // is the most recent of the others.
                    PageCache_Visiable.Remove(sender as DockContent);
                    if (PageCache_Visiable.Count != 0)
                    {
                        DockContent content = (PageCache_Visiable.FirstOrDefault<KeyValuePair<DockContent, TimeSpan>>(d => d.Value == PageCache_Visiable.Max<KeyValuePair<DockContent, TimeSpan>, TimeSpan>(f => f.Value))).Key;
                        if (!content.IsDisposed)
                        {
                            content.Show(MainPanel);
                        }
                    }
                }
            }
        }

        public static List<MenuNode> MenuNodes
        {
            get
            {
                return _MenuNodes;
            }
            set
            {
                _MenuNodes = value;
            }
        }

        public static ModuleBtnLoader ModuleBtnLoader
        {
            get
            {
                return _ModuleBtnLoader;
            }
            set
            {
                _ModuleBtnLoader = value;
            }
        }

        public static SideMenuDrop SideMenuDrop
        {
            get
            {
                return _SideMenuDrop;
            }
            set
            {
                _SideMenuDrop = value;
            }
        }

        public static SideMenuSimple SideMenuSimple
        {
            get
            {
                return _SideMenuSimple;
            }
            set
            {
                _SideMenuSimple = value;
            }
        }

        public static ToolStrip FuncBar
        {
            get
            {
                return _FuncBar;
            }
            set
            {
                _FuncBar = value;
            }
        }

        public static MenuStrip TopMenu
        {
            get
            {
                return _TopMenu;
            }
            set
            {
                _TopMenu = value;
            }
        }

        /// <summary>
        /// Pages and side menus are shown in this panel, so it must be assigned before the load and
        /// switch methods are called.
        /// </summary>
        public static DockPanel MainPanel
        {
            get
            {
                return _MainPanel;
            }
            set
            {
                _MainPanel = value;
            }
        }

        public static FrmMain MainForm
        {
            get
            {
                return _MainForm;
            }
            set
            {
                _MainForm = value;
            }
        }

        public static GARNELIO.Winform.Page.Index Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        public static DockContent ActiveContent
        {
            get
            {
                // Under Mono the dock panel tracks no active content, and the page in view of the
                // document pane stands in for it.
                return (MainPanel.ActiveContent ?? MainPanel.Panes.Where(p => p.DockState == DockState.Document).Select(p => p.ActiveContent).FirstOrDefault()) as DockContent;
            }
        }

        public static List<DockContent> PageCache_Lv1
        {
            get
            {
                return _PageCache_Lv1;
            }
            set
            {
                _PageCache_Lv1 = value;
            }
        }

        public static Dictionary<string, DockContent> PageCache_Lv2
        {
            get
            {
                return _PageCache_Lv2;
            }
            set
            {
                _PageCache_Lv2 = value;
            }
        }

        public static Dictionary<string, Type> PageMapping
        {
            get
            {
                return _PageMapping;
            }
            set
            {
                _PageMapping = value;
            }
        }
    }
}
