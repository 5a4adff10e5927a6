/*
 * Drives the Rooms page through the main form, the RoomEdit dialog and the dgvMain grid. It covers
 * create, edit, delete, paging, select-all, export to Excel and import from Excel. A random
 * upper-case number, searched for first, keeps each test to its own rows. The Grid property and
 * RowOf look up the grid and the row again on each call, so they stay correct after the page
 * reloads its data.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Light.Utility;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using GARNELIO.Winform;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Page;
using Xunit;

namespace GARNELIO.Tests
{
    public class RoomsPageTests
    {
        private readonly FrmMain main = Ui.Main;
        private readonly Rooms page = Ui.Run(() => (Rooms)PageLoader.LoadPage_Lv1("Rooms"));
        private readonly string number = "R" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();

        private DataGridView Grid
        {
            get { return Ui.Find<DataGridView>(page, "dgvMain"); }
        }

        /// <summary>
        /// Returns the grid index of the row whose 房号 cell equals the number, or −1 when there is
        /// none.
        /// </summary>
        private int RowOf(string roomNumber)
        {
            return Ui.Run(() => Grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["房号"].Value == roomNumber).Select(r => r.Index).DefaultIfEmpty(-1).First());
        }

        /// <summary>
        /// The address is always 测试路. Only the number and the price vary per call. The returned
        /// text is the dialog's message label after OK is clicked.
        /// </summary>
        private string Submit(RoomEdit edit, string roomNumber, decimal price)
        {
            return Ui.Run(() =>
            {
                Ui.Find<TextBox>(edit, "房号").Text = roomNumber;
                Ui.Find<TextBox>(edit, "地址").Text = "测试路";
                Ui.Find<NumericUpDown>(edit, "价格").Value = price;
                Ui.Find<Button>(edit, "btnOK").PerformClick();
                return Ui.Find<Label>(edit, "lblMessage").Text;
            });
        }

        [Fact]
        public void NewEditAndDeleteGoThroughTheirDialogs()
        {
            Ui.Search(page, number);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            // The number is typed in lower case and later found in upper case, because numbers are
            // upper-cased on save.
            Submit(Ui.Dialog<RoomEdit>(), number.ToLower(), 900);
            Ui.Settle();
            Assert.NotEqual(-1, RowOf(number));

            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            var edit = Ui.Dialog<RoomEdit>();
            // The dialog's duplicate message starts with the address, followed by the number.
            Assert.Equal("测试路 房号 " + number + " 已存在，请重新输入！", Submit(edit, number, 900));
            // An empty number and a zero price give both errors, in that order, joined by a
            // newline.
            Assert.Equal("房号不能为空！" + Environment.NewLine + "价格必须大于0！", Submit(edit, "", 0));
            Ui.Run(() => Ui.Find<Button>(edit, "btnCancel").PerformClick());
            Ui.Settle();

            Ui.Run(() => Grid.CurrentCell = Grid.Rows[RowOf(number)].Cells[2]);
            // Return on a selected row opens the edit dialog already filled with that room.
            Ui.Begin(() => Ui.Key(Grid, Keys.Return));
            edit = Ui.Dialog<RoomEdit>();
            Assert.Equal(number, Ui.Run(() => Ui.Find<TextBox>(edit, "房号").Text));
            Submit(edit, number, 950);
            Ui.Settle();
            Assert.Equal(950m, Ui.Run(() => (decimal)Grid.Rows[RowOf(number)].Cells["价格"].Value));

            Ui.Run(() => Ui.Find<CheckBox>(page, "chkAll").Checked = false);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Delete));
            // With select-all cleared and no rows checked, Delete only warns.
            Assert.Equal("请勾选要删除的项！", Ui.Answer("OK"));
            // The row's checkbox is checked the way a click would check it. The cell is put into
            // edit mode, given a value, and the protected OnCellContentClick is invoked by
            // reflection so the page's handler runs.
            Ui.Run(() =>
            {
                Grid.CurrentCell = Grid.Rows[RowOf(number)].Cells[0];
                Grid.BeginEdit(true);
                ((DataGridViewCheckBoxCell)Grid.CurrentCell).EditingCellFormattedValue = true;
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, Grid.CurrentCell.RowIndex) });
            });
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Delete));
            Assert.Equal("确定要删除吗?", Ui.Answer("Yes"));
            Assert.Equal(-1, RowOf(number));
        }

        [Fact]
        public void SearchStartsOnPageOneAndKeysPageThrough()
        {
            var rooms = TestDb.Create<IRoomComponent>();
            // There are 51 rooms, numbered 00 to 50, all at the search address. A 50-row page
            // therefore leaves exactly one room, 50, for page two.
            for (int i = 0; i < 51; i++)
                rooms.Create(new Room { RoomNumber = i.ToString("D2"), Address = number, Price = 100 });
            Ui.Search(page, number, 1);
            Assert.Equal(50, Ui.Run(() => Grid.Rows.Count));
            Ui.Key(page, Keys.Control | Keys.End);
            Assert.Equal(new[] { "50" }, Ui.Run(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["房号"].Value).ToArray()));
            // A new search goes back to page one, even after Ctrl+End moved to the last page.
            Ui.Search(page, number, 1);
            Assert.Equal(1, Ui.Run(() => Ui.Find<Winform.UC.PageBar>(page, "pageBar").PageIndex));
            Ui.CheckAll(page);
            // Select-all sets the checkbox in the first cell of every row.
            Assert.All(Ui.Run(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray()), v => Assert.Equal(true, v));
        }

        [Fact]
        public void ExportWritesTheGridAndImportReadsRooms()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            TestDb.Create<IRoomComponent>().Create(new Room { RoomNumber = number, Address = "导出路", Price = 600 });
            Ui.Search(page, number);
            // Export asks for a folder and writes 房间档案.xls with the listed columns. Only the one
            // searched room is written.
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Export));
            Ui.ChooseFolder(folder);
            Assert.StartsWith("导出成功！", Ui.Answer("OK"));
            var exported = new FileHelper().Import(Path.Combine(folder, "房间档案.xls")).Tables[0];
            Assert.Equal(new[] { "条目ID", "房号", "价格", "楼层", "总楼层", "地址", "户型", "备注信息" }, exported.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(number, exported.Rows.Cast<DataRow>().Single()["房号"]);

            var rooms = new DataTable("房间");
            // The headers follow the import layout, where an asterisk marks a required column.
            foreach (var header in new[] { "房号*", "价格*", "楼层*", "地址*", "水表抄底（立方）", "电表抄底（度）" })
                rooms.Columns.Add(header);
            rooms.Rows.Add(number + "I", "700", "3", "导入路", "5", "9");
            // This row repeats the exported room at its address. It is refused, and the other row
            // is still imported.
            rooms.Rows.Add(number, "700", "3", "导出路", "5", "9");
            string file = Path.Combine(folder, "rooms.xls");
            new FileHelper().Export(rooms, file, DataFileType.Excel);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Import));
            Ui.ChooseFile(file);
            // The result lists the count first, then one line per refused row, with each line
            // ending in a newline.
            Assert.Equal("成功导入 1 条。" + Environment.NewLine + "导出路 房号 " + number + " 已存在，请重新输入！" + Environment.NewLine, Ui.Answer("OK"));
            Ui.Search(page, number + "I");
            Assert.Equal(1, Ui.Run(() => Grid.Rows.Count));
            var imported = TestDb.Create<IRoomComponent>().GetByNumber("导入路", number + "I");
            // The imported meter readings become the room's last water and power readings.
            Assert.Equal(new[] { 5m, 9m }, new[] { imported.LastWaterQuantity, imported.LastPowerQuantity });
        }
    }
}
