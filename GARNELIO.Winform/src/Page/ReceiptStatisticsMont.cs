/*
 * Builds a read-only monthly statistics grid. Search reads a start and end date from the search
 * bar and asks a report component created through the component factory for a month-mode table
 * covering that range. It then relabels the table's first two columns and binds the table to the
 * main grid. The page hides column choosing, the search bar and the pager, and enables only a few
 * main-form buttons.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform.Page
{
    public class ReceiptStatisticsMont : BaseListPage
    {
        private System.ComponentModel.IContainer components = null;

        public ReceiptStatisticsMont()
        {
            InitializeComponent();
            InitializeDatas();
        }

        /// <summary>
        /// Left empty because the Edit button is disabled for this page.
        /// </summary>
        public override void EditSelect()
        {
        }

        public override bool HasChooseColumn
        {
            get
            {
                return false;
            }
        }

        public override bool HasSearchBar
        {
            get
            {
                return false;
            }
        }

        public override bool HasPagerBar
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Refresh, Switch, Index and Export stay enabled; create, edit, delete, import and print
        /// are turned off.
        /// </summary>
        public override void SetFuncBtnState()
        {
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
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Print, false);
        }

        public override void Search()
        {
            var searchArgs = base.searchBar.GetSearchArgs();
            var component = ServerApplication.ComponentFactory.Create<IReportComponent>();
            // The returned table must have at least two columns, or the renaming below throws.
            var table = component.Get(ReportMode.Month, searchArgs.StartDate, searchArgs.EndDate);
            // Replaces the returned column names with display headers for amount and month.
            table.Columns[0].ColumnName = "金额";
            table.Columns[1].ColumnName = "月份";
            // Assigning a new table replaces whatever the grid showed before.
            dgvMain.DataSource = table;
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
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "ReceiptStatisticsMont";
            this.Text = "月统计";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
