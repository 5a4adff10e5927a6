/*
 * Holds the system-wide settings record: fee prices, contract and payment limits, building
 * details, the contract signer and the default tenant password. Each value is kept in a plain
 * backing field and persisted with ActiveRecord. The constructor supplies the starting values for
 * a new record. Receipt reads DayReceived from ServerHelper.Settings when it normalizes a receipt
 * month, so changing DayReceived moves the day that every later TimeReceipt assignment lands on.
 */
using System.ComponentModel;
using Light.Framework.Model;
using Light.Utility;
using Castle.ActiveRecord;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 系统设置
    /// </summary>
    [ActiveRecord, DisplayName("系统设置")]
    [Traceable()]
    public class Settings : Entity
    {
        public Settings()
        {
            // Starting values for a new object are DayReceived 1, ContractExpire 1, water 6 and
            // power 1 per unit, and deposit and payment of one month each. The text fields other
            // than the password stay null, and TV, Network, Garbage, Management and FloorTotal
            // stay zero.
            DayReceived = 1;
            ContractExpire = 1;
            WaterPrice = 6;
            PowerPrice = 1;
            DepositRate = 1;
            PayRate = 1;
            
            // The default tenant password comes from Consts.DEFAULT_PASSWORD and is saved in the
            // FPassword column named by the Property attribute.
            Password = Consts.DEFAULT_PASSWORD;
        }

        private string address;

        /// <summary>
        /// 公司地址
        /// </summary>
        [Property]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        private decimal waterPrice;

        /// <summary>
        /// 水费（元/吨）
        /// </summary>
        [Property]
        public decimal WaterPrice
        {
            get { return waterPrice; }
            set { waterPrice = value; }
        }

        private decimal powerPrice;

        /// <summary>
        /// 电费（元/度）
        /// </summary>
        [Property]
        public decimal PowerPrice
        {
            get { return powerPrice; }
            set { powerPrice = value; }
        }

        private decimal tv;

        /// <summary>
        /// 电视费
        /// </summary>
        [Property]
        public decimal TV
        {
            get { return tv; }
            set { tv = value; }
        }

        private decimal network;

        /// <summary>
        /// 网络费
        /// </summary>
        [Property]
        public decimal Network
        {
            get { return network; }
            set { network = value; }
        }

        private decimal garbage;

        /// <summary>
        /// 垃圾费
        /// </summary>
        [Property]
        public decimal Garbage
        {
            get { return garbage; }
            set { garbage = value; }
        }

        private decimal management;

        /// <summary>
        /// 管理费
        /// </summary>
        [Property]
        public decimal Management
        {
            get { return management; }
            set { management = value; }
        }

        private int contractExpire;

        /// <summary>
        /// 合同到期预警时间
        /// </summary>
        [Property]
        public int ContractExpire
        {
            get { return contractExpire; }
            set { contractExpire = value; }
        }

        private int dayReceived;

        /// <summary>
        /// 每月几号领取
        /// </summary>
        [Property]
        public int DayReceived
        {
            // Receipt.TimeReceipt reads this as a day of the month: 1 or less selects the first
            // day, and a value past the month's length selects its last day.
            get { return dayReceived; }
            set { dayReceived = value; }
        }

        private int depositRate;

        /// <summary>
        /// 押金属于房租的多少个月
        /// </summary>
        [Property]
        public int DepositRate
        {
            // DepositRate and PayRate are whole months and start at 1; this class itself does not
            // reject zero or negative values.
            get { return depositRate; }
            set { depositRate = value; }
        }

        private int payRate;

        /// <summary>
        /// 交房租最多支持几个月
        /// </summary>
        [Property]
        public int PayRate
        {
            get { return payRate; }
            set { payRate = value; }
        }

        private string area;

        /// <summary>
        /// 区域
        /// </summary>
        [Property]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }

        private int floorTotal;

        /// <summary>
        /// 楼层总数
        /// </summary>
        [Property]
        public int FloorTotal
        {
            get { return floorTotal; }
            set { floorTotal = value; }
        }

        private string password;

        /// <summary>
        /// 租户使用的默认密码
        /// </summary>
        [Property("FPassword")]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private string signerName;

        /// <summary>
        /// 合同签字人姓名
        /// </summary>
        [Property]
        public string SignerName
        {
            get { return signerName; }
            set { signerName = value; }
        }

        private string signerPhone;

        /// <summary>
        /// 合同签字人手机号码
        /// </summary>
        [Property]
        public string SignerPhone
        {
            get { return signerPhone; }
            set { signerPhone = value; }
        }

    }

}
