/*
 * Settings module page that loads buttons for its own second-level menu and sets the main form's
 * toolbar. The menu is found by this class's full type name through PageLoader.GetMenuLevel2, so
 * renaming or moving the class changes which menu loads. The constructor and ChangeStyle run the
 * same ModuleBtnLoader.Load call, so a style change rebuilds the buttons as at startup.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;



using GARNELIO.Common;
using GARNELIO.Winform.Helper;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform.Page
{
    public partial class SettingsModule : DockContent, IChangeStyle,IFunctionCtrl
    {
        public SettingsModule()
        {
            InitializeComponent();
            PageLoader.ModuleBtnLoader.Load(this, PageLoader.GetMenuLevel2(this.GetType().ToString()));
        }
        #region IChangeStyle 成员

        /// <summary>
        /// Only Switch and Index end up enabled; the other nine listed buttons are disabled, and
        /// buttons not listed are not touched by this method.
        /// </summary>
        public void SetFuncBtnState()
        {

            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Create, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Delete, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Edit, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Refresh, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Switch, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Index, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.History, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Product, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Export, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Import, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Print, false);
        }

        /// <summary>
        /// Rebuilds the module buttons using the same menu lookup as the constructor.
        /// </summary>
        public void ChangeStyle()
        {
            PageLoader.ModuleBtnLoader.Load(this, PageLoader.GetMenuLevel2(this.GetType().ToString()));

        }
        #endregion
        #region winform code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SettingsModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "SettingsModule";
            this.Text = "系统设置";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
