/*
 * Builds a dockable panel holding a two-level side menu from PageLoader.MenuNodes and passes
 * clicks on its buttons to subscribers of BtnMenu_Click. The constructor must run
 * InitializeComponent first, because that creates MenuBar, which Load_SideMenu then fills and
 * styles. Only after that is the panel attached to the given DockPanel and shown. Level-one and
 * level-two clicks share one handler, so subscribers can tell them apart only by the sender.
 */
using Light.Utility;
using PH;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform.Menu
{
    public class SideMenuDrop : DockContent
    {
        private List<DockContent> Cache_Module = new List<DockContent>();
        //主界面的停靠控件
        DockPanel dockPnlMain = new DockPanel();
        private string imageFolder;
        public string ImageFolder
        {
            get
            {
                return imageFolder;
            }
            set
            {
                imageFolder = value;
            }
        }

        public SideMenu MenuBar;
        private IContainer components = null;

        public SideMenuDrop(DockPanel dockPnl)
        {
            InitializeComponent();
            Load_SideMenu();
            dockPnlMain = dockPnl;

            this.CloseButtonVisible = false;
            // Closing hides the panel instead of disposing it, so MenuBar and its click handlers
            // stay alive for the next Show.
            this.HideOnClose = true;
            this.Show(dockPnlMain);
        }

        /// <summary>    
        /// 加载侧边菜单    
        /// </summary>    
        public void Load_SideMenu()
        {
            //第一步：创建所有菜单节点
            List<MenuNode> UserMenuNode = PageLoader.MenuNodes;
            // Flattens the tree into one list. Each top node gets an empty ParentControl and each
            // child carries its parent's ID. For example, node A with children B and C yields
            // A(""), B("A"), C("A"). Items below the second level are not read.
            List<ControlInfo> controlInfoList = new List<ControlInfo>();
            foreach (MenuNode node in UserMenuNode)
            {
                ControlInfo ctlLv1 = new ControlInfo
                {
                    ControlName = node.ID,
                    Caption = node.DisplayText,
                    Location = node.DisplayOrder,
                    ParentControl = ""
                };
                controlInfoList.Add(ctlLv1);
                if (node.Items.Count > 0)
                {
                    foreach (MenuNode child in node.Items)
                    {
                        ControlInfo ctlLv2 = new ControlInfo
                        {
                            ControlName = child.ID,
                            Caption = child.DisplayText,
                            Location = child.DisplayOrder,
                            ParentControl = node.ID
                        };
                        controlInfoList.Add(ctlLv2);
                    }
                }
            }

            // Replaces the 120 set in InitializeComponent and is set before Initialize builds the
            // buttons.
            MenuBar.Top_Indent = 0;
            //第二步：加载侧边菜单
            this.MenuBar.Initialize(controlInfoList);

            //第三步：设置侧边菜单的样式
            ImageFolder = UIConsts.ImageFolder_Public;
            Color activeColor = Color.Gray;
            // File names are joined straight onto ImageFolder, so the folder value must end with a
            // path separator.
            Image lv1_Back_Sel_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv1_Head.png");
            Image lv1_Back_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv1_Backgroud.png");
            Image lv1_Back_Hot_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv1_Backgroud_Down.png");
            Image lv2_Back_Sel_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv2_Head.png");
            Image lv2_Back_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv2_Backgroud.png");
            Image lv2_Back_Hot_Image = ImageProcessor.GetImageFrom(ImageFolder + "Menu_Lv2_Backgroud_Down.png");
            this.MenuBar.SetStyle(activeColor, lv1_Back_Sel_Image, lv1_Back_Sel_Image, lv1_Back_Image, lv1_Back_Hot_Image, lv2_Back_Sel_Image, lv2_Back_Image, lv2_Back_Hot_Image);

            //第五步：添加菜单项的响应事件,
            MenuBar.Lv1_Btn_Click += new System.EventHandler(SideMenuItem_Click);
            // Both levels are routed to the same handler, which re-raises through btnMenuClick.
            MenuBar.Lv2_Btn_Click += new System.EventHandler(SideMenuItem_Click);
        }

        private EventHandler btnMenuClick;
        public event EventHandler BtnMenu_Click
        {
            add
            {
                btnMenuClick += value;

            }
            remove
            {
                btnMenuClick -= value;
            }
        }

        /// <summary>
        /// With no subscriber the null check makes a click do nothing; otherwise the original
        /// sender and args are passed on unchanged.
        /// </summary>
        private void SideMenuItem_Click(Object sender, EventArgs e)
        {
            if (btnMenuClick != null)
            {
                btnMenuClick(sender, e);
            }
        }

        /// <summary>
        /// Releases the components container, if any, then lets DockContent release the panel and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. MenuBar fills the whole 189×518 client area, and AutoHidePortion
        /// 0.15 sets the share of the dock panel the menu takes when auto-hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.MenuBar = new SideMenu();
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.Dock = DockStyle.Fill;
            this.MenuBar.Location = new Point(0, 0);
            this.MenuBar.Lv1_Button_Font = new Font("宋体", 11F);
            this.MenuBar.Lv1_Button_Height = 40;
            this.MenuBar.Lv2_Button_Font = new Font("宋体", 9F);
            this.MenuBar.Lv2_Button_Height = 32;
            this.MenuBar.Lv2_Indent = 22;
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Size = new Size(189, 518);
            this.MenuBar.TabIndex = 1;
            this.MenuBar.Top_Indent = 120;
            // 
            // SideMenuDrop
            // 
            this.AutoHidePortion = 0.15D;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(189, 518);
            this.Controls.Add(this.MenuBar);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SideMenuDrop";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "侧边菜单";
            this.ResumeLayout(false);
        }
    }
}
