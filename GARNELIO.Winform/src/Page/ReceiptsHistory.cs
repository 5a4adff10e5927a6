/*
 * Read-only list page for the receipt history: it searches history rows through the receipt
 * component and limits the main form's function buttons to browsing and export. Create and edit
 * forms are still provided as ReceiptEdit, but SetFuncBtnState turns those buttons off.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Utility;
using GARNELIO.Common.Contract;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform.Page
{
    public class ReceiptsHistory : BaseListPage
    {
        private System.ComponentModel.IContainer components = null;

        public ReceiptsHistory()
        {
            InitializeComponent();
            InitializeDatas();
        }

        public override Form GetCreateForm()
        {
            return new ReceiptEdit();
        }

        public override Form GetEditForm(int id)
        {
            return new ReceiptEdit(id);
        }

        public override event EventHandler AfterOpenedPage;

        public override event EventHandler AfterClosedPage;

        #region Paging & Search

        public override void Search()
        {
            // Binds the grid to the history table for the current search arguments and page. The
            // pager is reset afterwards with the total results held in its page arguments, so that
            // total is read only after the search has run.
            this.dgvMain.DataSource = ((IReceiptComponent)IComponent).SearchHistoryTable(this.searchBar.GetSearchArgs(), pageBar.PageArgs);
            this.dgvMain.Focus();
            this.pageBar.Reset(pageBar.PageArgs.TotalResults);
        }

        #endregion

        public override void SetFuncBtnState()
        {
            // Every button state is set explicitly instead of calling the base version: create,
            // delete, edit, history, product and import are off, while refresh, switch, index and
            // export stay on.
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Create, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Delete, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Edit, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Refresh, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Switch, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Index, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.History, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Product, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Export, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Import, false);
        }

        public override IComponent IComponent
        {
            get { return ServerApplication.ComponentFactory.Create<IReceiptComponent>(); }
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
            // 
            // ReceiptsHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "Receipts";
            this.Text = "收租历史";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
