/*
 * Holds one month's rent bill for a room, persisted through ActiveRecord, with fees and meter
 * readings kept through the base class's GetValue/SetValue store. Reads round the stored amounts,
 * derived properties turn meter readings and unit prices into water and power charges, and Total
 * adds every fee each time it is read. The rest formats that data for screens and printing: month
 * and date strings, the total in Chinese currency text with one string per place, and each fee
 * split into digit places whose empty places below the leading digit are filled with zero.
 * ValidateRules rejects readings lower than the previous ones.
 */
using System;
using Light.Framework.Model;
using Light.Utility;
using System.ComponentModel;
using Castle.ActiveRecord;

namespace GARNELIO.Common.Model
{
    /// <summary> 房租收据
    /// </summary>
    [Serializable]
    [DisplayName("房租单")]
    [ActiveRecord]
    [Traceable]
    [ImportField]
    public class Receipt : Entity
    {
        /// <summary> 所属房间
        /// </summary>
        [ImportField("房间")]
        [BelongsTo("Room_ID", Cascade = CascadeEnum.SaveUpdate)]
        public Room Room
        {
            get { return room; }
            set { room = value; }
        }

        /// <summary>
        /// Starts as an empty Room rather than null, so a new receipt's RoomNumber getter and
        /// ToString can read room fields before a room is assigned; the Room setter can still
        /// replace it with any value.
        /// </summary>
        private Room room = new Room ();

        /// <summary>
        /// 收据房号
        /// </summary>
        [Searchable(DisplayName = "房号", DisplayIndex = 0)]
        [DisplayName("房号")]

        [Property]
        public string RoomNumber
        {
            // Unlike the other stored properties here, the getter passes GetValue the linked
            // room's current number as a second argument along with the key; the setter stores
            // only the text it is given.
            get { return GetValue<string>("RoomNumber", room.RoomNumber); }
            set { SetValue("RoomNumber", value); }
        }
        /// <summary> 房租价格
        /// </summary>
        
        [DisplayName("基本房租")]
        [ImportField("基本房租")]
        [Property]
        public Decimal Basic
        {
            get
            {
                // Only the getter rounds. The setter passes the exact value to SetValue, and each
                // read rounds to a whole number with Decimal.Round's default banker's rounding, so
                // 2.5 reads as 2 and 3.5 as 4. The other fee getters below follow the same
                // pattern.
                Decimal d = GetValue<Decimal>("Basic");
                return Decimal.Round(d, 0);
            }
            set { SetValue("Basic", value); }
        }
        /// <summary> 水费价格
        /// </summary>
        [Property]
        [ImportField("水费价格")]
        public Decimal WaterPrice { get; set; }

        /// <summary> 电费价格
        /// </summary>
        [Property]
        [ImportField("电费价格")]
        public Decimal PowerPrice { get; set; }

        /// <summary> 用水总量
        /// </summary>
        [DisplayName("上月水表")]
        [Property]
        public Decimal LastWaterQuantity
        {
            get
            {
                // Meter readings round the same way, so consumption and charges below are worked
                // out from whole readings even when fractions were stored.
                Decimal d = GetValue<Decimal>("LastWaterQuantity");
                return Decimal.Round(d, 0);
            }
            set { SetValue("LastWaterQuantity", value); }
        }

        [Property]
        [DisplayName("本月水表")]
        public Decimal WaterQuantity
        {
            get
            {
                Decimal d = GetValue<Decimal>("WaterQuantity");
                return Decimal.Round(d, 0);
            }
            set { SetValue("WaterQuantity", value); }
        }

        /// <summary> 用电总量
        /// </summary>
        [Property]
        [DisplayName("上月电表")]
        public Decimal LastPowerQuantity
        {
            get
            {
                Decimal d = GetValue<Decimal>("LastPowerQuantity");
                return Decimal.Round(d, 0);
            }
            set { SetValue("LastPowerQuantity", value); }
        }

        [DisplayName("本月电表")]
        [Property]
        public Decimal PowerQuantity
        {
            get
            {
                Decimal d = GetValue<Decimal>("PowerQuantity");
                return Decimal.Round(d, 0);
            }
            set { SetValue("PowerQuantity", value); }
        }

        
        /// <summary> 垃圾费
        /// </summary>
        [Property]
        [ImportField("卫生费")]
        public Decimal Garbage
        {
            get
            {
                Decimal d = GetValue<Decimal>("Garbage");
                return Decimal.Round(d, 0);
            }
            set { SetValue("Garbage", value); }
        }

        /// <summary> 电视费用
        /// </summary>
        [ImportField("电视费")]
        [Property]
        public Decimal TV
        {
            get
            {
                Decimal d = GetValue<Decimal>("TV");
                return Decimal.Round(d, 0);
            }
            set { SetValue("TV", value); }
        }

        /// <summary> 网络费用
        /// </summary>
        [ImportField("网费")]
        [Property]
        public Decimal Network
        {
            get
            {
                Decimal d = GetValue<Decimal>("Network");
                return Decimal.Round(d, 0);
            }
            set { SetValue("Network", value); }
        }

        /// <summary> 管理费用
        /// </summary>
        [Property]
        [ImportField("管理费")]
        public Decimal Management
        {
            get
            {
                Decimal d = GetValue<Decimal>("Management");
                return Decimal.Round(d, 0);
            }
            set { SetValue("Management", value); }
        }

        /// <summary> 其他费用
        /// </summary>
        [ImportField("其他费用")]
        [Property]
        public Decimal Others
        {
            get
            {
                Decimal d = GetValue<Decimal>("Others");
                return Decimal.Round(d, 0);
            }
            set { SetValue("Others", value); }
        }

        /// <summary> 收据备注
        /// </summary>
        [Property]
        [ImportField("备注")]
        [Searchable("备注")]
        public string Remark { get;set; }

        /// <summary> 是否交费
        /// </summary>
        [ImportField("状态")]
        [Property("Status")]
        public ReceiptStatus Status { get; set; }

        /// <summary> 计费时间
        /// </summary>
        [Property]
        [ImportField("目标月份")]
        public DateTime TimeReceipt
        {
            get
            {
                // Reads back the date the setter moved to the collection day of its month.
                return GetValue<DateTime>("TimeReceipt");
            }
            set 
            { 
                // Only the year and month of the value are kept. DayReceived counts days from the
                // first, so DayReceived 15 gives an offset of 14 and any day of a month becomes
                // the 15th of that month; a DayReceived of 0 or less is clamped to the first.
                int num=ServerHelper.Settings.DayReceived-1;
                if(num<0)
                    num=0;
                // Days past the end of the month fall on its last day. With DayReceived 31, a 30-day
                // month gives the 30th.
                DateTime d= value.GetStartOfMonth().AddDays(Math.Min(num, DateTime.DaysInMonth(value.Year, value.Month)-1)); 
                SetValue("TimeReceipt", d); 
            }
        }
        
        [DisplayName("收租月份")]
        public string TimeReceiptFormatted
        {
            // Month label used in lists and in ToString; it is built from TimeReceipt, so its day
            // part never appears.
            get { return TimeReceipt.ToString("yyyy 年 MM 月"); }
        }

        /// <summary> 收费日期
        /// </summary>
        [Property]
        [ImportField("收费日期")]
        public DateTime? TimeReceived { get; set; }

        /// <summary> 收费人
        /// </summary>
        [Searchable("姓名")]
        [Property]
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        [Searchable("手机号码")]
        [Property]
        public string CustomerPhone 
        {
            get { return customerPhone; }
            set { customerPhone = value; }
        }
        
        [Property]
        public string CustomerIDCardNumber {
            get { return customerIDCardNumber; }
            set { customerIDCardNumber = value; }
        }

        /// <summary> 创建者
        /// </summary>
        [BelongsTo("Creater_ID")]
        public Light.Framework.Model.User Creater { get; set; }

        /// <summary> 收费员
        /// </summary>
        [BelongsTo("Receiver_ID")]
        public Light.Framework.Model.User Receiver { get; set; }

        /// <summary>
        /// Customer fields start as empty strings, so a new receipt can read them without null
        /// checks until the setters assign something else.
        /// </summary>
        private string customerName = string.Empty;

        private string customerPhone = string.Empty;

        private string customerIDCardNumber = string.Empty;

        [Property]
        public string Template { get; set; }

        #region IValidatable 成员

        /// <summary> 验证规则
        /// </summary>
        protected override void ValidateRules()
        {
            // Each rule compares the rounded readings returned by the getters, so a current
            // reading of 10.2 against a last one of 10.4 reads as 10 against 10 and passes. The
            // message includes the previous reading so the user sees the lower bound.
            AddValidateRules(WaterQuantity >= LastWaterQuantity, "本次水费抄表不得低于上次：" + LastWaterQuantity);
            AddValidateRules(PowerQuantity >= LastPowerQuantity, "本次电费抄表不得低于上次：" + LastPowerQuantity);
        }

        #endregion

        #region 业务方法

        [ImportField("实用水量")]
        /// <summary> 实际用水量
        /// </summary>
        public Decimal WaterConsume
        {
            get
            {
                // Both readings are already whole when read, so the difference is whole and the
                // extra rounding has no effect; with last 120 and current 135 this gives 15.
                Decimal d = WaterQuantity - LastWaterQuantity;
                return Decimal.Round(d, 0);
            }
        }

        [ImportField("实用电量")]

        /// <summary> 实际用电量
        /// </summary>
        public Decimal PowerConsume
        {
            get
            {
                Decimal d = PowerQuantity - LastPowerQuantity;
                return Decimal.Round(d, 0);
            }
        }

        [ImportField("电费")]

        /// <summary> 电费合计
        /// </summary>
        public Decimal Power
        {
            get
            {
                // Unit price times consumption, rounded to cents: price 1.25 with readings 100 and
                // 137 gives 46.25. Unlike the fee fields, the price is not rounded when read.
                Decimal d = PowerPrice * (PowerQuantity - LastPowerQuantity);
                return Decimal.Round(d, 2);
            }
        }

        [ImportField("水费")]

        /// <summary> 水费合计
        /// </summary>
        public Decimal Water
        {
            get
            {
                // Same formula for water: price 6 with readings 120 and 135 gives 90.00. A
                // negative difference would give a negative charge, which is the case
                // ValidateRules reports.
                Decimal d = WaterPrice * (WaterQuantity - LastWaterQuantity);
                return Decimal.Round(d, 2);
            }
        }

        /// <summary>
        /// Backing value for Total; the getter rewrites it on every read, so it holds only the last
        /// computed sum.
        /// </summary>
        private decimal sum = 0;

        /// <summary> 收据合计
        /// </summary>
        [ImportField("合计")]
        [Property("Total")]
        public Decimal Total
        {
            get 
            {
                // Recomputed from the current fields on each read, so any value assigned through
                // the private setter is replaced the next time Total is read. With Basic 800,
                // Water 90.00, Power 46.25, Garbage 10 and the other fees 0, the total is 946.25.
                sum = Basic + Water + Garbage + Power + TV + Network + Management + Others;
                return sum;
            }
            private set
            {
                sum = value;
            }
        }

        [DisplayName("合计")]
        public string TotalString
        {
            // Uses two fixed decimals, so 946.25 stays 946.25 and 800 prints as 800.00.
            get { return Total.ToString("F2"); }
        }
        /// <summary> 合计金额的人民币表示
        /// </summary>
        public string ChineseCurrency
        {
            // Converts Total with Localize.ToChineseCurrency, then applies InsertFormat with 1 and
            // a space. The CN_ properties below read from this string, so each of them recomputes
            // Total and repeats the conversion.
            get { return Light.Utility.Localize.ToChineseCurrency (Total).InsertFormat (1, " "); }
        }

        public string CN_Qian
        {
            // Each CN_ property passes the currency text and one unit character to
            // ServerHelper.GetChineseNumber, one property per place from thousands down to fen.
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '仟'); }
        }
        public string CN_Bai
        {
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '佰'); }
        }
        public string CN_Shi
        {
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '拾'); }
        }
        public string CN_Yuan
        {
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '元'); }
        }
        public string CN_Jiao
        {
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '角'); }
        }
        public string CN_Fen
        {
            get { return ServerHelper.GetChineseNumber(ChineseCurrency, '分'); }
        }

        public string Year
        {
            // Year, month and day of the receipt month. The day is the collection day chosen by
            // the TimeReceipt setter, not the day originally entered.
            get { return TimeReceipt.ToString("yyyy"); }
        }

        public string Month
        {
            get { return TimeReceipt.ToString("MM"); }
        }

        public string Day
        {
            get { return TimeReceipt.ToString("dd"); }
        }

        public override string TimeCreatedFormatted
        {
            // Overrides the base format with a Chinese year-month-day pattern.
            get { return TimeCreated.ToString("yyyy 年 MM 月 dd 日"); }
        }

        public string Number
        {
            // Room number followed by the creation year and month, so two receipts for one room
            // created in the same month get the same Number. It reads the Room property, which
            // returns the same room field used elsewhere.
            get { return this.Room.RoomNumber + this.TimeCreated.ToString("yyyyMM"); }
        }


        public string StatusDesc
        {
            get { return Status.GetEnumDescription(); }
        }

        #endregion


        #region 打印内存输出
        public string WaterPartI4
        {
            // Digit places for printing: StringHelper.SubDecimalPart is called with 4 down to 1
            // for the integer places and with -1 and -2 for the two decimals. The thousands place
            // is used as returned. Each lower place becomes "0" when it comes back empty while the
            // place above it is not, so no gap appears below a printed leading digit.
            get { return StringHelper.SubDecimalPart(Water, 4); }
        }

        public string WaterPartI3
        {
            get 
            {
                // Reads WaterPartI4 first, and each lower place reads the one above it, so
                // WaterPartF2 evaluates the whole chain up to the thousands place and calls
                // SubDecimalPart once per place on the way.
                string i3=StringHelper.SubDecimalPart(Water, 3);
                if (!string.IsNullOrEmpty(WaterPartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string WaterPartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(Water, 2);
                if (!string.IsNullOrEmpty(WaterPartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string WaterPartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(Water, 1);
                if (!string.IsNullOrEmpty(WaterPartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string WaterPartF1
        {
            get 
            {
                // The tenths place is filled the same way, so when the units place is printed and
                // SubDecimalPart returns empty for tenths, this shows 0 rather than a blank.
                string f1 = StringHelper.SubDecimalPart(Water, -1);
                if (!string.IsNullOrEmpty(WaterPartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string WaterPartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(Water, -2);
                if (!string.IsNullOrEmpty(WaterPartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        public string PowerPartI4
        {
            // Power, Basic, TV, Management and Garbage repeat the same place chain on their own
            // amounts. Power is already rounded to cents and Basic to whole units before the
            // split.
            get { return StringHelper.SubDecimalPart(Power, 4); }
        }

        public string PowerPartI3
        {
            get 
            {
                string i3 = StringHelper.SubDecimalPart(Power, 3);
                if (!string.IsNullOrEmpty(PowerPartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string PowerPartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(Power, 2);
                if (!string.IsNullOrEmpty(PowerPartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string PowerPartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(Power, 1);
                if (!string.IsNullOrEmpty(PowerPartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string PowerPartF1
        {
            get 
            {
                string f1 = StringHelper.SubDecimalPart(Power, -1);
                if (!string.IsNullOrEmpty(PowerPartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string PowerPartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(Power, -2);
                if (!string.IsNullOrEmpty(PowerPartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        public string BasicPartI4
        {
            // Basic is a whole number when read, so its decimal places come only from the
            // zero-fill rule when SubDecimalPart leaves them empty.
            get { return StringHelper.SubDecimalPart(Basic, 4); }
        }

        public string BasicPartI3
        {
            get 
            {
                string i3 = StringHelper.SubDecimalPart(Basic, 3);
                if (!string.IsNullOrEmpty(BasicPartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string BasicPartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(Basic, 2);
                if (!string.IsNullOrEmpty(BasicPartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string BasicPartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(Basic, 1);
                if (!string.IsNullOrEmpty(BasicPartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string BasicPartF1
        {
            get 
            {
                string f1 = StringHelper.SubDecimalPart(Basic, -1);
                if (!string.IsNullOrEmpty(BasicPartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string BasicPartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(Basic, -2);
                if (!string.IsNullOrEmpty(BasicPartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        public string TVPartI4
        {
            get { return StringHelper.SubDecimalPart(TV, 4); }
        }

        public string TVPartI3
        {
            get 
            {
                string i3 = StringHelper.SubDecimalPart(TV, 3);
                if (!string.IsNullOrEmpty(TVPartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string TVPartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(TV, 2);
                if (!string.IsNullOrEmpty(TVPartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string TVPartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(TV, 1);
                if (!string.IsNullOrEmpty(TVPartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string TVPartF1
        {
            get 
            {
                string f1 = StringHelper.SubDecimalPart(TV, -1);
                if (!string.IsNullOrEmpty(TVPartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string TVPartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(TV, -2);
                if (!string.IsNullOrEmpty(TVPartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        public string ManagementPartI4
        {
            get { return StringHelper.SubDecimalPart(Management, 4); }
        }

        public string ManagementPartI3
        {
            get 
            {
                string i3 = StringHelper.SubDecimalPart(Management, 3);
                if (!string.IsNullOrEmpty(ManagementPartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string ManagementPartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(Management, 2);
                if (!string.IsNullOrEmpty(ManagementPartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string ManagementPartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(Management, 1);
                if (!string.IsNullOrEmpty(ManagementPartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string ManagementPartF1
        {
            get 
            {
                string f1 = StringHelper.SubDecimalPart(Management, -1);
                if (!string.IsNullOrEmpty(ManagementPartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string ManagementPartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(Management, -2);
                if (!string.IsNullOrEmpty(ManagementPartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        public string GarbagePartI4
        {
            get { return StringHelper.SubDecimalPart(Garbage, 4); }
        }

        public string GarbagePartI3
        {
            get 
            {
                string i3 = StringHelper.SubDecimalPart(Garbage, 3);
                if (!string.IsNullOrEmpty(GarbagePartI4) && string.IsNullOrEmpty(i3))
                    i3 = "0";
                return i3;
            }
        }

        public string GarbagePartI2
        {
            get 
            {
                string i2 = StringHelper.SubDecimalPart(Garbage, 2);
                if (!string.IsNullOrEmpty(GarbagePartI3) && string.IsNullOrEmpty(i2))
                    i2 = "0";
                return i2;
            }
        }

        public string GarbagePartI1
        {
            get 
            {
                string i1 = StringHelper.SubDecimalPart(Garbage, 1);
                if (!string.IsNullOrEmpty(GarbagePartI2) && string.IsNullOrEmpty(i1))
                    i1 = "0";
                return i1;
            }
        }

        public string GarbagePartF1
        {
            get 
            {
                string f1 = StringHelper.SubDecimalPart(Garbage, -1);
                if (!string.IsNullOrEmpty(GarbagePartI1) && string.IsNullOrEmpty(f1))
                    f1 = "0";
                return f1;
            }
        }

        public string GarbagePartF2
        {
            get 
            {
                string f2 = StringHelper.SubDecimalPart(Garbage, -2);
                if (!string.IsNullOrEmpty(GarbagePartF1) && string.IsNullOrEmpty(f2))
                    f2 = "0";
                return f2;
            }
        }

        #endregion

        public string PrintBgImage
        {
            get 
            {
                // Builds the background image address from a fixed base and the organization's ID
                // with a .jpg suffix, so each organization maps to its own file.
                string text="http://bills.example/Images/Bill/" + this.Organization.ID + ".jpg";
                return text;
            }
        }
        /// <summary> 字符串表示。
        /// </summary>
        public override string ToString()
        {
            // Summary text made of the room number, the room field's address, the receipt month
            // label and the two-decimal total. It reads room directly, which the initializer keeps
            // non-null unless a null Room is assigned.
            return string.Format("房号：{0} 地址：{1} {2}租金合计：{3}",
                RoomNumber, room.Address, TimeReceiptFormatted, TotalString);
        }
    }
}
