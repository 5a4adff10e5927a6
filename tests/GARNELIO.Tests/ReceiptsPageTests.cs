/*
 * Drives the Receipts page through the main form's function buttons, the ReceiptEdit dialog and
 * the dgvMain grid. It checks creating a bill, refusing a duplicate, collecting a bill, deleting,
 * and printing. Each test searches for a random room number first, so only its own rows are
 * counted. Clicks that open a dialog or message box go through Ui.Begin, and the dialog is then
 * picked up by Ui.Dialog or Ui.Answer. Other UI access goes through Ui.Run, and Ui.Settle follows
 * each dialog before the grid is read.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GARNELIO.Common;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using GARNELIO.Winform;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Page;
using Xunit;

namespace GARNELIO.Tests
{
    public class ReceiptsPageTests
    {
        private readonly FrmMain main = Ui.Main;
        private readonly Receipts page = Ui.Run(() => (Receipts)PageLoader.LoadPage_Lv1("Receipts"));
        /// <summary>
        /// The number is upper-cased because saved room numbers are upper-case. Typing and
        /// searching it then match what the grid shows.
        /// </summary>
        private readonly string number = "B" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();

        private int Rows(BaseListPage list)
        {
            return Ui.Run(() => Ui.Find<DataGridView>(list, "dgvMain").Rows.Count);
        }

        /// <summary>
        /// Controls are found by name anywhere inside the dialog. Single throws if a name matches
        /// none or more than one control. The returned text is the dialog's message label after OK
        /// is clicked.
        /// </summary>
        private string Submit(ReceiptEdit edit, Action<Func<string, Control>> fill)
        {
            return Ui.Run(() =>
            {
                fill(name => edit.Controls.Find(name, true).Single());
                Ui.Find<Button>(edit, "btnOK").PerformClick();
                return Ui.Find<Label>(edit, "lblMessage").Text;
            });
        }

        [Fact]
        public void NewBillIsCollectedIntoTheHistoryAndBillsAreDeleted()
        {
            Ui.Search(page, number);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            var edit = Ui.Dialog<ReceiptEdit>();
            // A new bill dialog starts with the water price from the landlord settings.
            Assert.Equal(ServerHelper.Settings.WaterPrice, Ui.Run(() => Ui.Find<NumericUpDown>(edit, "水费单价").Value));
            Submit(edit, field =>
            {
                field("房号").Text = number;
                field("地址").Text = "收租路";
                field("租户姓名").Text = "张三";
                ((NumericUpDown)field("基本房租")).Value = 800;
                ((NumericUpDown)field("本月水表")).Value = 10;
                ((NumericUpDown)field("本月电表")).Value = 20;
            });
            Ui.Settle();
            Assert.Equal(1, Rows(page));

            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Create));
            edit = Ui.Dialog<ReceiptEdit>();
            // A second bill for the same room in the same month is refused in the dialog. The
            // dialog stays open, so it is cancelled next.
            Assert.Equal("房间【" + number + "】在本月已抄录水电费，请不要重复录入！", Submit(edit, field =>
            {
                field("房号").Text = number;
                field("地址").Text = "收租路";
            }));
            Ui.Run(() => Ui.Find<Button>(edit, "btnCancel").PerformClick());
            Ui.Settle();

            // Edit acts on the current grid row, which is the one bill found by the search.
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Edit));
            Submit(Ui.Dialog<ReceiptEdit>(), field =>
            {
                ((NumericUpDown)field("本月水表")).Value = 12;
                ((ComboBox)field("状态")).SelectedIndex = 1;
                ((DateTimePicker)field("收费日期")).Checked = true;
            });
            Ui.Settle();
            Assert.Equal(0, Rows(page));
            var history = Ui.Run(() => (ReceiptsHistory)PageLoader.LoadPage_Lv1("ReceiptsHistory"));
            Ui.Search(history, number);
            Assert.Equal(1, Rows(history));
            Assert.Equal(12m, TestDb.Create<IRoomComponent>().GetByNumber("收租路", number).LastWaterQuantity);

            // This bill is created through the component and not the page. The page is therefore
            // reloaded and searched again before it is used.
            TestDb.Create<IReceiptComponent>().Create(new Receipt { Room = new Room { RoomNumber = number + "D", Address = "收租路", Price = 500 }, Basic = 500 });
            Ui.Run(() => PageLoader.LoadPage_Lv1("Receipts"));
            Ui.Search(page, number + "D");
            Ui.CheckAll(page);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Delete));
            // Delete asks for confirmation first. Answering Yes removes the checked bill from the
            // list.
            Assert.Equal("确定要删除吗?", Ui.Answer("Yes"));
            Assert.Equal(0, Rows(page));
        }

        [Fact]
        public void CheckedBillsArePrintedThroughPageSetupAndPreview()
        {
            var bill = new Receipt { Room = new Room { RoomNumber = number, Address = "打印路", Price = 500 }, Basic = 500 };
            TestDb.Create<IReceiptComponent>().Create(bill);
            // The six CN_ fields, joined in order, give one character per place for the amount
            // 500.
            Assert.Equal("零伍零零零零", bill.CN_Qian + bill.CN_Bai + bill.CN_Shi + bill.CN_Yuan + bill.CN_Jiao + bill.CN_Fen);
            Ui.Search(page, number);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Print));
            // Printing with no checked rows stops at a warning.
            Assert.Equal("请选择要打印的单据！", Ui.Answer("OK"));

            int pages = 0;
            // The page's private PrintDocument is read by reflection so that a handler can count
            // the PrintPage events.
            var document = (PrintDocument)typeof(Receipts).GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            PrintPageEventHandler count = (s, e) => pages++;
            Ui.Run(() => document.PrintPage += count);
            Ui.CheckAll(page);
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Print));
            // The Page Setup dialog is found by its title and confirmed with OK. The preview that
            // follows should render one page for the one checked bill.
            var setup = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Text == "Page Setup"));
            Ui.Run(() => setup.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            var preview = Ui.Dialog<PrintPreviewDialog>();
            Ui.WaitFor(() => pages == 1 ? preview : null);
            // The counter is detached so that it does not outlive this test on the shared page.
            Ui.Run(() => { preview.Close(); document.PrintPage -= count; });
            Ui.Settle();

            // After switching to a fresh landlord, printing again reports that no usable template
            // was found.
            TestDb.NewLandlord();
            Ui.Begin(() => main.FuncBtn_Click(FuncBtn.Print));
            Assert.Equal("没有找到可用的打印模板！", Ui.Answer("OK"));
        }
    }
}
