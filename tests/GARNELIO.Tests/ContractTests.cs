/*
 * Tests contract and customer rules against a test database set up by TestDb.NewLandlord.
 * ContractTests checks what creating, stopping and deleting a contract does to the room's status.
 * It also checks that stopping waits until the room's bills are paid. CustomerTests registers a
 * tenant against a room that already has a bill, logs in as that room, and binds and unbinds a
 * Weixin open ID. Bills are created through IReceiptComponent, which also creates the room and a
 * contract, so these tests depend on that path as well.
 */
using Light.Framework.Castle;
using Light.Utility.Security;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using GARNELIO.Component;
using Xunit;

namespace GARNELIO.Tests
{
    public class ContractTests
    {
        private readonly IContractComponent contracts;
        private readonly IRoomComponent rooms;
        private readonly IReceiptComponent receipts;

        /// <summary>
        /// xUnit builds a new instance of the class for every test, so NewLandlord runs before each
        /// test and the components are created only after it.
        /// </summary>
        public ContractTests()
        {
            TestDb.NewLandlord();
            contracts = TestDb.Create<IContractComponent>();
            rooms = TestDb.Create<IRoomComponent>();
            receipts = TestDb.Create<IReceiptComponent>();
        }

        /// <summary>
        /// The room is created at a fixed address with price 700. The callers then use the ID that
        /// Create sets on the same object to read the room back.
        /// </summary>
        private Room Room(string number)
        {
            var room = new Room { RoomNumber = number, Address = "人民路5号", Price = 700 };
            rooms.Create(room);
            return room;
        }

        [Fact]
        public void BookedBooksTheRoomAndAnyOtherStatusRentsIt()
        {
            var booked = Room("E1");
            // A Booked contract only books the room. The room's status becomes Booked rather than
            // Rented.
            Assert.True(contracts.Create(new Contract { Room = booked, Status = ContractStatus.Booked }).IsSucced);
            Assert.Equal(RoomStatus.Booked, rooms.Get(booked.ID).Status);

            var rented = Room("E2");
            var contract = new Contract { Room = rented, Status = ContractStatus.Expire, CustomerName = "王五", CustomerPhone = "13800000001" };
            Assert.True(contracts.Create(contract).IsSucced);
            Assert.Equal(ContractStatus.Using, contracts.Get(contract.ID).Status);
            var room = rooms.Get(rented.ID);
            Assert.Equal(RoomStatus.Rented, room.Status);
            // The room's password is the tenant phone encrypted with Base64StringCryptor, using
            // the room number as the key. A change to either input changes the password.
            Assert.Equal(Base64StringCryptor.Encrypt("13800000001", "E2"), room.Password);

            // The room is re-read, so it now carries Rented. A second contract on it is refused,
            // and the message quotes the room's current status.
            var result = contracts.Create(new Contract { Room = room });
            Assert.False(result.IsSucced);
            Assert.Equal("此房间 已租 ，请重新选择！", result.Message);
        }

        [Fact]
        public void ClosingWaitsForUnpaidBillsAndThenFreesTheRoom()
        {
            // The room is not created first. Creating the bill creates the room and a Using
            // contract, which is why GetByRoom finds one.
            var bill = new Receipt { Room = new Room { RoomNumber = "E3", Address = "人民路5号", Price = 700 }, Basic = 700 };
            receipts.Create(bill);
            var contract = contracts.GetByRoom("人民路5号", "E3");
            contract.Status = ContractStatus.Stoped;
            // The bill is still unpaid, so stopping the contract is refused. The message names the
            // room.
            var result = contracts.Update(contract);
            Assert.False(result.IsSucced);
            Assert.Equal("房间E3有待收租金，请先完成收租！", result.Message);

            // The bill is re-read and given both Paid and a received date before it is saved.
            bill = receipts.Get(bill.ID);
            bill.Status = ReceiptStatus.Paid;
            bill.TimeReceived = System.DateTime.Today;
            receipts.Update(bill);
            contract = contracts.Get(contract.ID);
            contract.Status = ContractStatus.Stoped;
            // Once nothing is owed, stopping succeeds, stamps TimeStoped and sets the room back to
            // Empty. After that, GetByRoom no longer returns the stopped contract.
            Assert.True(contracts.Update(contract).IsSucced);
            Assert.NotNull(contracts.Get(contract.ID).TimeStoped);
            Assert.Equal(RoomStatus.Empty, rooms.Get(bill.Room.ID).Status);
            Assert.Null(contracts.GetByRoom("人民路5号", "E3"));
        }

        [Fact]
        public void DeletingFreesTheRoom()
        {
            var room = Room("E4");
            var contract = new Contract { Room = room, Status = ContractStatus.Using };
            contracts.Create(contract);
            // Deleting a Using contract also frees the room, just as stopping does.
            Assert.True(contracts.Delete(contract.ID).IsSucced);
            Assert.Equal(RoomStatus.Empty, rooms.Get(room.ID).Status);
        }
    }

    public class CustomerTests
    {
        private readonly ICustomerComponent customers;

        public CustomerTests()
        {
            TestDb.NewLandlord();
            customers = TestDb.Create<ICustomerComponent>();
        }

        /// <summary>
        /// Each call bills a room at the same address for 600. This makes 600 the last total that
        /// registration compares against.
        /// </summary>
        private void Bill(string number)
        {
            TestDb.Create<IReceiptComponent>().Create(new Receipt { Room = new Room { RoomNumber = number, Address = "光明路7号", Price = 600 }, Basic = 600 });
        }

        [Fact]
        public void TenantRegistersWithAddressNumberAndLastTotalAndThenLogsIn()
        {
            // A second F7 is billed at a different address. So only address and number together
            // identify the room.
            TestDb.Create<IReceiptComponent>().Create(new Receipt { Room = new Room { RoomNumber = "F7", Address = "光明路9号", Price = 600 }, Basic = 600 });
            Bill("F7");
            // The address check comes before the amount check. 601 fails against the 600 total,
            // even though the address is right.
            Assert.Equal("入住房号与地址不匹配！", customers.Save("光明路8号", "F7", 600, new Customer { Name = "赵六", Phone = "13700000007" }).Message);
            Assert.Equal("最近缴纳租金与实际金额不匹配！", customers.Save("光明路7号", "F7", 601, new Customer { Name = "赵六", Phone = "13700000007" }).Message);

            var result = customers.Save("光明路7号", "F7", 600, new Customer { Name = "赵六", Phone = "13700000007" });
            Assert.True(result.IsSucced);
            Assert.Equal("登记成功！", result.Message);
            Assert.Equal("赵六", customers.GetByPhone("13700000007").Name);
            // A successful registration also copies the tenant's name and phone onto the room as
            // its last customer.
            var room = TestDb.Create<IRoomComponent>().GetByNumber("光明路7号", "F7");
            Assert.Equal(new[] { "赵六", "13700000007" }, new[] { room.LastCustomerName, room.LastCustomerPhone });

            var rooms = (RoomComponent)TestDb.Create<IRoomComponent>();
            // Login takes the room number in any case plus the phone. With two rooms numbered F7,
            // the one registered with this phone is the one logged in, and it becomes
            // ServerApplication.User.
            Assert.False(rooms.Login("f7", "13700000008").IsSucced);
            Assert.True(rooms.Login("f7", "13700000007").IsSucced);
            Assert.Equal(room.ID, ((Room)ServerApplication.User).ID);
        }

        [Fact]
        public void WeixinBindsThroughRegistrationOnly()
        {
            Bill("F8");
            // The open ID is given at registration. The bind calls below only succeed when the
            // open ID and the phone both match that registration.
            customers.Save("光明路7号", "F8", 600, new Customer { Name = "赵六", Phone = "13700000017", WeixinOpenID = "wx-1" });
            // An empty open ID is rejected before any lookup.
            Assert.Equal("微信身份信息非法！", customers.BindWeinxin("", "13700000017").Message);
            // A wrong phone with the right ID, or the right phone with another ID, both give the
            // same not-registered message.
            Assert.Equal("信息不存在，请先登记！", customers.BindWeinxin("wx-1", "13700000018").Message);
            Assert.Equal("信息不存在，请先登记！", customers.BindWeinxin("wx-2", "13700000017").Message);
            Assert.True(customers.BindWeinxin("wx-1", "13700000017").IsSucced);
            Assert.Equal("wx-1", customers.GetByPhone("13700000017").WeixinOpenID);
            // Unbinding by phone clears the stored open ID to null.
            Assert.True(customers.UnBindWeinxin("13700000017").IsSucced);
            Assert.Null(customers.GetByPhone("13700000017").WeixinOpenID);
        }
    }
}
