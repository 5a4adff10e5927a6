/*
 * Drives the roles and users list pages through their dialogs on the window thread, then checks
 * the grids, signs in as the new user and deletes both rows again. Reading Ui.Main in a field
 * initializer signs the super user in again for each test instance. Each instance's short random
 * name is both the record name and the search keyword, so the grids show only this test's rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Light.Framework.Contract;
using Light.Framework.Model;
using GARNELIO.Common;
using GARNELIO.Winform;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;
using GARNELIO.Winform.Page;
using Xunit;

namespace GARNELIO.Tests
{
    public class UsersPageTests
    {
        private readonly FrmMain main = Ui.Main;
        /// <summary>
        /// "U" plus the first six hex digits of a GUID, for example "U3f9a1c".
        /// </summary>
        private readonly string name = "U" + Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// Loads a top-level page by its id and filters it by name in the first search field.
        /// </summary>
        private BaseListPage Open(string id)
        {
            var page = Ui.Run(() => (BaseListPage)PageLoader.LoadPage_Lv1(id));
            Ui.Search(page, name);
            return page;
        }

        private static string[] Column(BaseListPage page, string column)
        {
            return Ui.Run(() => Ui.Find<DataGridView>(page, "dgvMain").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
        }

        /// <summary>
        /// Delete opens a confirmation box, so it is started with Begin; Answer clicks Yes and
        /// waits for the click to end before the grid is read.
        /// </summary>
        private void Delete(BaseListPage page)
        {
            Ui.CheckAll(page);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Delete));
            Assert.Equal("确定要删除吗?", Ui.Answer("Yes"));
            Assert.Empty(Column(page, "条目ID"));
        }

        [Fact]
        public void RolesAndUsersAreMadeThroughTheirDialogsAndTheNewUserLogsIn()
        {
            var roles = Open("Roles");
            // Create opens a modal dialog, so it runs through Begin, and Dialog then waits for
            // that window to appear.
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            var roleEdit = Ui.Dialog<RoleEdit>();
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(roleEdit, "角色名").Text = name;
                var tasks = Ui.Find<CheckedListBox>(roleEdit, "权限");
                tasks.SetItemChecked(tasks.Items.IndexOf(Consts.TASKCODE_RECEIPT_VIEW), true);
                Ui.Find<Button>(roleEdit, "btnOK").PerformClick();
            });
            Ui.Settle();
            Assert.Equal(new[] { Consts.TASKCODE_RECEIPT_VIEW }, Column(roles, "权限"));

            var users = Open("Users");
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            var userEdit = Ui.Dialog<UserEdit>();
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(userEdit, "用户名").Text = name;
                var list = Ui.Find<CheckedListBox>(userEdit, "角色");
                list.SetItemChecked(list.Items.Cast<Role>().ToList().FindIndex(r => r.Name == name), true);
            });
            // The password button opens a second dialog over the user dialog, so a second started
            // call is on Ui's stack.
            Ui.Begin(() => Ui.Find<Button>(userEdit, "登录密码").PerformClick());
            var password = Ui.Dialog<UserPwdEditor>();
            // Mismatched entries show the message in fvErrorMsg without submitting.
            Assert.Equal("两次密码输入不一致!", Ui.Run(() =>
            {
                Ui.Find<TextBox>(password, "txtPwd1").Text = "secret";
                Ui.Find<TextBox>(password, "txtPwd2").Text = "secreT";
                return Ui.Find<PH.FlashValidate>(password, "fvErrorMsg").Text;
            }));
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(password, "txtPwd2").Text = "secret";
                Ui.Find<Button>(password, "btnSubmit").PerformClick();
            });
            // The user dialog's OK is clicked only after the password dialog is disposed.
            Ui.WaitFor(() => password.IsDisposed ? password : null);
            Ui.Run(() => Ui.Find<Button>(userEdit, "btnOK").PerformClick());
            // Settle waits for both started calls, the password click and the Create click.
            Ui.Settle();
            Assert.Equal(new[] { name }, Column(users, "用户名"));

            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Edit));
            var again = Ui.Dialog<UserEdit>();
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(again, "电话").Text = "13600000000";
                Ui.Find<Button>(again, "btnOK").PerformClick();
            });
            Ui.Settle();
            Assert.Equal(new[] { "13600000000" }, Column(users, "电话"));

            Assert.True(TestDb.Create<IUserComponent>().Login(name, "secret").IsSucced);
            // The menu read after this sign-in must hold exactly these four entries, in this
            // order.
            Assert.Equal(new[] { "待收房租", "收租历史", "收租统计", "系统设置" }, XmlHelper.GetMenuFromXML().Select(m => m.DisplayText));
            Delete(users);
            Delete(Open("Roles"));
        }
    }
}
