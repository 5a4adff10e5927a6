/*
 * UIStyle describes one skin: a style name, a color string and a set of images and colors that
 * forms draw with. The constructor only stores the name and the color string. InitializeResource
 * then builds the skin's folder paths under the application's startup folder, publishes them
 * through UIConsts, and loads every image from the Public folder through LoadImgFromFile. It also
 * parses the menu, welcome and selection colors from the color string and finally pushes the
 * selection color into DataGridViewStyle. Until InitializeResource runs, the image properties are
 * null and the colors keep their defaults.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GARNELIO.Winform
{
    /// <summary>
    /// 皮肤风格
    /// </summary>
    internal class UIStyle
    {
        /// <summary>
        /// Raw color string from the constructor, read by the three Get*Color helpers:
        /// '|'-separated groups, each "r,g,b". For example "0,122,204|255,255,255|51,153,255" gives
        /// menu (0,122,204), welcome (255,255,255) and selection (51,153,255).
        /// </summary>
        private string ColorInfo;
        /// <summary>
        /// 标题
        /// </summary>
        public System.Drawing.Image Title_Backgroud;
        /// <summary>
        /// Filled from the first (menu) color group, the same value that Menu_BackColor receives.
        /// </summary>
        public System.Drawing.Color Form_BorderTilte;
        /// <summary>
        /// Like the other title images, this is loaded from the Public folder and stays null if the
        /// file is absent.
        /// </summary>
        public System.Drawing.Image Title_Set;
        public System.Drawing.Image Title_WindowState;
        public System.Drawing.Image Title_Restore;
        public System.Drawing.Image Title_Close;
        public System.Drawing.Image Form_BorderVertical;


        /// <summary>
        /// Backing field for StyleName. InitializeResource trims it to build folder paths, so a
        /// null name makes that method throw before anything is loaded.
        /// </summary>
        private string styleName;//风格名称

        /// <summary>
        /// 风格名称
        /// </summary>
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        /// <summary>
        /// 风格选择颜色
        /// </summary>
        public System.Drawing.Color SelectedColor
        {
            // Returns Blue until InitializeResource replaces it with the third color group.
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        /// <summary>
        /// Default selection color, used only if InitializeResource is never called or fails before
        /// the selection color is parsed.
        /// </summary>
        private System.Drawing.Color selectedColor = System.Drawing.Color.Blue;


        //builder
        public UIStyle(string name, string colorInfo)
        {
            // Only stores the values here, so a malformed colorInfo first surfaces as an exception
            // inside InitializeResource.
            this.StyleName = name;
            this.ColorInfo = colorInfo;
        }


        /// <summary>
        /// 获取菜单的颜色
        /// 00000000,11111111,2222222
        /// 菜单        欢迎          选择
        /// </summary>
        /// <param name="colorStr"></param>
        /// <returns></returns>
        private System.Drawing.Color GetMenuColor(string colorStr)
        {
            // Takes group 0 and its first three comma parts; any extra parts are ignored. Too few
            // groups or parts raises IndexOutOfRangeException, and non-numeric text raises
            // FormatException from int.Parse.
            string[] theArray = colorStr.Split('|');
            string[] colors = theArray[0].Split(',');
            int r = int.Parse(colors[0]);
            int g = int.Parse(colors[1]);
            int b = int.Parse(colors[2]);

            // The three-argument FromArgb gives an opaque color (alpha 255) and throws
            // ArgumentException if any component is outside 0 to 255.
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 欢迎页的颜色
        /// </summary>
        /// <param name="colorStr"></param>
        /// <returns></returns>
        private System.Drawing.Color GetWelcomeColor(string colorStr)
        {
            string[] theArray = colorStr.Split('|');
            // Same parsing as GetMenuColor but reads group 1, so the string needs at least two
            // '|'-separated groups.
            string[] colors = theArray[1].Split(',');
            int r = int.Parse(colors[0]);
            int g = int.Parse(colors[1]);
            int b = int.Parse(colors[2]);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 选择的颜色
        /// </summary>
        /// <param name="colorStr"></param>
        /// <returns></returns>
        private System.Drawing.Color GetSelectionColor(string colorStr)
        {
            string[] theArray = colorStr.Split('|');
            // Reads group 2, so the string needs at least three groups or this indexing throws.
            string[] colors = theArray[2].Split(',');
            int r = int.Parse(colors[0]);
            int g = int.Parse(colors[1]);
            int b = int.Parse(colors[2]);
            return Color.FromArgb(r, g, b);
        }


        /// <summary>
        /// 初始化皮肤的资源文件
        /// </summary>
        public void InitializeResource()
        {
            // With StartupPath "C:\App" and StyleName " Blue ", this gives
            // "C:\App//Images//Blue//Module//". The path is only stored in UIConsts; nothing in
            // this method loads from it.
            GARNELIO.Winform.Const.UIConsts.ImageFolder_Module = System.Windows.Forms.Application.StartupPath
                + "//Images//" + StyleName.Trim() + "//Module//";

            // The chained assignment stores the same Public path in UIConsts and in commFolder,
            // and every image below is read relative to commFolder.
            string commFolder = GARNELIO.Winform.Const.UIConsts.ImageFolder_Public = System.Windows.Forms.Application.StartupPath
                           + "//Images//" + StyleName.Trim() + "//Public//";

            //标题相关图片
            this.Title_Backgroud = LoadImgFromFile(commFolder + "TitleBackgroud.png");
            // The first color parse happens after the title background has loaded. A bad ColorInfo
            // therefore throws here and leaves the UIConsts paths and Title_Backgroud set while
            // every later member keeps its old value.
            this.Form_BorderTilte = this.GetMenuColor(this.ColorInfo);
            // A missing file yields null rather than an exception, so consumers of these
            // properties must handle null images.
            this.Title_Set = LoadImgFromFile(commFolder + "TitleSet.png");
            this.Title_WindowState = LoadImgFromFile(commFolder + "TitleWindowState.png");
            this.Title_Restore = LoadImgFromFile(commFolder + "TitleRestore.png");
            this.Title_Close = LoadImgFromFile(commFolder + "TitleClose.png");
            this.Form_BorderVertical = LoadImgFromFile(commFolder + "BorderVertical.png");

            //F1-F12 相关图片
            this.F1 = LoadImgFromFile(commFolder + "F1.png");
            // Each F-key property is read from the file of the same name, for example F7 from
            // "F7.png".
            this.F2 = LoadImgFromFile(commFolder + "F2.png");
            this.F3 = LoadImgFromFile(commFolder + "F3.png");
            this.F4 = LoadImgFromFile(commFolder + "F4.png");
            this.F5 = LoadImgFromFile(commFolder + "F5.png");
            this.F6 = LoadImgFromFile(commFolder + "F6.png");
            this.F7 = LoadImgFromFile(commFolder + "F7.png");
            this.F8 = LoadImgFromFile(commFolder + "F8.png");
            this.F9 = LoadImgFromFile(commFolder + "F9.png");
            this.F10 = LoadImgFromFile(commFolder + "F10.png");
            this.F11 = LoadImgFromFile(commFolder + "F11.png");
            this.F12 = LoadImgFromFile(commFolder + "F12.png");
            // The "_b" files fill the *_Down (pressed) variants, for example F1_Down from
            // "F1_b.png".
            this.F1_Down = LoadImgFromFile(commFolder + "F1_b.png");
            this.F2_Down = LoadImgFromFile(commFolder + "F2_b.png");
            this.F3_Down = LoadImgFromFile(commFolder + "F3_b.png");
            this.F4_Down = LoadImgFromFile(commFolder + "F4_b.png");
            this.F5_Down = LoadImgFromFile(commFolder + "F5_b.png");
            this.F6_Down = LoadImgFromFile(commFolder + "F6_b.png");
            this.F7_Down = LoadImgFromFile(commFolder + "F7_b.png");
            this.F8_Down = LoadImgFromFile(commFolder + "F8_b.png");
            this.F9_Down = LoadImgFromFile(commFolder + "F9_b.png");
            this.F10_Down = LoadImgFromFile(commFolder + "F10_b.png");
            this.F11_Down = LoadImgFromFile(commFolder + "F11_b.png");
            this.F12_Down = LoadImgFromFile(commFolder + "F12_b.png");

            //导航栏图片
            this.Navi_Forward = LoadImgFromFile(commFolder + "forward24.png");
            // The navigation icons come from files ending in "24", and each pressed variant uses
            // the "_b" form.
            this.Navi_Back = LoadImgFromFile(commFolder + "back24.png");
            this.Navi_Home = LoadImgFromFile(commFolder + "home24.png");
            this.Navi_Refresh = LoadImgFromFile(commFolder + "refresh24.png");
            this.Navi_Forward_Down = LoadImgFromFile(commFolder + "forward24_b.png");
            this.Navi_Back_Down = LoadImgFromFile(commFolder + "back24_b.png");
            this.Navi_Home_Down = LoadImgFromFile(commFolder + "home24_b.png");
            this.Navi_Refresh_Down = LoadImgFromFile(commFolder + "refresh24_b.png");


            //---------菜单相关图片
            this.Menu_BackColor = GetMenuColor(this.ColorInfo);

            // This overwrites the Blue default with the third color group. The same value is
            // copied to DataGridViewStyle at the end of this method.
            this.SelectedColor = GetSelectionColor(this.ColorInfo);

            // Level-one and level-two menu images, each with a normal background and a pressed
            // "_Down" background.
            this.Menu_Lv1_Head = LoadImgFromFile(commFolder + "Menu_Lv1_Head.png");
            this.Menu_Lv1_Backgroud = LoadImgFromFile(commFolder + "Menu_Lv1_Backgroud.png");
            this.Menu_Lv1_Backgroud_Down = LoadImgFromFile(commFolder + "Menu_Lv1_Backgroud_Down.png");
            this.Menu_Lv2_Head = LoadImgFromFile(commFolder + "Menu_Lv2_Head.png");
            this.Menu_Lv2_Backgroud = LoadImgFromFile(commFolder + "Menu_Lv2_Backgroud.png");
            this.Menu_Lv2_Backgroud_Down = LoadImgFromFile(commFolder + "Menu_Lv2_Backgroud_Down.png");
            //----------

            //欢迎页相关图片
            this.Index_BackColor = this.GetWelcomeColor(this.ColorInfo);
            // Welcome page images; Index_BackColor above comes from the second color group.
            this.Index_BackGround = LoadImgFromFile(commFolder + "Welcome_BackGround.png");
            this.Index_RightCorner = LoadImgFromFile(commFolder + "Welcome_RightCorner.png");
            // Index_Title reads the same file as Index_Weather_BackGround below. Each call to
            // FromFile creates its own Image object.
            this.Index_Title = LoadImgFromFile(commFolder + "Index_Weather_Bg.png");
            this.Index_Date_BackGround = LoadImgFromFile(commFolder + "Welcome_Date_BackGround.png");
            this.Index_Weather_BackGround = LoadImgFromFile(commFolder + "Index_Weather_Bg.png");
            this.Index_Pencil = LoadImgFromFile(commFolder + "Index_Pencil.png");
            this.Index_Pencil2 = LoadImgFromFile(commFolder + "Index_Pencil2.png");
            // Save is loaded together with the welcome-page icons from the same Public folder.
            this.Save = LoadImgFromFile(commFolder + "Save.png");
            this.Index_History = LoadImgFromFile(commFolder + "Index_History.png");
            this.Index_Clock = LoadImgFromFile(commFolder + "Index_Clock.png");
            this.Index_Clock_Set = LoadImgFromFile(commFolder + "Index_Clock_Set.png");
            // The order icons use lowercase file names such as "saleOrder.png".
            this.Index_SaleOrder = LoadImgFromFile(commFolder + "saleOrder.png");
            this.Index_PurchaseOrder = LoadImgFromFile(commFolder + "purchaseOrder.png");
            this.Index_PurchasePlan = LoadImgFromFile(commFolder + "purchasePlan.png");

            // Icons for the Word, Excel and calculator entries, followed by the blank "None.png"
            // image.
            this.Index_Word = LoadImgFromFile(commFolder + "Index_Word.png");
            this.Index_Excel = LoadImgFromFile(commFolder + "Index_Excel.png");
            this.Index_Calc = LoadImgFromFile(commFolder + "Index_Calc.png");
            this.None = LoadImgFromFile(commFolder + "None.png");

            //登陆界面图片
            this.Login_BgImage = LoadImgFromFile(commFolder + "Login_BgImage.png");


            //加载页面图片
            this.Loading = LoadImgFromFile(commFolder + "loading.gif");

            // Runs last, so if any earlier parse or image load throws, the grid's selected-row
            // color is left unchanged. It reads the backing field, which holds the value
            // SelectedColor was just given.
            DataGridViewStyle.SelectedRowBackColor = this.selectedColor;
        }

        /// <summary>
        /// 根据文件路径 获得图解
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Image LoadImgFromFile(string filePath)
        {
            // File.Exists returns false for a null or empty path, a missing file, or a path the
            // process cannot check, and each of these cases returns null.
            if (System.IO.File.Exists(filePath))
            {
                // Image.FromFile keeps the file locked until the returned Image is disposed, and
                // throws OutOfMemoryException for content that is not a valid image. Nothing in
                // this class disposes the images, so calling InitializeResource again creates new
                // Image objects.
                return System.Drawing.Image.FromFile(filePath);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// F1 图片
        /// </summary>
        public System.Drawing.Image F1 { get; set; }
        /// <summary>
        /// F2 图片
        /// </summary>
        public System.Drawing.Image F2 { get; set; }
        /// <summary>
        /// F3 图片
        /// </summary>
        public System.Drawing.Image F3 { get; set; }
        /// <summary>
        /// F4 图片
        /// </summary>
        public System.Drawing.Image F4 { get; set; }
        /// <summary>
        /// F5 图片
        /// </summary>
        public System.Drawing.Image F5 { get; set; }
        /// <summary>
        /// F6 图片
        /// </summary>
        public System.Drawing.Image F6 { get; set; }
        /// <summary>
        /// F7 图片
        /// </summary>
        public System.Drawing.Image F7 { get; set; }
        /// <summary>
        /// F8 图片
        /// </summary>
        public System.Drawing.Image F8 { get; set; }
        /// <summary>
        /// F9 图片
        /// </summary>
        public System.Drawing.Image F9 { get; set; }
        /// <summary>
        /// F10 图片
        /// </summary>
        public System.Drawing.Image F10 { get; set; }
        /// <summary>
        /// F11 图片
        /// </summary>
        public System.Drawing.Image F11 { get; set; }
        /// <summary>
        /// F12 图片
        /// </summary>
        public System.Drawing.Image F12 { get; set; }
        /// <summary>
        /// F1 按下图片
        /// </summary>
        public System.Drawing.Image F1_Down { get; set; }
        /// <summary>
        /// F2 按下图片
        /// </summary>
        public System.Drawing.Image F2_Down { get; set; }
        /// <summary>
        /// F3 按下图片
        /// </summary>
        public System.Drawing.Image F3_Down { get; set; }
        /// <summary>
        /// F4 按下图片
        /// </summary>
        public System.Drawing.Image F4_Down { get; set; }

        /// <summary>
        /// F5 按下图片
        /// </summary>
        public System.Drawing.Image F5_Down { get; set; }
        /// <summary>
        /// F6 按下图片
        /// </summary>
        public System.Drawing.Image F6_Down { get; set; }
        /// <summary>
        /// F7 按下图片
        /// </summary>
        public System.Drawing.Image F7_Down { get; set; }
        /// <summary>
        /// F8 按下图片
        /// </summary>
        public System.Drawing.Image F8_Down { get; set; }
        /// <summary>
        /// F9 按下图片
        /// </summary>
        public System.Drawing.Image F9_Down { get; set; }
        /// <summary>
        /// F10 按下图片
        /// </summary>
        public System.Drawing.Image F10_Down { get; set; }
        /// <summary>
        /// F11 按下图片
        /// </summary>
        public System.Drawing.Image F11_Down { get; set; }
        /// <summary>
        /// F12 按下图片
        /// </summary>
        public System.Drawing.Image F12_Down { get; set; }

        /// <summary>
        /// 导航栏箭头--前进
        /// </summary>
        public System.Drawing.Image Navi_Forward { get; set; }
        /// <summary>
        /// 导航栏箭头--后退
        /// </summary>
        public System.Drawing.Image Navi_Back { get; set; }
        /// <summary>
        /// 导航栏--主页
        /// </summary>
        public System.Drawing.Image Navi_Home { get; set; }
        /// <summary>
        /// 导航栏--刷新
        /// </summary>
        public System.Drawing.Image Navi_Refresh { get; set; }

        /// <summary>
        /// 导航栏按钮--前进--按下图片
        /// </summary>
        public System.Drawing.Image Navi_Forward_Down { get; set; }
        /// <summary>
        /// 导航栏按钮--后退-按下图片
        /// </summary>
        public System.Drawing.Image Navi_Back_Down { get; set; }
        /// <summary>
        /// 导航栏按钮--主页--按下图片
        /// </summary>
        public System.Drawing.Image Navi_Home_Down { get; set; }
        /// <summary>
        /// 导航栏按钮--刷新-按下图片
        /// </summary>
        public System.Drawing.Image Navi_Refresh_Down { get; set; }


        /// <summary>
        /// 菜单背景颜色
        /// </summary>
        public System.Drawing.Color Menu_BackColor { get; set; }


        /// <summary>
        /// 一级菜单右边红点平时的时候 的图片
        /// </summary>
        public System.Drawing.Image Menu_Lv1_Head { get; set; }

        /// <summary>
        /// 一级菜单背景
        /// </summary>
        public System.Drawing.Image Menu_Lv1_Backgroud { get; set; }
        /// <summary>
        /// 一级一级菜单背景 按下图片
        /// </summary>
        public System.Drawing.Image Menu_Lv1_Backgroud_Down { get; set; }
        /// <summary>
        /// 二级菜单右边红点平时的时候 的图片
        /// </summary>
        public System.Drawing.Image Menu_Lv2_Head { get; set; }
        /// <summary>
        /// 二级菜单背景
        /// </summary>
        public System.Drawing.Image Menu_Lv2_Backgroud { get; set; }
        /// <summary>
        /// 二级菜单 按下图片
        /// </summary>
        public System.Drawing.Image Menu_Lv2_Backgroud_Down { get; set; }

        /// <summary>
        /// 欢迎页面的颜色
        /// </summary>
        public System.Drawing.Color Index_BackColor { get; set; }
        /// <summary>
        /// 欢迎页面的背景
        /// </summary>
        public System.Drawing.Image Index_BackGround { get; set; }
        /// <summary>
        /// 欢迎页面的右上角
        /// </summary>
        public System.Drawing.Image Index_RightCorner { get; set; }

        /// <summary>
        /// 欢迎页面的日期背景
        /// </summary>
        public System.Drawing.Image Index_Date_BackGround { get; set; }

        /// <summary>
        /// 欢迎页面的日期天气背景
        /// </summary>
        public System.Drawing.Image Index_Weather_BackGround { get; set; }

        /// <summary>
        /// 公告
        /// </summary>
        public System.Drawing.Image Index_Announce { get; set; }

        /// <summary>
        /// 笔
        /// </summary>
        public System.Drawing.Image Index_Pencil { get; set; }


        /// <summary>
        /// Second pencil image, loaded from "Index_Pencil2.png" during InitializeResource.
        /// </summary>
        public System.Drawing.Image Index_Pencil2 { get; set; }

        /// <summary>
        /// Loaded from "Save.png" alongside the welcome-page images.
        /// </summary>
        public System.Drawing.Image Save { get; set; }

        /// <summary>
        /// 历史图标
        /// </summary>
        public System.Drawing.Image Index_History { get; set; }

        /// <summary>
        /// 时钟图标
        /// </summary>
        public System.Drawing.Image Index_Clock { get; set; }
        /// <summary>
        /// 时钟图标,
        /// </summary>
        public System.Drawing.Image Index_Clock_Set { get; set; }

        /// <summary>
        /// 欢迎页面顶层菜单图标标题
        /// </summary>
        public System.Drawing.Image Index_Title { get; set; }

        /// <summary>
        /// Sale order icon from "saleOrder.png"; null if that file is absent.
        /// </summary>
        public System.Drawing.Image Index_SaleOrder { get; set; }

        /// <summary>
        /// Purchase order icon from "purchaseOrder.png"; null if that file is absent.
        /// </summary>
        public System.Drawing.Image Index_PurchaseOrder { get; set; }

        /// <summary>
        /// Purchase plan icon from "purchasePlan.png"; null if that file is absent.
        /// </summary>
        public System.Drawing.Image Index_PurchasePlan { get; set; }

        /// <summary>
        /// 打开office自动化 word的图标
        /// </summary>
        public System.Drawing.Image Index_Word { get; set; }
        /// <summary>
        /// 打开office自动化 excel的图标
        /// </summary>
        public System.Drawing.Image Index_Excel { get; set; }

        /// <summary>
        /// 打开计算器的图标
        /// </summary>
        public System.Drawing.Image Index_Calc { get; set; }

        /// <summary>
        /// 空白图
        /// </summary>
        public System.Drawing.Image None { get; set; }

        /// <summary>
        /// 登陆界面
        /// </summary>
        public System.Drawing.Image Login_BgImage { get; set; }

        /// <summary>
        /// 加载页面
        /// </summary>
        public System.Drawing.Image Loading { get; set; }

        /// <summary>
        /// 边框类型
        /// </summary>
        public static BorderStyle BorderStyle
        {
            // Static and independent of the selected skin and of InitializeResource; every caller
            // gets the same value.
            get
            {
                // Fixed3D is returned unconditionally, so changing this line changes the border
                // for every style.
                return BorderStyle.Fixed3D;
            }
        }
    }
}
