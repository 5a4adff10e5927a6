/*
 * Tests the receipt component. It covers bill creation for an unknown room, reading validation,
 * collecting a bill, the pending and history tables, and deletion. It also checks that PayInfor
 * and AliAccount records persist through EntityMediator. Field initializers run in declaration
 * order, so NewLandlord runs before the components are created, for each test instance. The Bill
 * helper gives fixed prices and meter readings, so the totals and copied values below can be
 * computed by hand.
 */
using System;
using System.Data;
using System.Linq;
using Light.Framework.Castle;
using Light.Framework.Model;
using GARNELIO.Common;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Xunit;

namespace GARNELIO.Tests
{
    public class ReceiptTests
    {
        /// <summary>
        /// The landlord is kept so the collect test can check that it becomes the bill's Receiver.
        /// </summary>
        private readonly User user = TestDb.NewLandlord();
        private readonly IReceiptComponent receipts = TestDb.Create<IReceiptComponent>();
        private readonly IRoomComponent rooms = TestDb.Create<IRoomComponent>();

        private Receipt Bill(string number)
        {
            // The number is passed through unchanged. The c301 test shows that it is stored in
            // upper case.
            var bill = new Receipt
            {
                Room = new Room { RoomNumber = number, Address = "幸福路3号", Price = 900, LastCustomerName = "张三" },
                Basic = 900, WaterPrice = 5, PowerPrice = 1.2m,
                LastWaterQuantity = 10, WaterQuantity = 20, LastPowerQuantity = 100, PowerQuantity = 150
            };
            Assert.True(receipts.Create(bill).IsSucced);
            return bill;
        }

        [Fact]
        public void BillForANewRoomCreatesTheRoomAndAContract()
        {
            var bill = receipts.Get(Bill("c301").ID);

            Assert.Equal(ReceiptStatus.UnPay, bill.Status);
            Assert.Equal("张三", bill.CustomerName);
            // Total is the basic rent plus water and power: 900 + (20 − 10) × 5 + (150 − 100) ×
            // 1.2 = 900 + 50 + 60 = 1010.
            Assert.Equal(1010m, bill.Total);
            // The room was given as c301 but is found as C301, so room numbers are upper-cased on
            // save.
            Assert.Equal(RoomStatus.Rented, rooms.GetByNumber("幸福路3号", "C301").Status);
            Assert.Equal(ContractStatus.Using, TestDb.Create<IContractComponent>().GetByRoom("幸福路3号", "C301").Status);
            var months = (Component.ReceiptComponent)receipts;
            // GetByMonth is called on the concrete ReceiptComponent. A bill created now falls in
            // the current month and not the one before.
            Assert.Contains(months.GetByMonth(DateTime.Now), r => r.ID == bill.ID);
            Assert.DoesNotContain(months.GetByMonth(DateTime.Now.AddMonths(-1)), r => r.ID == bill.ID);
            // ServerHelper.Settings is accessed through the type, so DayReceived 31 stays set for
            // later code in the same process.
            ServerHelper.Settings.DayReceived = 31;
            // The TimeReceipt setter moves the day to DayReceived and clamps it to the month's
            // length. So day 10 in February of a non-leap year becomes the 28th.
            Assert.Equal(new DateTime(2027, 2, 28), new Receipt { TimeReceipt = new DateTime(2027, 2, 10) }.TimeReceipt);
            var settings = TestDb.Create<ISettingsComponent>().Get();
            // Creating a bill stores its water price, power price and room address as the
            // landlord's settings.
            Assert.Equal(new object[] { 5m, 1.2m, "幸福路3号" }, new object[] { settings.WaterPrice, settings.PowerPrice, settings.Address });
        }

        [Fact]
        public void ReadingBelowTheLastFailsValidation()
        {
            var result = receipts.Create(new Receipt
            {
                Room = new Room { RoomNumber = "C302", Address = "幸福路3号", Price = 900 },
                Basic = 900, LastWaterQuantity = 1200, WaterQuantity = 1199
            });
            Assert.False(result.IsSucced);
            // The refusal quotes the previous reading, 1200, which the new reading 1199 falls
            // below.
            Assert.Equal("本次水费抄表不得低于上次：1200", result.Message);
        }

        [Fact]
        public void CollectingStampsTheBillAndCopiesItToTheRoom()
        {
            var bill = receipts.Get(Bill("C303").ID);
            bill.Basic = 950;
            bill.WaterQuantity = 25;
            bill.PowerQuantity = 160;
            bill.Status = ReceiptStatus.Paid;
            // Marking the bill Paid on update stamps TimeReceived and the Receiver. It also copies
            // the basic rent and both readings onto the room's Last fields.
            Assert.True(receipts.Update(bill).IsSucced);

            bill = receipts.Get(bill.ID);
            Assert.True(bill.TimeReceived > DateTime.Now.AddMinutes(-1));
            Assert.Equal(user.ID, bill.Receiver.ID);
            var room = rooms.Get(bill.Room.ID);
            Assert.Equal(new[] { 950m, 25m, 160m }, new[] { room.LastPrice, room.LastWaterQuantity, room.LastPowerQuantity });
            // A received date that is set explicitly is kept on the next update and not restamped.
            bill.TimeReceived = DateTime.Today.AddDays(-3);
            Assert.True(receipts.Update(bill).IsSucced);
            Assert.Equal(DateTime.Today.AddDays(-3), receipts.Get(bill.ID).TimeReceived);

            var page = new PageArgs { PageIndex = 1, PageSize = 50 };
            // A paid bill leaves the pending SearchTable. It shows up once in SearchHistoryTable,
            // keyed by the 条目ID column.
            Assert.Empty(receipts.SearchTable(new SearchArgs(), page).Rows);
            var history = receipts.SearchHistoryTable(new SearchArgs(), page);
            Assert.Equal(bill.ID, history.Rows.Cast<DataRow>().Single()["条目ID"]);
        }

        [Fact]
        public void PaymentRecordsKeepTheirFields()
        {
            var pay = new PayInfor { orderCode = "P1", RoomId = 3, Money = 900.5m, status = 1 };
            // The payment record and the account are written with Create and read back by ID, and
            // their fields must be unchanged.
            pay.Create();
            var account = new AliAccount { LandlordId = user.ID, AccountName = "pay@example.com" };
            account.Create();
            pay = EntityMediator<PayInfor>.FindByProperty("ID", pay.ID);
            Assert.Equal(new object[] { "P1", 3, 900.5m, 1 }, new object[] { pay.orderCode, pay.RoomId, pay.Money, pay.status });
            Assert.Equal("pay@example.com", EntityMediator<AliAccount>.FindByProperty("ID", account.ID).AccountName);
        }

        [Fact]
        public void DeletingMovesTheRoomBackOneMonth()
        {
            var bill = Bill("C305");
            var before = rooms.Get(bill.Room.ID).TimeReceipt;
            Assert.True(receipts.Delete(bill.ID).IsSucced);
            // Deleting the bill moves the room's TimeReceipt back exactly one month, for example
            // from the 10th of one month to the 10th of the month before.
            Assert.Equal(before.AddMonths(-1), rooms.Get(bill.Room.ID).TimeReceipt);
            Assert.Null(receipts.Get(bill.ID));
        }
    }
}
