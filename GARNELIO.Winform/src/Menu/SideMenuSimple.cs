/*
 * Builds a vertical column of flat image buttons, one for each top-level node in
 * PageLoader.MenuNodes, inside a dockable panel that can dock only on the left or right. The
 * constructor lays the buttons out before showing itself in the given dock panel, and turns
 * closing into hiding so the same menu instance can be shown again. Each button carries its node's
 * ID as Name, its child Items in Tag and its Authority in AccessibleName. Any button click
 * re-raises the public BtnMenu_Click event with that button as sender, so subscribers read those
 * values from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform.Menu
{
    /// <summary>
    /// WIN7风格导航条
    /// </summary>
    public partial class SideMenuSimple : DockContent
    {
        #region event
        /// <summary>
        /// 当导航条上按钮被单击后发生
        /// </summary>
        public event EventHandler BtnMenu_Click;
        #endregion
        #region property
        /// <summary>
        /// 导航按钮的尺寸
        /// </summary>
        Size menuSize = new Size(100, 100);
        /// <summary>
        /// 导航按钮起始点位置
        /// </summary>
        Point startLocation = new Point(10, 20);
        #endregion
        #region .ctor
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPnlMain = new DockPanel();
        /// <summary>
        /// The menu is built before Show, so it first appears with its buttons already in place.
        /// </summary>
        public SideMenuSimple(WeifenLuo.WinFormsUI.Docking.DockPanel dockPnl)
        {
            //初始化组件
            InitializeComponent();
            //装载菜单
            Load_SideMenu();
            //去掉关闭按钮
            this.CloseButtonVisible = false;
            //将关闭改为隐藏
            this.HideOnClose = true;
            //显示该窗体
            this.Show(dockPnl);
        }
        #endregion
        #region method
        /// <summary>
        /// 载入竖排导航条
        /// </summary>
        public void Load_SideMenu()
        {
            //清除面板中的所有控件
            this.Controls.Clear();

            //垂直按钮菜单
            List<MenuNode> nodes = PageLoader.MenuNodes;
            // Controls.Clear above makes a reload replace the buttons instead of adding
            // duplicates. Buttons stack by index: with menuSize 100×100 and startLocation (10,20),
            // button 0 sits at (10,20), button 1 at (10,120) and button 2 at (10,220).
            for (int i = 0; i < nodes.Count; i++)
            {
                //动态创建出来一个Button
                Button btnMenu = new Button();
                btnMenu.Name = nodes[i].ID;
                btnMenu.Text = nodes[i].DisplayText;
                // Tag holds the node's child items, so a click subscriber can reach the submenu
                // straight from the sender.
                btnMenu.Tag = nodes[i].Items;
                btnMenu.Location = new System.Drawing.Point(startLocation.X, i * menuSize.Height + startLocation.Y);
                btnMenu.Click += new EventHandler(btnMenu_Click);
                btnMenu.AccessibleName = nodes[i].Authority;
                btnMenu.Size = menuSize;
                // The image path is the module image folder followed by the node's BgPicture
                // value.
                btnMenu.Image = Light.Utility.ImageProcessor.GetImageFrom(Winform.Const.UIConsts.ImageFolder_Module + nodes[i].BgPicture);
                btnMenu.Anchor = AnchorStyles.Top;
                btnMenu.BackColor = Color.Transparent;
                btnMenu.FlatAppearance.BorderSize = 0;
                btnMenu.FlatAppearance.MouseDownBackColor = Color.LightGray;
                btnMenu.FlatStyle = FlatStyle.Flat;
                btnMenu.Font = new Font("宋体", 9, FontStyle.Bold);
                btnMenu.TextImageRelation = TextImageRelation.ImageAboveText;
                btnMenu.UseVisualStyleBackColor = false;
                btnMenu.ImageAlign = ContentAlignment.TopCenter;
                btnMenu.TextAlign = ContentAlignment.BottomCenter;
                //动态添加到窗体当中
                this.Controls.Add(btnMenu);
            }
        }
        #endregion
        #region invoker
        /// <summary>
        /// The sender passed on is the clicked Button; with no subscriber the click does nothing.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            BtnMenu_Click?.Invoke(sender, e);
        }
        #endregion
    }
}
