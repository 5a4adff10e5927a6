/*
 * Tests the login form and the main window. The main window tests cover role-based menus, module
 * and menu navigation, the function bar, shortcut keys, the system menu and every list page. Most
 * steps run on the UI thread through Ui.Run, against the shared main form and pages from
 * PageLoader. The main window tests rely on earlier state that they do not reset, such as the
 * current page and the stored error count. So each test moves to the page it needs before it acts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Model;
using Light.Utility;
using GARNELIO.Common;
using GARNELIO.Winform;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;
using GARNELIO.Winform.Page;
using Xunit;

namespace GARNELIO.Tests
{
    public class LoginTests
    {
        [Fact]
        public void SeededUserGetsInPromptsAndWrongPasswordsAreCountedAndTheNameIsKept()
        {
            TestDb.LoginAsSuper();
            Ui.Run(() =>
            {
                using (var login = new FrmLogin())
                {
                    login.Show();
                    var name = Ui.Find<TextBox>(login, "txtName");
                    var password = Ui.Find<TextBox>(login, "txtPassword");
                    var message = Ui.Find<Label>(login, "lblMessage");
                    var button = Ui.Find<Button>(login, "btnLogin");
                    name.Text = "";
                    button.PerformClick();
                    // An empty user name is caught before the password is checked.
                    Assert.Equal(UIConsts.Notices.Warm_Null_UserName, message.Text);
                    name.Text = Consts.DEFAULT_USERNAME;
                    button.PerformClick();
                    Assert.Equal(UIConsts.Notices.Warm_Null_PassWord, message.Text);

                    password.Text = "wrong";
                    button.PerformClick();
                    // The count is read after the first failure, so the message shows the count
                    // that includes this attempt. Each further failure adds one.
                    int times = XmlHelper.GetErrorTimes();
                    Assert.Equal("用户名或密码错误！（今日第 " + times + " 次）", message.Text);
                    button.PerformClick();
                    Assert.Equal(times + 1, XmlHelper.GetErrorTimes());

                    password.Text = Consts.DEFAULT_PASSWORD;
                    Ui.Find<CheckBox>(login, "chkRemember").Checked = true;
                    // With the right password and Remember checked, the form closes with OK and
                    // the error count goes back to 0.
                    button.PerformClick();
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                    Assert.Equal(0, XmlHelper.GetErrorTimes());
                }
                using (var again = new FrmLogin())
                    Assert.Equal(Consts.DEFAULT_USERNAME, Ui.Find<TextBox>(again, "txtName").Text);
            });
        }
    }

    public class MainWindowTests
    {
        private readonly FrmMain main = Ui.Main;

        private static string[] Texts(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void MenusFollowTheRolesAndTheIndexPageOpensFirst()
        {
            Assert.Equal(XmlHelper.GetSoftTitle(), main.Text);
            // The top menu shows five first-level pages for the seeded user.
            Assert.Equal(new[] { "房间档案", "待收房租", "收租历史", "收租统计", "系统设置" }, Ui.Run(() => Texts(PageLoader.TopMenu.Items)));
            Ui.Run(() => PageLoader.LoadIndex());
            Assert.Same(PageLoader.Index, Ui.Page);

            var user = TestDb.NewLandlord();
            // Adding a receipt-view role to the landlord leaves four menus, without the room entry
            // 房间档案.
            user.RoleList.Add(new Role { Name = "收租员", Tasks = Consts.TASKCODE_RECEIPT_VIEW });
            Assert.Equal(new[] { "待收房租", "收租历史", "收租统计", "系统设置" }, XmlHelper.GetMenuFromXML().Select(m => m.DisplayText));
        }

        [Fact]
        public void ModuleButtonsTopMenuAndSideMenuOpenPages()
        {
            Ui.Run(() => PageLoader.LoadPage_Lv1("Finance"));
            var module = (FinanceModule)Ui.Page;
            // Only the visible buttons count. The finance module shows exactly the year and month
            // statistics buttons.
            Assert.Equal(new[] { "年统计", "月统计" }, Ui.Run(() => module.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Text).ToArray()));
            Ui.Run(() => Ui.Find<Button>(module, "StatisticsMonth").PerformClick());
            Assert.IsType<ReceiptStatisticsMont>(Ui.Page);

            // Pages can be opened from the top menu's Settings submenu and from the side menu, and
            // either way the opened page becomes current.
            Ui.Run(() => ((ToolStripMenuItem)PageLoader.TopMenu.Items["Settings"]).DropDownItems["Users"].PerformClick());
            Assert.IsType<Users>(Ui.Page);
            Ui.Run(() => Ui.Find<Button>(PageLoader.SideMenuDrop, "Rooms").PerformClick());
            Assert.IsType<Rooms>(Ui.Page);
        }

        [Fact]
        public void FunctionBarFollowsThePageInViewAndActsOnIt()
        {
            // Function bar items are named tsBtn_ followed by the FuncBtn name. Each page in view
            // decides which of them are enabled.
            Func<FuncBtn, bool> enabled = btn => Ui.Run(() => PageLoader.FuncBar.Items["tsBtn_" + btn].Enabled);
            Ui.Run(() => PageLoader.LoadPage_Lv1("Receipts"));
            Assert.True(enabled(FuncBtn.Print));
            Ui.Run(() => PageLoader.LoadPage_Lv1("ReceiptsHistory"));
            Assert.False(enabled(FuncBtn.Create));
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            Assert.True(enabled(FuncBtn.Import));
            Assert.False(enabled(FuncBtn.Print));

            var rooms = (Rooms)Ui.Page;
            string number = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            Ui.Search(rooms, number);
            // The room is created after the search. Refresh must repeat the search to pick it up,
            // which gives one row.
            TestDb.Create<Common.Contract.IRoomComponent>().Create(new Common.Model.Room { RoomNumber = number, Address = "功能栏路", Price = 500 });
            Ui.Run(() => main.FuncBtn_Click(FuncBtn.Refresh));
            Assert.Equal(1, Ui.Run(() => Ui.Find<DataGridView>(rooms, "dgvMain").Rows.Count));
            Ui.Run(() => main.FuncBtn_Click(FuncBtn.Index));
            Assert.Same(PageLoader.Index, Ui.Page);
        }

        [Fact]
        public void ShortcutKeysActOnThePages()
        {
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            var rooms = (Rooms)Ui.Page;
            // Ctrl+A on Rooms flips select-all. The second Ctrl+A, sent while Receipts is loaded,
            // leaves it back at its starting value.
            bool all = Ui.Run(() => Ui.Find<CheckBox>(rooms, "chkAll").Checked);
            Ui.Key(rooms, Keys.Control | Keys.A);
            Assert.NotEqual(all, Ui.Run(() => Ui.Find<CheckBox>(rooms, "chkAll").Checked));
            Ui.Run(() => PageLoader.LoadPage_Lv1("Receipts"));
            Ui.Key(rooms, Keys.Control | Keys.A);
            Assert.Equal(all, Ui.Run(() => Ui.Find<CheckBox>(rooms, "chkAll").Checked));
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            var seen = new[] { Ui.Page, null, null };
            // Each F4 moves to a different page, so the three pages seen are distinct.
            Ui.Key(rooms, Keys.F4);
            seen[1] = Ui.Page;
            Ui.Key(rooms, Keys.F4);
            seen[2] = Ui.Page;
            Assert.Equal(3, seen.Distinct().Count());
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            Ui.Key(rooms, Keys.Home);
            Assert.Same(PageLoader.Index, Ui.Page);
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            // Ctrl+W hides the page. Calling Close directly while another page is current also
            // leaves it hidden.
            Ui.Key(rooms, Keys.Control | Keys.W);
            Assert.True(Ui.Run(() => rooms.IsHidden));
            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            Ui.Run(() => PageLoader.LoadPage_Lv1("Receipts"));
            Ui.Run(() => rooms.Close());
            Assert.True(Ui.Run(() => rooms.IsHidden));

            Ui.Run(() => PageLoader.LoadPage_Lv1("Rooms"));
            // F1 on Rooms opens a new-room dialog. Closing it leaves no RoomEdit open.
            Ui.Begin(() => Ui.Key(rooms, Keys.F1));
            var edit = Ui.Dialog<RoomEdit>();
            Ui.Run(() => edit.Close());
            Ui.Settle();
            Assert.Empty(Ui.Run(() => Application.OpenForms.OfType<RoomEdit>().ToArray()));
        }

        [Fact]
        public void SystemMenuHidesTheBarsForGoodAndSwitchesSkins()
        {
            // The first menu strip item is the system menu. Its items are clicked by name.
            var system = Ui.Run(() => (ToolStripMenuItem)main.MainMenuStrip.Items[0]);
            Action<string> click = name => Ui.Run(() => system.DropDownItems[name].PerformClick());
            click("miTopMenu");
            Assert.False(Ui.Run(() => PageLoader.TopMenu.Visible));
            // Hiding the top menu stores "0" under TopMenu_Visible, and showing it again stores
            // "1". When shown again it has all five items.
            Assert.Equal("0", ApplicationSetting.ReadAppSetting("TopMenu_Visible", ""));
            click("miTopMenu");
            Assert.True(Ui.Run(() => PageLoader.TopMenu.Visible && PageLoader.TopMenu.Items.Count == 5));
            Assert.Equal("1", ApplicationSetting.ReadAppSetting("TopMenu_Visible", ""));
            click("miFuncBar");
            Assert.Equal("0", ApplicationSetting.ReadAppSetting("FuncBar_Visible", ""));
            click("miFuncBar");
            Assert.True(Ui.Run(() => PageLoader.FuncBar.Visible));

            // Choosing a skin saves its name as the default style and recolors the index page from
            // StyleHelper.CurStyle.
            click("miStyle_" + UIConsts.Style_Blue);
            Assert.Equal(UIConsts.Style_Blue, XmlHelper.GetDefaultStyleName());
            Assert.Equal(StyleHelper.CurStyle.Index_BackColor, Ui.Run(() => PageLoader.Index.BackColor));
            click("miStyle_" + UIConsts.Style_Black);
            Assert.Equal(UIConsts.Style_Black, StyleHelper.CurStyle.StyleName);
        }
        [Fact]
        public void EachListPageListsItsRows()
        {
            string number = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            var receipts = TestDb.Create<Common.Contract.IReceiptComponent>();
            // One bill for the P room is paid, so it appears only in history. The other bill stays
            // pending, and a role named by the number gives the Roles page a row.
            var paid = new Common.Model.Receipt { Room = new Common.Model.Room { RoomNumber = number + "P", Address = "列表路", Price = 300 }, Basic = 300 };
            receipts.Create(paid);
            receipts.Create(new Common.Model.Receipt { Room = new Common.Model.Room { RoomNumber = number, Address = "列表路", Price = 400 }, Basic = 400 });
            paid = receipts.Get(paid.ID);
            paid.Status = Common.Model.ReceiptStatus.Paid;
            paid.TimeReceived = DateTime.Today;
            receipts.Update(paid);
            TestDb.Create<Light.Framework.Contract.IRoleComponent>().Create(new Role { Name = number });

            var expected = new[]
            {
                Tuple.Create("Rooms", "房号", number), Tuple.Create("Receipts", "房号", number), Tuple.Create("ReceiptsHistory", "房号", number + "P"),
                Tuple.Create("Users", "用户名", Consts.DEFAULT_USERNAME), Tuple.Create("Roles", "角色名", number),
                Tuple.Create("StatisticsYear", "年份", "合计"), Tuple.Create("StatisticsMonth", "月份", "合计")
            };
            // Pages with a search bar are searched for the expected value, and the others are just
            // refreshed. The statistics pages are expected to show their 合计 total row.
            foreach (var page in expected)
            {
                var values = Ui.Run(() =>
                {
                    var content = (BaseListPage)PageLoader.LoadPage_Lv1(page.Item1);
                    if (content.HasSearchBar)
                        Ui.Search(content, page.Item3);
                    else
                        content.RefreshDatas();
                    return Ui.Find<DataGridView>(content, "dgvMain").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[page.Item2].Value)).ToArray();
                });
                Assert.Contains(page.Item3, values);
            }
        }
    }
}
