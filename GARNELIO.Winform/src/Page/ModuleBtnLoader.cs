/*
 * Fills a docking panel with a grid of flat buttons, one per menu node. The two-argument Load
 * picks the start point from the panel width and the column count from the node count, then calls
 * the four-argument Load, which clears earlier buttons and places new ones row by row. Each
 * button's Name holds its node ID, and a click passes that name to PageLoader.LoadPage_Lv1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GARNELIO.Winform.Const;
using Light.Utility;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace GARNELIO.Winform.Page {
    /// <summary>
    ///  通过配置文件动态的生成模块按钮
    /// </summary>
    public class ModuleBtnLoader {
        /// <summary>
        /// Grid cells are exactly one button in size, so neighbouring buttons touch with no gap.
        /// </summary>
        Size btnSize = new Size(200, 120);
        DockContent modulePanel = new DockContent();
        /// <summary>
        /// Only Y is fixed at 150; X is recomputed from the panel width on each two-argument Load.
        /// </summary>
        Point startPoint_3 = new Point(130, 150);
        Point startPoint_2 = new Point(200, 150);

        /// <summary>
        /// 载入模块按钮
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="menus"></param>
        public void Load(DockContent panel, List<MenuNode> menus, Point startPoint, int count_Per_Row) {
            panel.MaximizeBox = true;
            // Earlier buttons are disposed, which takes them out of Controls, so each call leaves
            // one set.
            foreach (Control ctrl in new List<Control>(panel.Controls.Cast<Control>())) {
                if (ctrl is Button) {
                    ctrl.Dispose();
                }
            }
            modulePanel = panel;
            for (int menuIndex = 0; menuIndex < menus.Count; menuIndex++) {
                MenuNode m = menus[menuIndex];
                Button btn = new Button();
                btn.Name = m.ID;
                btn.Text = m.DisplayText;
                btn.Size = btnSize;
                // With count_Per_Row 3, index 4 gives row 1 and column 1, placing the button at
                // startPoint plus (200, 120). A count_Per_Row of zero makes this division throw.
                int rowIndex = menuIndex / count_Per_Row;
                int columnIndex = menuIndex % count_Per_Row;
                btn.Location = new Point(startPoint.X + columnIndex * btnSize.Width, startPoint.Y + rowIndex * btnSize.Height);
                // The path is the module image folder joined to BgPicture; if no image is
                // returned, the button shows text only.
                var img = ImageProcessor.GetImageFrom(UIConsts.ImageFolder_Module + m.BgPicture);
                if (img != null)
                    btn.Image = img;
                btn.Click += new EventHandler(btn_Click);
                btn.Anchor = AnchorStyles.Top;
                btn.BackColor = System.Drawing.Color.Transparent;
                btn.FlatAppearance.BorderSize = 0;
                btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
                btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                btn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
                btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                btn.UseVisualStyleBackColor = false;
                btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                btn.TextAlign = ContentAlignment.MiddleCenter;
                panel.Controls.Add(btn);
            }
        }
        /// <summary>
        /// 模块向导页面加载
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="menus"></param>
        public void Load(DockContent panel, List<MenuNode> menus) {
            // For a panel 1000 wide, two columns start at X 310 and three at X 220, which roughly
            // centres the 400- and 600-wide grids.
            startPoint_2.X = panel.Width / 2 -190;
            startPoint_3.X = panel.Width / 2 -280;
            // Six or more nodes use three columns; five or fewer use two.
            if (menus.Count > 5) {
                Load(panel, menus, startPoint_3, 3);
            } else {
                Load(panel, menus, startPoint_2, 2);
            }
        }

        private void btn_Click(object sender, EventArgs e) {
            // Name was set to the node ID in Load, so the ID selects the page to open.
            PageLoader.LoadPage_Lv1(((Button)sender).Name);
        }
    }
}
