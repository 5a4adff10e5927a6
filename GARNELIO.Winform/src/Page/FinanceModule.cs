/*
 * Module page that fills itself with buttons for its second-level menu and sets the main form's
 * toolbar through SetFuncBtnState. The menu is looked up by this class's full type name through
 * PageLoader.GetMenuLevel2. The constructor and ChangeStyle make the same ModuleBtnLoader.Load
 * call, so a style change rebuilds the buttons exactly as at startup.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Light.Framework;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform.Page
{
    public class FinanceModule : DockContent, IFunctionCtrl, IChangeStyle
    {
        private System.ComponentModel.IContainer components = null;

        public FinanceModule()
        {
            InitializeComponent();
            // The lookup key is the full type name, such as GARNELIO.Winform.Page.FinanceModule,
            // so renaming or moving the class changes which menu is found.
            PageLoader.ModuleBtnLoader.Load(this,
             PageLoader.GetMenuLevel2(GetType().ToString()));
        }

        /// <summary>
        /// Of the eleven toolbar buttons set here, only Switch and Index are enabled; this method
        /// leaves any button it doesn't list as it was.
        /// </summary>
        public void SetFuncBtnState()
        {
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Create, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Edit, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Delete, false);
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
        /// 变换按钮样式。
        /// </summary>
        public void ChangeStyle()
        {
            PageLoader.ModuleBtnLoader.Load(this,
                PageLoader.GetMenuLevel2(GetType().ToString()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FinanceModule";
            this.Text = "收租统计";
            this.ResumeLayout(false);
        }
    }
}
