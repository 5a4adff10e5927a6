using System;
using Light.Framework.Model;
using Light.Utility;
using Castle.ActiveRecord;
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    [DisplayName("系统设置")]
    [ActiveRecord]
    [Traceable]
    public class Settings : Entity
    {
        /// <summary>
        /// These are the defaults for a new settings record: rent collected on the first, reminders
        /// one day before the contract ends, and deposit and penalty multipliers of 1.
        /// </summary>
        public Settings()
        {
            // Receipt.TimeReceipt uses DayReceived - 1 as a day offset within the month and treats
            // values below 1 as 1.
            DayReceived = 1;
            ContractExpire = 1;
            // Receipts carry their own WaterPrice and PowerPrice, and their Water and Power
            // amounts use those, not these settings.
            WaterPrice = 6;
            PowerPrice = 1;
            DepositRate = 1;
            PayRate = 1;
            Password = "88888888";
        }

        /// <summary> 地址
        /// </summary>
        [Property]
        public string Address { get; set; }

        /// <summary> 水费单价
        /// </summary>
        [Property]
        public Decimal WaterPrice { get; set; }

        /// <summary> 电费单价
        /// </summary>
        [Property]
        public Decimal PowerPrice { get; set; }

        /// <summary> 电视费
        /// </summary>
        [Property]
        public Decimal TV { get; set; }

        /// <summary> 宽带费
        /// </summary>
        [Property]
        public Decimal Network { get; set; }

        /// <summary> 垃圾费
        /// </summary>
        [Property]
        public Decimal Garbage { get; set; }

        /// <summary> 管理费
        /// </summary>
        [Property]
        public Decimal Management { get; set; }

        /// <summary> 合同到期前提示天数
        /// </summary>
        [Property]
        public int ContractExpire { get; set; }

        /// <summary> 收租日期
        /// </summary>
        [Property]
        public int DayReceived { get; set; }

        /// <summary> 押金倍数
        /// </summary>
        [Property]
        public int DepositRate { get; set; }

        /// <summary> 违约金倍数
        /// </summary>
        [Property]
        public int PayRate { get; set; }

        /// <summary> 行政区划
        /// </summary>
        [Property]
        public string Area { get; set; }

        /// <summary> 总楼层数
        /// </summary>
        [Property]
        public int FloorTotal { get; set; }

        /// <summary> 软件管理密码
        /// </summary>
        [Property("FPassword")]
        public string Password { get; set; }

        /// <summary> 收据签字人
        /// </summary>
        [Property]
        public string SignerName { get; set; }

        /// <summary> 收据签字人联系电话
        /// </summary>
        [Property]
        public string SignerPhone { get; set; }

    }
}
