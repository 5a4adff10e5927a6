/*
 * The home page: a dock content with a welcome line and the current user and date, coloured by the
 * current skin. It implements the function-control and style interfaces, so it sets the function
 * buttons itself and can be re-skinned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Light.Framework.Castle;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 首页：a welcome in the colours of the current skin.
    /// </summary>
    public class Index : DockContent, IFunctionCtrl, IChangeStyle
    {
        private readonly Label lblWelcome = new Label { AutoSize = true, Location = new Point(40, 40), Font = new Font("宋体", 18F, FontStyle.Bold) };
        private readonly Label lblUser = new Label { AutoSize = true, Location = new Point(44, 90), Font = new Font("宋体", 11F) };

        public Index()
        {
            Text = "首页";
            Controls.AddRange(new Control[] { lblWelcome, lblUser });
            lblWelcome.Text = "欢迎使用 " + XmlHelper.GetSoftTitle();
            // A logged-in user is needed here; dddd gives the weekday name in the current culture.
            lblUser.Text = string.Format("当前用户：{0}    {1:yyyy年MM月dd日 dddd}", ServerApplication.User.FriendlyName, DateTime.Today);
            // Calling it here gives the page the current skin from its first showing.
            ChangeStyle();
        }

        public void SetFuncBtnState()
        {
            // Only Switch and Index stay enabled; every other button is disabled.
            foreach (FuncBtn btn in Enum.GetValues(typeof(FuncBtn)))
                PageLoader.MainForm.SetFuncBtnState(btn, btn == FuncBtn.Switch || btn == FuncBtn.Index);
        }

        public void ChangeStyle()
        {
            BackColor = StyleHelper.CurStyle.Index_BackColor;
            BackgroundImage = StyleHelper.CurStyle.Index_BackGround;
        }
    }
}
