/*
 * A dockable list page that shows one grid of records with an optional select-all box, search bar
 * and pager, and maps the main form's commands (create, edit, delete, refresh, export, import)
 * onto that grid. A subclass or caller sets IComponent and then calls InitializeDatas, which wires
 * the events and loads the first page. A new search goes back to page 1 and calls RefreshDatas,
 * which runs Search and then resets the pager from the result count. A page change only reruns
 * Search. Create, edit and delete call hooks that subclasses override, and they reload the grid
 * when they succeed.
 */
using System;
using System.Windows.Forms;
using Light.Framework.Model;
using Light.Framework.Castle;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.UC;
using Light.Utility;
using Light.Framework;
using GARNELIO.Winform.Helper;
using System.Collections.Generic;
using GARNELIO.Common.Contract;

namespace GARNELIO.Winform.Page
{
    public class BaseListPage : WeifenLuo.WinFormsUI.Docking.DockContent, IBusinessOperate, IShortKeyUsable, IFunctionCtrl, ISearchable, IRefreshData, IChangeStyle, IDataExport
    {
        protected PageBar pageBar;
        protected SearchBar searchBar;
        protected DataGridView dgvMain;
        protected CheckBox chkAll;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid starts 39 pixels down, under the search bar and select-all
        /// box. The pager starts on page 1 with 50 rows per page and zero results.
        /// </summary>
        private void InitializeComponent()
        {
            Light.Framework.Model.PageArgs pageArgs1 = new Light.Framework.Model.PageArgs();
            this.dgvMain = new DataGridView();
            this.chkAll = new CheckBox();
            this.pageBar = new PageBar();
            this.searchBar = new SearchBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMain
            // 
            this.dgvMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Location = new System.Drawing.Point(0, 39);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.Size = new System.Drawing.Size(784, 486);
            this.dgvMain.TabIndex = 7;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(11, 10);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 9;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // pageBar
            // 
            this.pageBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pageBar.Location = new System.Drawing.Point(19, 531);
            this.pageBar.Name = "pageBar";
            this.pageBar.PageAmount = 0;
            pageArgs1.PageIndex = 1;
            pageArgs1.PageSize = 50;
            pageArgs1.TotalResults = 0;
            this.pageBar.PageArgs = pageArgs1;
            this.pageBar.PageIndex = 1;
            this.pageBar.Size = new System.Drawing.Size(760, 27);
            this.pageBar.TabIndex = 8;
            // 
            // searchBar
            // 
            this.searchBar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.searchBar.BackColor = System.Drawing.SystemColors.Control;
            this.searchBar.IsContainDate = true;
            this.searchBar.Location = new System.Drawing.Point(94, 3);
            this.searchBar.Name = "searchBar";
            this.searchBar.Size = new System.Drawing.Size(689, 31);
            this.searchBar.TabIndex = 6;
            // 
            // BaseListPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pageBar);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.dgvMain);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "BaseListPage";
            this.Text = "一级模块页面";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds only the controls and shortcut keys; no data is loaded until InitializeDatas
        /// runs, so IComponent can be set in between.
        /// </summary>
        public BaseListPage()
        {
            InitializeComponent();
            ShortKeyHelper.SetShortKey(this);
        }

        /// <summary>
        /// 是否有选择
        /// </summary>
        public virtual bool HasChooseColumn
        {
            get { return true; }
        }

        /// <summary>
        /// 是否有查询栏
        /// </summary>
        public virtual bool HasSearchBar
        {
            get { return true; }
        }

        /// <summary>
        /// 是否有分页
        /// </summary>
        public virtual bool HasPagerBar
        {
            get { return true; }
        }

        /// <summary>
        /// 页面参数
        /// </summary>
        public virtual Light.Framework.Contract.IComponent IComponent { get; set; }

        /// <summary>
        /// 页面初始操作
        /// </summary>
        public virtual void InitializeDatas()
        {
            // When the search bar is shown, IComponent must already be set, because its
            // SearchFields fill the search bar's field list here. Handlers are added on every
            // call, so this should run once per page.
            if (HasSearchBar)
            {
                this.searchBar.SetCmbSearchDataSource(this.IComponent.SearchFields);
                this.searchBar.Search_Click += new EventHandler(Search_Click);
                // Key presses in the search bar go to the same handler as the button, so they also
                // restart at page 1.
                this.searchBar.Search_KeyDown += new KeyEventHandler(Search_Click);
            }
            // The grid is bound before it is styled below. In the base class this load also needs
            // IComponent, because Search calls it.
            this.RefreshDatas();
            this.dgvMain.CellDoubleClick += new DataGridViewCellEventHandler(dgvMain_CellDoubleClick);
            this.dgvMain.KeyDown += new KeyEventHandler(dgvMain_KeyDown); //回车键编辑
            if (this.HasChooseColumn)
            {
                this.chkAll.Visible = true;
                DataGridViewStyle.AdjustStyle_ReadOnly_ExceptChooseColumn(dgvMain);
            }
            else
            {
                this.chkAll.Visible = false;
                DataGridViewStyle.AdjustStyle_ReadOnly_GridView(dgvMain);
            }

            // The pager handler is attached after the first load, so later page changes rerun
            // Search.
            pageBar.PageIndexChanged += new EventHandler(PageIndex_Changed);
            pageBar.Visible = this.HasPagerBar;
            searchBar.Visible = this.HasSearchBar;
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.EditSelect();
        }

        private void dgvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the grid opens the editor for the current row, the same as a double-click.
            if (e.KeyCode == Keys.Return)
            {
                this.EditSelect();
            }
        }

        #region 快捷键

        public void Save()
        {
        }

        public void Quit()
        {
        }

        /// <summary>
        /// The search shortcut only moves focus to the search bar; it does not run a query.
        /// </summary>
        public void Find()
        {
            this.searchBar.Focus();
        }
        #endregion

        #region IFunctionCtrl 成员

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        public virtual void SetFuncBtnState()
        {
            // Enables create, delete, edit, refresh, switch, index and export, and disables
            // history, product and print. The Import button's state is not set here.
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Create, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Delete, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Edit, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Refresh, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Switch, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Index, true);

            PageLoader.MainForm.SetFuncBtnState(FuncBtn.History, false);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Product, false);

            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Export, true);
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Print, false);
        }

        #endregion

        #region ISearchable 成员
        /// <summary>
        /// 查询页码改变事件
        /// </summary>
        /// <param name="sender">页码</param>
        /// <param name="e"></param>
        public void PageIndex_Changed(object sender, EventArgs e)
        {
            // The pager passes the new page number as sender. It is converted to an int and stored
            // in the pager before Search reads pageBar.PageArgs. Unlike Search_Click, the pager is
            // not reset.
            this.pageBar.PageIndex = StringHelper.ToInt(sender);
            this.Search();
        }

        public void Search_Click(object sender, EventArgs e)
        {
            // A new query always starts from page 1.
            this.pageBar.PageIndex = 1; //当前第一页
            this.RefreshDatas();
        }


        /// <summary>
        /// 执行查询
        /// </summary>
        public virtual void Search()
        {
            // Sends the search bar's conditions and the pager's page arguments to IComponent and
            // binds the returned table to the grid.
            this.dgvMain.DataSource = this.IComponent.SearchTable(searchBar.GetSearchArgs(), pageBar.PageArgs);
            dgvMain.Focus();
        }
        #endregion

        #region IRefreshData 成员

        public void RefreshDatas()
        {
            this.Search();

            // Runs after Search, so the pager is reset from the TotalResults that PageArgs holds
            // once the query has finished.
            this.pageBar.Reset(this.pageBar.PageArgs.TotalResults);
        }


        #endregion

        #region IChangeStyle 成员

        public void ChangeStyle()
        {
            // Applies the fully read-only style whether or not HasChooseColumn is true, unlike
            // InitializeDatas.
            DataGridViewStyle.AdjustStyle_ReadOnly_GridView(dgvMain);
        }

        #endregion

        #region 基本的新增、修改、删除查询功能，子类可重载
        public virtual Form GetEditForm(int id)
        {
            // Default hooks return an empty form; subclasses override them to supply real create
            // and edit dialogs.
            return new Form();
        }

        public virtual Form GetCreateForm()
        {
            return new Form();
        }

        /// <summary>
        /// 新建
        /// </summary>
        public virtual void Create()
        {

            Form frm = GetCreateForm();
            // The grid is reloaded only when the dialog returns OK, and the form is disposed in
            // either case.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.RefreshDatas();
            }
            frm.Dispose();
        }

        /// <summary>
        /// 编辑选定项
        /// </summary>
        public virtual void EditSelect()
        {
            if (this.dgvMain.Rows.Count > 0)
            {
                // The ID is read from the current row's UIConsts.ItemId cell, turned into text and
                // then into an int.
                int id = StringHelper.ToInt(this.dgvMain.CurrentRow.Cells[UIConsts.ItemId].Value.ToString());
                Form frm = GetEditForm(id);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.RefreshDatas();
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// 删除选定项
        /// </summary>
        public virtual void DeleteSelect()
        {
            if (this.dgvMain.Rows.Count > 0)
            {
                // Deletion works on checked rows, not on the current row. If no row is checked,
                // the user is warned and nothing is deleted.
                List<int> ids = GetSelectedValues();
                if(ids.Count == 0)
                {
                    MsgBox.Warning("请勾选要删除的项！");
                    return ;
                }
                if (MsgBox.Delete("确定要删除吗?") == DialogResult.Yes)
                {
                    OperateResult res = new OperateResult();
                    // Rows are deleted one at a time and the loop stops at the first failure. Rows
                    // deleted before that stay deleted, and the grid is not reloaded; only the
                    // failure message is shown.
                    foreach (var id in ids)
                    {
                        res = this.IComponent.Delete(id);
                        if (!res.IsSucced) break;
                    }
                    if (res.IsSucced)
                    {
                        this.RefreshDatas();
                    }
                    else
                    {
                        MsgBox.Information(res.Message);
                    }
                }

            }
        }
        #endregion

        #region IDockContent 成员
        public virtual event EventHandler AfterOpenedPage;
        public virtual event EventHandler AfterClosedPage;
        #endregion

        #region IDataExport 成员

        public virtual void Export()
        {
            ExportHelper.Export(dgvMain);
        }

        public virtual void Import()
        {
            // The page's class name, for example ReceiptStatisticsYear, tells the import helper
            // what is being imported. The grid is reloaded afterwards.
            ExportHelper.Import(this.GetType().Name);
            this.RefreshDatas();
        }

        #endregion

        #region IDataPrint 成员

        public virtual void Print()
        {
        }

        #endregion

        public List<int> GetSelectedValues()
        {
            List<int> ret = new List<int>();
            foreach (DataGridViewRow row in this.dgvMain.Rows)
            {
                // Column 0 must be the checkbox column, because its formatted value is cast to
                // bool. Each checked row adds its ItemId as an int. Example: if the rows with IDs
                // 7 and 9 are checked, the result is [7, 9].
                if ((bool)row.Cells[0].FormattedValue)
                {
                    ret.Add(StringHelper.ToInt(row.Cells[UIConsts.ItemId].Value.ToString()));
                }
            }
            return ret;
        }

        #region 全选
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the select-all state into column 0 of every row, checking or clearing them
            // all.
            foreach (DataGridViewRow row in this.dgvMain.Rows)
            {
                row.Cells[0].Value = chkAll.Checked;
            }
        }
        #endregion
    }
}
