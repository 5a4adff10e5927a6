using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using Light.Framework.Model;
using System.ComponentModel;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// One month's rent bill for one room: meter readings, prices, fixed fees and the derived
    /// charges and print fields.
    /// </summary>
    [Serializable, ActiveRecord, DisplayName("房租单"), Traceable, ImportField]
    public class Receipt : Entity
    {
        /// <summary>
        /// Starts as a new Room so RoomNumber, Number and ToString can read from it before a room
        /// is assigned.
        /// </summary>
        private Room room = new Room();

        [BelongsTo(Cascade = CascadeEnum.SaveUpdate, Column = "Room_ID"), ImportField("房间")]
        public Room Room
        {
            get { return room; }
            set { room = value; }
        }

        [Property, Searchable(DisplayName = "房号", DisplayIndex = 0), DisplayName("房号")]
        public String RoomNumber
        {
            // room.RoomNumber is evaluated on every read, so assigning a null Room makes this
            // getter throw.
            get { return this.GetValue<String>("RoomNumber", room.RoomNumber); }
            set { this.SetValue("RoomNumber", value); }
        }

        [Property, ImportField("基本房租"), DisplayName("基本房租")]
        public Decimal Basic
        {
            get
            {
                // Fees and meter readings are read back as whole numbers. Decimal.Round with no
                // mode rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                Decimal v = this.GetValue<Decimal>("Basic");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("Basic", value); }
        }

        [Property, ImportField("水费价格")]
        public decimal WaterPrice { get; set;  }

        [Property, ImportField("电费价格")]
        public decimal PowerPrice { get; set; }
        [Property, DisplayName("上月水表")]
        public Decimal LastWaterQuantity
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("LastWaterQuantity");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("LastWaterQuantity", value); }
        }

        [DisplayName("本月水表"), Property]
        public Decimal WaterQuantity
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("WaterQuantity");
                return Decimal.Round(v, 0);


            }
            set { this.SetValue("WaterQuantity", value); }
        }

        [Property, DisplayName("上月电表")]
        public Decimal LastPowerQuantity
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("LastPowerQuantity");
                return Decimal.Round(v, 0);

            }
            set { this.SetValue("LastPowerQuantity", value); }
        }

        [DisplayName("本月电表"), Property]
        public Decimal PowerQuantity
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("PowerQuantity");
                return Decimal.Round(v, 0);

            }
            set { this.SetValue("PowerQuantity", value); }
        }

        [Property, ImportField("卫生费")]
        public Decimal Garbage
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("Garbage");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("Garbage", value); }
        }


        [Property, ImportField("电视费")]
        public Decimal TV
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("TV");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("TV", value); }
        }

        [Property, ImportField("网费")]
        public Decimal Network
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("Network");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("Network", value); }
        }

        [Property, ImportField("管理费")]
        public Decimal Management
        {
            get

            {
                Decimal v = this.GetValue<Decimal>("Management");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("Management", value); }
        }

        [Property, ImportField("其他费用")]
        public Decimal Others
        {
            get
            {
                Decimal v = this.GetValue<Decimal>("Others");
                return Decimal.Round(v, 0);
            }
            set { this.SetValue("Others", value); }
        }

        [Property, Searchable("备注"), ImportField("备注")]
        public String Remark { get; set;  }

        [Property("Status"), ImportField("状态")]
        public ReceiptStatus Status { get; set;  }

        [Property, ImportField("目标月份")]
        public DateTime TimeReceipt
        {
            get
            {

                return this.GetValue<DateTime>("TimeReceipt");
            }
            set
            {
                // Sets the stored date to day DayReceived of the given month, counted from the
                // first of that month. For example, a DayReceived of 5 turns any day of a month
                // into the 5th. A DayReceived of 0 or less is clamped to the 1st. AddDays does not
                // stop at the month end, so an offset past the last day moves into the next month.
                int day = ServerHelper.Settings.DayReceived - 1;
                if (day < 0)
                    day = 0;
                var v = value.GetStartOfMonth().AddDays(day);
                this.SetValue("TimeReceipt", v);
            }
        }

        [DisplayName("收租月份")]
        public String TimeReceiptFormatted
        {
            get
            {
                // Shows only year and month; the collection day set by the setter is dropped here.
                return TimeReceipt.ToString("yyyy 年 MM 月");
            }
        }

        [Property, ImportField("收费日期")]
        public DateTime? TimeReceived { get; set;  }

        [Property, Searchable("姓名")]
        public String CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        [Property, Searchable("手机号码")]
        public String CustomerPhone
        {
            get { return customerPhone; }
            set { customerPhone = value; }
        }

        [Property]
        public String CustomerIDCardNumber
        {
            get { return customerIDCardNumber; }
            set { customerIDCardNumber = value; }
        }

        /// <summary>
        /// Customer fields start as empty strings, so an unsaved receipt returns "" rather than
        /// null until null is assigned.
        /// </summary>
        private string customerName = String.Empty;
        private string customerPhone = String.Empty;
        private string customerIDCardNumber = String.Empty;

        [BelongsTo("Creater_ID")]
        public Light.Framework.Model.User Creater { get; set;  }

        [BelongsTo("Receiver_ID")]
        public Light.Framework.Model.User Receiver { get; set;  }

        [Property]
        public String Template { get; set; }

        #region Validate

        protected override void ValidateRules()
        {
            // Compares the rounded readings. A current reading of 100.4 against a last reading of
            // 99.6 passes, because both read as 100, and the consumption is then 0.
            AddValidateRules(WaterQuantity >= LastWaterQuantity, "本次水费抄表不得低于上次：" + LastWaterQuantity);
            AddValidateRules(PowerQuantity >= LastPowerQuantity, "本次电费抄表不得低于上次：" + LastPowerQuantity);
        }

        #endregion

        [ImportField("实用水量")]
        public Decimal WaterConsume
        {
            get
            {
                // Difference of already rounded readings. For example, 1234 − 1200 = 34 units.
                Decimal v = WaterQuantity - LastWaterQuantity;
                return Decimal.Round(v, 0);
            }
        }

        [ImportField("实用电量")]
        public Decimal PowerConsume
        {
            get
            {
                Decimal v= PowerQuantity - LastPowerQuantity;
                return Decimal.Round(v, 0);
            }
        }

        [ImportField("电费")]
        public Decimal Power
        {
            get
            {
                // Price times the difference of the rounded readings, rounded to fen. For example,
                // 0.85 × 34 = 28.90. A reading lower than the last one gives a negative charge if
                // validation was skipped.
                Decimal v = PowerPrice * (PowerQuantity - LastPowerQuantity);
                return Decimal.Round(v, 2);
            }
        }

        [ImportField("水费")]
        public Decimal Water
        {
            get
            {
                Decimal v = WaterPrice * (WaterQuantity - LastWaterQuantity);
                return Decimal.Round(v, 2);

            } 
        }

        private Decimal sum = 0;

        [Property("Total"), ImportField("合计")]
        public Decimal Total
        {
            get
            {
                // Recomputed from the parts on every read; the value loaded through the private
                // setter is overwritten here, so the stored Total column only reflects the sum at
                // the last save. For example, 800 + 28.90 + 10 + 120.50 + 0 + 50 + 20 + 0 =
                // 1029.40. The total has at most two decimals, because only Water and Power carry
                // fractions.
                sum = Basic
                    + Water
                    + Garbage
                    + Power
                    + TV
                    + Network
                    + Management
                    + Others;

                return sum;
            }
            // Lets NHibernate hydrate the mapped Total column; callers cannot set the total
            // directly.
            private set { sum = value; }
        }

        /// <summary>
        /// F2 always shows two decimals, matching the fen precision of Total.
        /// </summary>
        [DisplayName("合计")]
        public String TotalString { get { return Total.ToString("F2"); } }


        public String ChineseCurrency
        {
            // Each read recomputes Total. The CN_ properties below each pass one unit character to
            // pick the digit printed in that box of the form.
            get { return Localize.ToChineseCurrency(Total).InsertFormat(1, " "); }
        }

        public string CN_Qian
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency,'仟');
                
            }
        }
        public string CN_Bai
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency, '佰');
            }
        }
        public string CN_Shi
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency, '拾');
            }
        }
        public string CN_Yuan
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency, '元');
            }
        }
        public string CN_Jiao
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency, '角');
            }
        }
        public string CN_Fen
        {
            get
            {
                return ServerHelper.GetChineseNumber(ChineseCurrency, '分');
            }
        } 

        public String Year { get { return this.TimeReceipt.ToString("yyyy"); } }
        public String Month { get { return this.TimeReceipt.ToString("MM"); } }
        /// <summary>
        /// Day comes from TimeReceipt, so it is always the configured collection day rather than
        /// the day the bill was created.
        /// </summary>
        public String Day { get { return this.TimeReceipt.ToString("dd"); } }

        public override string TimeCreatedFormatted
        {
            get
            {
                return TimeCreated.ToString("yyyy 年 MM 月 dd 日");
            }
        }

        /// <summary>
        /// Combines the room number with the creation month, not the billing month. Two receipts
        /// for the same room created in the same month get the same Number.
        /// </summary>
        public String Number
        {
            get { return this.Room.RoomNumber + this.TimeCreated.ToString("yyyyMM"); }
        }

        public String StatusDesc
        {
            get
            {
                return ReflectionHelper.GetEnumDescription(Status);
            }
        }

        /// <summary>
        /// Digits of Water for the printed form, one box per position from I4 down to F2. Each
        /// lower position reads the one above it, and an empty digit becomes "0" once any higher
        /// position is filled. This way, zeros inside the number print while leading boxes stay
        /// blank. The same chain repeats for Power, Basic, TV, Management and Garbage.
        /// </summary>
        public String WaterPartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(Water, 4);
            }
        }
        public String WaterPartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Water, 3);
                if (!String.IsNullOrEmpty(WaterPartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String WaterPartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Water, 2);
                if (!String.IsNullOrEmpty(WaterPartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String WaterPartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Water, 1);
                if (!String.IsNullOrEmpty(WaterPartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String WaterPartF1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Water, -1);
                if (!String.IsNullOrEmpty(WaterPartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String WaterPartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Water, -2);
                if (!String.IsNullOrEmpty(WaterPartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }

        public String PowerPartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(Power, 4);
            }
        }
        public String PowerPartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Power, 3);
                if (!String.IsNullOrEmpty(PowerPartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String PowerPartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Power, 2);
                if (!String.IsNullOrEmpty(PowerPartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String PowerPartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Power, 1);
                if (!String.IsNullOrEmpty(PowerPartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String PowerPartF1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Power, -1);
                if (!String.IsNullOrEmpty(PowerPartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String PowerPartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Power, -2);
                if (!String.IsNullOrEmpty(PowerPartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }

        public String BasicPartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(Basic, 4);
            }
        }
        public String BasicPartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Basic, 3);
                if (!String.IsNullOrEmpty(BasicPartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String BasicPartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Basic, 2);
                if (!String.IsNullOrEmpty(BasicPartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String BasicPartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Basic, 1);
                if (!String.IsNullOrEmpty(BasicPartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String BasicPartF1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Basic,-1);
                if (!String.IsNullOrEmpty(BasicPartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String BasicPartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Basic, -2);
                if (!String.IsNullOrEmpty(BasicPartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String TVPartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(TV, 4);
            }
        }
        public String TVPartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(TV, 3);
                if (!String.IsNullOrEmpty(TVPartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String TVPartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(TV, 2);
                if (!String.IsNullOrEmpty(TVPartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String TVPartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(TV, 1);
                if (!String.IsNullOrEmpty(TVPartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String TVPartF1
        {

            get
            {
                var s = StringHelper.SubDecimalPart(TV, -1);
                if (!String.IsNullOrEmpty(TVPartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String TVPartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(TV, -2);
                if (!String.IsNullOrEmpty(TVPartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String ManagementPartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(Management, 4);
            }
        }
        public String ManagementPartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Management, 3);
                if (!String.IsNullOrEmpty(ManagementPartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String ManagementPartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Management, 2);
                if (!String.IsNullOrEmpty(ManagementPartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String ManagementPartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Management, 1);
                if (!String.IsNullOrEmpty(ManagementPartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String ManagementPartF1
        {

            get
            {
                var s = StringHelper.SubDecimalPart(Management, -1);
                if (!String.IsNullOrEmpty(ManagementPartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String ManagementPartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Management, -2);
                if (!String.IsNullOrEmpty(ManagementPartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String GarbagePartI4
        {
            get
            {
                return StringHelper.SubDecimalPart(Garbage, 4);
            }
        }
        public String GarbagePartI3
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Garbage, 3);
                if (!String.IsNullOrEmpty(GarbagePartI4) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String GarbagePartI2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Garbage, 2);
                if (!String.IsNullOrEmpty(GarbagePartI3) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String GarbagePartI1
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Garbage, 1);
                if (!String.IsNullOrEmpty(GarbagePartI2) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String GarbagePartF1
        {

            get
            {
                var s = StringHelper.SubDecimalPart(Garbage, -1);
                if (!String.IsNullOrEmpty(GarbagePartI1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }
        public String GarbagePartF2
        {
            get
            {
                var s = StringHelper.SubDecimalPart(Garbage, -2);
                if (!String.IsNullOrEmpty(GarbagePartF1) && String.IsNullOrEmpty(s))
                    s = "0";
                return s;
            }
        }


        /// <summary>
        /// 独立物业打印使用
        /// </summary>
        public string PrintBgImage
        {
            get
            {
                // One background image per organization, named by the organization ID with a .jpg
                // extension.
                var url = "http://billing.example/Images/Bill/" + Organization.ID + ".jpg";
                return url;
            }
        }


        public override string ToString()
        {
            // Reads room.Address directly, so a null Room throws here as well.
            return String.Format("房号：{0} 地址：{1} {2}租金合计：{3}",
                   RoomNumber, room.Address,TimeReceiptFormatted, TotalString);
        }
    }
}
