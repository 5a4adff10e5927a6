/*
 * Routes keyboard shortcuts from any registered form to actions. SetShortKey attaches one shared
 * static KeyDown handler, and that handler picks an action from the key. Escape and Control
 * combinations act on the form that received the key, through IShortKeyUsable or IBusinessOperate,
 * or on named child controls. Control+W closes the active docked content, and the paging keys
 * drive a PageBar found on that form. Function keys pressed without Control alone call the main
 * form's function buttons. The PageBar field is static, so all forms share it, and it is found
 * again before each paging action.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.UC;

namespace GARNELIO.Winform.Helper
{
    /// <summary>
    /// 主界面fastkey服务类
    /// </summary>
    class ShortKeyHelper
    {
        /// <summary>
        /// This detached instance stands in whenever the form that takes the keys has no bar.
        /// </summary>
        private static readonly PageBar NoPageBar = new PageBar();
        /// <summary>
        /// Current paging target, shared by all forms; findPageBar reassigns it before every use
        /// and falls back to NoPageBar, so it is never null when paging.
        /// </summary>
        private static PageBar PageBar = NoPageBar;

        /// <summary>
        /// 界面启用shortkey
        /// </summary>
        public static void SetShortKey(Form frm)
        {
            // Lets the form see keys before the focused child control does, so shortcuts work
            // wherever focus is.
            frm.KeyPreview = true;
            // Removing first means repeated calls on the same form leave one handler attached, not
            // several that would each run the action.
            frm.KeyDown -= frm_KeyDown;
            frm.KeyDown += frm_KeyDown;
        }

        /// <summary>
        /// Escape is checked first whatever the modifiers are. Otherwise Modifiers must equal
        /// Control exactly: Ctrl+Shift+S gives Control|Shift, falls to the last branch, and does
        /// nothing because S is not a function key there.
        /// </summary>
        private static void frm_KeyDown(object sender, KeyEventArgs e)
        {
            // Keystrokes act on the form that receives them.
            Form targetForm = (Form)sender;
            if (e.KeyCode == Keys.Escape)
            {
                // Forms that do not implement the interface ignore the key.
                if (targetForm is IShortKeyUsable) ((IShortKeyUsable)targetForm).Quit();
            }
            else if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.S)
                {
                    if (targetForm is IShortKeyUsable) ((IShortKeyUsable)targetForm).Save();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Ctrl+Enter saves just as Ctrl+S does.
                    if (targetForm is IShortKeyUsable) ((IShortKeyUsable)targetForm).Save();
                }
                else if (e.KeyCode == Keys.Q)
                {
                    if (targetForm is IShortKeyUsable) ((IShortKeyUsable)targetForm).Quit();
                }
                else if (e.KeyCode == Keys.F)
                {
                    if (targetForm is IShortKeyUsable) ((IShortKeyUsable)targetForm).Find();
                }
                else if (e.KeyCode == Keys.N)
                {
                    // Create and delete need the separate IBusinessOperate interface, so a form
                    // may support Save/Quit/Find without them.
                    if (targetForm is IBusinessOperate) ((IBusinessOperate)targetForm).Create();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (targetForm is IBusinessOperate) ((IBusinessOperate)targetForm).DeleteSelect();
                }
                else if (e.KeyCode == Keys.W)
                {
                    // The side menu is kept open.
                    if (PageLoader.ActiveContent != null && PageLoader.ActiveContent != PageLoader.SideMenuSimple)
                    {
                        // The docked side menu is the only content this branch leaves open.
                        PageLoader.ActiveContent.Close();
                    }
                }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp)
                {
                    // The bar is looked up on the form before each paging action.
                    findPageBar(targetForm);
                    // When the form has no bar, the call lands on the detached NoPageBar and has
                    // no visible effect.
                    PageBar.GoToPrevious();
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageDown)
                {
                    findPageBar(targetForm);
                    PageBar.GoToNext();
                }
                else if (e.KeyCode == Keys.Home)
                {
                    findPageBar(targetForm);
                    PageBar.GoToFirst();
                }
                else if (e.KeyCode == Keys.End)
                {
                    findPageBar(targetForm);
                    PageBar.GoToLast();
                }
                else if (e.KeyCode == Keys.Z)
                {
                    // Only direct children of the form are searched, so a matching control inside
                    // a panel or tab is not found.
                    foreach (Control c in targetForm.Controls)
                    {
                        if (c.Name == "txtDiscount")
                        {
                            c.Focus();
                            ((TextBox)c).SelectAll();
                            break;
                        }
                    }
                }
                else if (e.KeyCode == Keys.A)
                {
                    // There is no break here, so every direct child named chkAll is toggled.
                    foreach (Control c in targetForm.Controls)
                    {
                        if (c.Name == "chkAll")
                        {
                            ((CheckBox)c).Checked = !((CheckBox)c).Checked;
                        }
                    }
                }
                else if (e.KeyCode == Keys.K)
                {
                    foreach (Control c in targetForm.Controls)
                    {
                        if (c.Name == "cmbCode")
                        {
                            c.Focus();
                            ((ComboBox)c).SelectAll();
                            break;
                        }
                    }
                }
                else if (e.KeyCode == Keys.E)
                {
                    foreach (Control c in targetForm.Controls)
                    {
                        if (c.Name == "txtSumPaid")
                        {
                            c.Focus();
                            ((TextBox)c).SelectAll();
                            break;
                        }
                    }
                }
            }
            else
            {
                // Reached for any key without exactly Control held, so Shift+F1 also triggers
                // Create.
                if (e.KeyCode == Keys.F1)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Create);
                }
                else if (e.KeyCode == Keys.F2)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Edit);
                }
                else if (e.KeyCode == Keys.F3)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Delete);
                }
                else if (e.KeyCode == Keys.F4)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Switch);
                }
                else if (e.KeyCode == Keys.F5)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Product);
                }
                else if (e.KeyCode == Keys.F9)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.Refresh);
                }
                else if (e.KeyCode == Keys.F6)
                {
                    PageLoader.MainForm.FuncBtn_Click(FuncBtn.History);
                }
                else if (e.KeyCode == Keys.Home)
                {
                    // Plain Home loads the index page, while Ctrl+Home goes to the first page of
                    // the bar.
                    PageLoader.LoadIndex();
                }
            }
        }

        /// <summary>
        /// Searches only the direct children and, inside a TabControl, the direct children of its
        /// selected tab. A direct PageBar ends the search, but one found in a tab does not. For
        /// example, a tab holding bar A followed by a direct PageBar B yields B.
        /// </summary>
        private static void findPageBar(Control parentCtrl)
        {
            // The reset keeps a bar from a previously handled form from being reused.
            PageBar = NoPageBar;
            foreach (Control c in parentCtrl.Controls)
            {
                if (c is PageBar)
                {
                    PageBar = (PageBar)c;
                    break;
                }
                else if (c is TabControl)
                {
                    foreach (Control c2 in ((TabControl)c).SelectedTab.Controls)
                    {
                        if (c2 is PageBar)
                        {
                            PageBar = (PageBar)c2;
                            // Leaves only the tab loop; the outer search continues.
                            break;
                        }
                    }
                }
            }
        }
    }
}
