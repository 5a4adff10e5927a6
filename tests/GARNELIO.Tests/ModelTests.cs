using Light.Utility;
using GARNELIO.Common.Model;
using Xunit;

namespace GARNELIO.Tests
{
    public class RoomModelTests
    {
        [Fact]
        public void NumberIsUpperCasedAndEmptyFieldsFallBack()
        {
            var room = new Room { RoomNumber = "a101", Address = "建设路1号", Price = 1200 };
            Assert.Equal("A101", room.RoomNumber);
            Assert.Equal(1200, room.LastPrice);
            room.LastPrice = 1000;
            Assert.Equal(1000, room.LastPrice);

            Assert.Equal("建设路1号", room.LastCustomerName);
            room.LastCustomerName = "建设路1号";
            room.Address = "建设路2号";
            Assert.Equal("建设路2号", room.LastCustomerName);
            room.LastCustomerName = "张三";
            Assert.Equal("张三", room.LastCustomerName);
        }

        [Fact]
        public void ModelDescNamesSingleRoomsAndLayouts()
        {
            Assert.Equal("单房", new Room { BedroomQuantity = 1 }.ModelDesc);
            Assert.Equal("二室一厅", new Room { BedroomQuantity = 2, LivingroomQuantity = 1 }.ModelDesc);
        }

        [Fact]
        public void EmptyNumberAndZeroPriceFailValidation()
        {
            var ex = Assert.Throws<CustomException>(() => new Room { Price = 0 }.Create());
            Assert.Contains("房号不能为空！", ex.Message);
            Assert.Contains("价格必须大于0！", ex.Message);
        }
    }

    public class ReceiptModelTests
    {
        private static Receipt Bill()
        {
            return new Receipt
            {
                Basic = 799.6m, Garbage = 10,
                WaterPrice = 6, LastWaterQuantity = 1200, WaterQuantity = 1217,
                PowerPrice = 1.35m, LastPowerQuantity = 1000, PowerQuantity = 1123
            };
        }

        [Fact]
        public void ChargesAndTotalComeFromPricesAndReadings()
        {
            var bill = Bill();
            Assert.Equal(800, bill.Basic);
            Assert.Equal(102m, bill.Water);
            Assert.Equal(166.05m, bill.Power);
            Assert.Equal(1078.05m, bill.Total);
            Assert.Equal("1078.05", bill.TotalString);
        }

        [Fact]
        public void AmountInWordsFillsEachUnit()
        {
            var bill = Bill();
            Assert.Equal("壹 仟 零 柒 拾 捌 元 零 角 伍 分", bill.ChineseCurrency);
            Assert.Equal("壹零柒捌零伍", bill.CN_Qian + bill.CN_Bai + bill.CN_Shi + bill.CN_Yuan + bill.CN_Jiao + bill.CN_Fen);
        }

        [Fact]
        public void PrintDigitsAreBlankOnlyBeforeTheFirstDigit()
        {
            var bill = Bill();
            Assert.Equal(new[] { "", "1", "0", "2", "0", "0" },
                new[] { bill.WaterPartI4, bill.WaterPartI3, bill.WaterPartI2, bill.WaterPartI1, bill.WaterPartF1, bill.WaterPartF2 });
            Assert.Equal(new[] { "", "1", "6", "6", "0", "5" },
                new[] { bill.PowerPartI4, bill.PowerPartI3, bill.PowerPartI2, bill.PowerPartI1, bill.PowerPartF1, bill.PowerPartF2 });
        }

        [Fact]
        public void ReadingBelowTheLastFailsValidation()
        {
            var bill = Bill();
            bill.WaterQuantity = 1199;
            var ex = Assert.Throws<CustomException>(() => bill.Create());
            Assert.Equal("本次水费抄表不得低于上次：1200", ex.Message);
        }
    }
}
