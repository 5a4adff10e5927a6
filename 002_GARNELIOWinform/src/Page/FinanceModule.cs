using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace GARNELIO.Winform.Page
{
    public partial class FinanceModule : DockContent, IFunctionCtrl, IChangeStyle
    {
        public FinanceModule()
        {
            InitializeComponent();
            PageLoader.ModuleBtnLoader.Load(this, PageLoader.GetMenuLevel2(this.GetType().ToString()));
        }

        #region IFunctionCtrl 成员

        public void SetFuncBtnState()
        {
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Create, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Edit, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Delete, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Refresh, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Switch, true);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Index, true);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.History, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Product, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Export, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Import, false);
            PageLoader.MainForm.SetFuncBtnState(Const.FuncBtn.Print, false);
        }

        #endregion

        #region IChangeStyle 成员

        public void ChangeStyle()
        {
            PageLoader.ModuleBtnLoader.Load(this, PageLoader.GetMenuLevel2(this.GetType().ToString()));
        }

        #endregion
    }
}
