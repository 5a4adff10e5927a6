/*
 * Tests the room component. An update that reuses a number already at the same address is refused.
 * SearchTable is filtered by the RoomStatus and RoomModel properties set on the component. Each
 * test starts from a fresh landlord, so only the rooms added here are listed.
 */
using System.Data;
using System.Linq;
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

        /// <summary>
        /// Every room gets the same address and price. Only the number and the bedroom and
        /// living-room counts vary.
        /// </summary>
        private Room Add(string number, int bedrooms = 1, int livingrooms = 1)
        {
            var room = new Room { RoomNumber = number, Address = "建设路1号", Price = 800, BedroomQuantity = bedrooms, LivingroomQuantity = livingrooms };
            Assert.True(rooms.Create(room).IsSucced);
            return room;
        }

        [Fact]
        public void SameNumberAndAddressIsRefused()
        {
            Add("A101");
            var other = Add("A102");
            // Renaming A102 to A101 at the same address clashes with the first room.
            other.RoomNumber = "A101";
            var result = rooms.Update(other);
            Assert.False(result.IsSucced);
            Assert.Equal("房号 A101 已存在，请重新输入！", result.Message);
        }

        [Fact]
        public void SearchFiltersByStatusAndModel()
        {
            // One bedroom with no living room is what the RoomModel.Single filter matches. T2 has
            // two bedrooms and one living room, so it is left out.
            Add("S1", 1, 0);
            var rented = Add("T2", 2, 1);
            rented.Status = RoomStatus.Rented;
            rooms.Update(rented);

            // The filters are properties on the component and stay set across calls. RoomStatus is
            // put back to All before the model filter is tried alone.
            rooms.RoomStatus = RoomStatus.Rented;
            Assert.Equal(new[] { "T2" }, Numbers(rooms.SearchTable(new SearchArgs(), new PageArgs { PageIndex = 1, PageSize = 50 })));
            rooms.RoomStatus = RoomStatus.All;
            rooms.RoomModel = RoomModel.Single;
            Assert.Equal(new[] { "S1" }, Numbers(rooms.SearchTable(new SearchArgs(), new PageArgs { PageIndex = 1, PageSize = 50 })));
        }

        /// <summary>
        /// The room number is read from the 房号 column of the result table.
        /// </summary>
        private static string[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["房号"]).ToArray();
        }
    }
}
