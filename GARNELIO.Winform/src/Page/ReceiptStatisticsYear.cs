/*
 * A read-only page of yearly receipt statistics built on BaseListPage. It hides the choose column,
 * search bar and pager, turns off editing by double-click or Enter, and fills its grid from the
 * report component instead of IComponent. The constructor calls InitializeDatas itself, which runs
 * the Search override below through RefreshDatas. Since the search bar is hidden, the page opens
 * without IComponent being set.
 */
using System;
using System.Windows.Forms;
using GARNELIO.Common.Contract;
using Light.Framework.Castle;
using Light.Framework;
using GARNELIO.Common.Model;
using Light.Framework.Model;

namespace GARNELIO.Winform.Page
{
    public class ReceiptStatisticsYear : GARNELIO.Winform.Page.BaseListPage
    {
        private System.ComponentModel.IContainer components = null;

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
            // ReceiptStatisticsYear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "ReceiptStatisticsYear";
            this.Text = "年统计";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ReceiptStatisticsYear()
        {
            InitializeComponent();
            this.InitializeDatas();
        }

        public override void EditSelect()
        {
            // Left empty so that a double-click or Enter on a row opens no editor.
            return;
        }

        public override bool HasChooseColumn
        {
            get { return false; }
        }

        public override bool HasSearchBar
        {
            get { return false; }
        }

        public override bool HasPagerBar
        {
            get { return false; }
        }

        /// <summary>
        /// Unlike the base page, this disables create, delete and edit, and it also disables
        /// import.
        /// </summary>
        public override void SetFuncBtnState()
        {
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Create, false);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Delete, false);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Edit, false);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Refresh, true);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Switch, true);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Index, true);

            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.History, false);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Product, false);

            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Export, true);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Import, false);
            PageLoader.MainForm.SetFuncBtnState(GARNELIO.Winform.Const.FuncBtn.Print, false);
        }

        public override void Search()
        {
            // The search bar is hidden, but its date range still supplies StartDate and EndDate
            // for the report.
            SearchArgs args = searchBar.GetSearchArgs();
            IReportComponent component = ServerApplication.ComponentFactory.Create<IReportComponent>();
            var table = component.Get(ReportMode.Year, args.StartDate, args.EndDate);
            // Columns are renamed by position, so the report table must have the amount first and
            // the year second. Unlike the base Search, this does not move focus to the grid.
            table.Columns[0].ColumnName = "金额";   // 字段名重新命名
            table.Columns[1].ColumnName = "年份";
            dgvMain.DataSource = table;
        }
    }
}
