/*
 * Tests the report and template components against a fresh landlord. Two bills are summed per year
 * and per month, with a total row at the end. Rows puts the table into a fixed order before
 * comparing. Saving a second default template for the same use clears the default on the first.
 */
using System;
using System.Data;
using System.Linq;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Xunit;

namespace GARNELIO.Tests
{
    public class ReportTests
    {
        [Fact]
        public void RentIsSummedPerYearAndMonthWithATotalRow()
        {
            TestDb.NewLandlord();
            var receipts = TestDb.Create<IReceiptComponent>();
            var old = new Receipt { Room = new Room { RoomNumber = "G1", Address = "长安路1号", Price = 1000 }, Basic = 1000 };
            receipts.Create(old);
            receipts.Create(new Receipt { Room = new Room { RoomNumber = "G2", Address = "长安路1号", Price = 500 }, Basic = 500 });
            // From the 25th onward, "now" is taken a week ahead. The test expects a bill created
            // then to be dated in the following month.
            var now = DateTime.Now.Day >= 25 ? DateTime.Now.AddDays(7) : DateTime.Now;
            // Six months ahead always lands on a different month number than now, so the two bills
            // never share a month row.
            var oldMonth = now.AddMonths(6).Month;
            old = receipts.Get(old.ID);
            // The first bill is moved to a fixed past year, so it has its own year row as well as
            // its own month row.
            old.TimeReceipt = new DateTime(2025, oldMonth, 10);
            receipts.Update(old);

            var reports = TestDb.Create<IReportComponent>();
            // The range from MinValue to MaxValue takes in every bill. The total row adds 1000 and
            // 500 to give 1500.
            Assert.Equal(new[] { "1000 2025年", "500 " + now.Year + "年", "1500 合计" }, Rows(reports.Get(ReportMode.Year, DateTime.MinValue, DateTime.MaxValue)));
            Assert.Equal(new[] { "1000 " + oldMonth + "月", "500 " + now.Month + "月", "1500 合计" }, Rows(reports.Get(ReportMode.Month, DateTime.MinValue, DateTime.MaxValue)));
        }

        /// <summary>
        /// Each row becomes its amount as a whole number plus its label. All rows except the last
        /// are sorted as strings, and the last row (the total) is kept at the end. The table's own
        /// order therefore does not matter. "1000 …" sorts before "500 …" because '1' comes before
        /// '5'.
        /// </summary>
        private static string[] Rows(DataTable table)
        {
            var rows = table.Rows.Cast<DataRow>().Select(r => decimal.ToInt32((decimal)r[0]) + " " + r[1]).ToList();
            return rows.Take(rows.Count - 1).OrderBy(r => r).Concat(rows.Skip(rows.Count - 1)).ToArray();
        }
    }

    public class TemplateAndSettingsTests
    {
        [Fact]
        public void SavingADefaultTemplateClearsTheOthers()
        {
            TestDb.NewLandlord();
            var templates = TestDb.Create<ITemplateComponent>();
            var first = new Template { Name = "甲", UseAt = TemplateUseAt.ReceiptBill, IsDefault = true };
            var second = new Template { Name = "乙", UseAt = TemplateUseAt.ReceiptBill, IsDefault = true };
            templates.Create(first);
            templates.Create(second);
            // Creating the second default template turned off the first one's IsDefault. Get by
            // use now returns the second.
            Assert.False(templates.Get(first.ID).IsDefault);
            Assert.Equal(second.ID, templates.Get(TemplateUseAt.ReceiptBill).ID);
        }
    }
}
