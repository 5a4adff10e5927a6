using System.Data;
using System.Linq;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Framework.Model;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Xunit;

namespace GARNELIO.Tests
{
    public class RoomTests
    {
        private readonly IRoomComponent rooms;

        public RoomTests()
        {
            TestDb.NewLandlord();
            rooms = TestDb.Create<IRoomComponent>();
        }

        private Room Add(string number, int bedrooms = 1, int livingrooms = 1)
        {
            var room = new Room { RoomNumber = number, Address = "建设路1号", Price = 800, BedroomQuantity = bedrooms, LivingroomQuantity = livingrooms };
            Assert.True(rooms.Create(room).IsSucced);
            return room;
        }

        [Fact]
        public void NewRoomIsStoredEmptyWithItsNumberUpperCased()
        {
            var room = Add("a101");
            var stored = rooms.Get(room.ID);
            Assert.Equal("A101", stored.RoomNumber);
            Assert.Equal(RoomStatus.Empty, stored.Status);
            Assert.Equal(room.ID, rooms.GetByNumber("建设路1号", "A101").ID);
        }

        [Fact]
        public void SameNumberAndAddressIsRefused()
        {
            Add("A101");
            var result = rooms.Create(new Room { RoomNumber = "A101", Address = "建设路1号", Price = 900 });
            Assert.False(result.IsSucced);
            Assert.Equal("建设路1号 房号 A101 已存在，请重新输入！", result.Message);

            var other = Add("A102");
            other.RoomNumber = "A101";
            result = rooms.Update(other);
            Assert.False(result.IsSucced);
            Assert.Equal("房号 A101 已存在，请重新输入！", result.Message);
        }

        [Fact]
        public void SearchFiltersByStatusAndModel()
        {
            Add("S1", 1, 0);
            var rented = Add("T2", 2, 1);
            rented.Status = RoomStatus.Rented;
            rooms.Update(rented);

            rooms.RoomStatus = RoomStatus.Rented;
            Assert.Equal(new[] { "T2" }, Numbers(rooms.SearchTable(new SearchArgs(), new PageArgs { PageIndex = 1, PageSize = 50 })));
            rooms.RoomStatus = RoomStatus.All;
            rooms.RoomModel = RoomModel.Single;
            Assert.Equal(new[] { "S1" }, Numbers(rooms.SearchTable(new SearchArgs(), new PageArgs { PageIndex = 1, PageSize = 50 })));
        }

        private static string[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["房号"]).ToArray();
        }

        [Fact]
        public void ImportCreatesRoomsFromTheImportHeaders()
        {
            var ds = new DataSet();
            var table = ds.Tables.Add();
            foreach (var header in new[] { "房号*", "价格*", "楼层*", "地址*" })
                table.Columns.Add(header);
            table.Rows.Add("b201", "1500", "2", "和平路8号");
            table.Rows.Add("b202", "0", "2", "和平路8号");

            var result = ServerApplication.ComponentFactory.Create<IDataImport>("Rooms").Import(ds);

            Assert.False(result.IsSucced);
            Assert.Contains("成功导入 1 条", result.Message);
            Assert.Contains("价格必须大于0！", result.Message);
            var room = rooms.GetByNumber("和平路8号", "B201");
            Assert.Equal(1500, room.Price);
            Assert.Equal(2, room.FloorNumber);
        }
    }
}
