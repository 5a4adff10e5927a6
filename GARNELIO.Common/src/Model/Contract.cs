/*
 * Rental contract entity that ActiveRecord stores in the Contracts table. Setting Room or Customer
 * copies the room number and address, or the customer's name, phone and ID card number, into the
 * contract's own searchable columns. Customer carries no mapping attribute, so only those copies
 * reach the database. Rent, deposit, the fees, dates, meter readings and an enum status are plain
 * stored values. StatusDesc turns the status into text for display.
 */
using System;
using Castle.ActiveRecord;
using Light.Utility;
using Light.Framework.Model;
using System.ComponentModel;
using Light.Framework;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 合同
    /// </summary>
    [ActiveRecord("Contracts")]
    [Traceable]
    [DisplayName("租房合同")]
    public class Contract : Entity
    {
        #region 私有字段

        /// <summary>
        /// 房间
        /// </summary>
        private Room room = new Room();

        /// <summary>
        /// 房间号
        /// </summary>
        private string roomNumber = string.Empty;
        /// <summary>
        /// This is a copy of Room.Address. The Room setter fills it, and Searchable exposes it
        /// under its display name, so it is searchable without loading the room.
        /// </summary>
        private string roomAddress = string.Empty;

        /// <summary>
        /// 客户
        /// </summary>
        private Customer customer = new Customer();
        /// <summary>
        /// 客户姓名
        /// </summary>
        private string customerName = string.Empty;
        /// <summary>
        /// 客户手机号码
        /// </summary>
        private string customerPhone = string.Empty;
        /// <summary>
        /// 客户证件
        /// </summary>
        private string customerIDCardNumber = string.Empty;


        /// <summary>
        /// 合约签订人
        /// </summary>
        private string signerName;

        /// <summary>
        /// 合约签订人电话
        /// </summary>
        private string signerPhone;

        /// <summary>
        /// 合约规则
        /// </summary>
        private string rules;

        /// <summary>
        /// 月租金基数
        /// </summary>
        private decimal basic;

        /// <summary>
        /// 押金
        /// </summary>
        private decimal deposit;

        #region 杂费

        /// <summary>
        /// 用电价格
        /// </summary>
        private decimal powerPrice;

        /// <summary>
        /// 用水价格
        /// </summary>
        private decimal waterPrice;

        /// <summary>
        /// 电视费用
        /// </summary>
        private decimal tv;

        /// <summary>
        /// 垃圾费用
        /// </summary>
        private decimal garbage;

        /// <summary>
        /// 网络费用
        /// </summary>
        private decimal network;

        /// <summary>
        /// 管理费用
        /// </summary>
        private decimal management;

        #endregion

        /// <summary>
        /// 月租金总值
        /// </summary>
        private int total;

        /// <summary>
        /// A contract built with new starts at the moment of construction unless TimeStart is
        /// assigned. The field is nullable, so a null can still be set or stored.
        /// </summary>
        private DateTime? timeStart = DateTime.Now;

        /// <summary>
        /// 截止日期
        /// </summary>
        private DateTime? timeEnd;

        /// <summary>
        /// 终止租赁时间
        /// </summary>
        private DateTime? timeStoped;

        /// <summary>
        /// 备注
        /// </summary>
        private string remark;

        /// <summary>
        /// 上次抄表 电度数
        /// </summary>
        private decimal lastPowerQuantity;

        /// <summary>
        /// 上次抄表 水度数
        /// </summary>
        private decimal lastWaterQuantity;

        /// <summary>
        /// 使用的模板
        /// </summary>
        private Template template;

        /// <summary>
        /// 状态
        /// </summary>
        private ContractStatus status;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Contract()
        {

        }
        #endregion


        #region 公共属性
        /// <summary>
        /// SaveUpdate cascade means saving the contract also saves or updates the assigned room.
        /// With NotFoundBehaviour.Ignore, a Room_ID that matches no row loads as a null Room
        /// instead of raising an error.
        /// </summary>
        [BelongsTo("Room_ID", Cascade = CascadeEnum.SaveUpdate, NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public Room Room
        {
            // A new contract returns an empty Room created with the field, not null. It becomes
            // null only after null is assigned or a missing row is ignored on load.
            get { return room; }
            set
            {
                room = value;

                // Assigning null keeps the copied number and address, so the contract still shows
                // the last room it held.
                if (null != room)
                {
                    // Only non-empty values overwrite the copies. For example, a room with number
                    // "A1" and an empty address sets roomNumber to "A1" and leaves roomAddress as
                    // it was.
                    if (!string.IsNullOrEmpty(room.RoomNumber))
                        roomNumber = room.RoomNumber;

                    if (!string.IsNullOrEmpty(room.Address))
                        roomAddress = room.Address;
                }
            }
        }

        /// <summary>
        /// Writing here changes only the contract's own copy; the linked Room keeps its own number.
        /// DisplayIndex 0 places this field first among the searchable ones.
        /// </summary>
        [Property,
        Searchable(DisplayName = "房号", DisplayIndex = 0)]
        public string RoomNumber
        {
            get { return roomNumber; }
            set { roomNumber = value; }
        }

        [Property,
        Searchable("房间地址")]
        public string RoomAddress
        {
            get { return roomAddress; }
            set { roomAddress = value; }
        }
        /// <summary>
        /// This has no mapping attribute, so it lives only in memory and is never saved or loaded.
        /// </summary>
        public Room LastRoom { get; set; }

        /// <summary>
        /// No ActiveRecord attribute is present, so the customer object itself is not persisted
        /// through the contract. Only the three copied fields below are.
        /// </summary>
        public Customer Customer
        {
            get { return customer; }
            set
            {
                customer = value;
                // Unlike the Room setter, the three values are copied even when null or empty. For
                // example, a customer with a null Phone sets customerPhone to null.
                if (null != customer)
                {
                    customerName = customer.Name;
                    customerPhone = customer.Phone;
                    customerIDCardNumber = customer.IDCardNumber;
                }
            }
        }

        /// <summary>
        /// As with RoomNumber, setting this changes only the stored copy, not the Customer object.
        /// </summary>
        [Property,
        Searchable("姓名")]
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }
        [Property,
        Searchable("手机号码")]
        public string CustomerPhone
        {
            get { return customerPhone; }
            set { customerPhone = value; }
        }
        [Property]
        public string CustomerIDCardNumber
        {
            get { return customerIDCardNumber; }
            set { customerIDCardNumber = value; }
        }


        /// <summary>
        /// 合约签订人
        /// </summary>
        [Property]
        public string SignerName
        {
            get { return signerName; }
            set { signerName = value; }
        }

        /// <summary>
        /// 合约签订人电话
        /// </summary>
        [Property]
        public string SignerPhone
        {
            get { return signerPhone; }
            set { signerPhone = value; }
        }

        /// <summary>
        /// 合约规则
        /// </summary>
        [Property]
        public string Rules
        {
            get { return rules; }
            set { rules = value; }
        }
        /// <summary>
        /// 月租金基数
        /// </summary>
        [Property]
        public decimal Basic
        {
            get { return basic; }
            set { basic = value; }
        }
        /// <summary>
        /// 押金
        /// </summary>
        [Property]
        public decimal Deposit
        {
            get { return deposit; }
            set { deposit = value; }
        }

        #region 杂费

        /// <summary>
        /// 用电价格
        /// </summary>
        [Property]
        public decimal PowerPrice
        {
            get { return powerPrice; }
            set { powerPrice = value; }
        }

        /// <summary>
        /// 用水价格
        /// </summary>
        [Property]
        public decimal WaterPrice
        {
            get { return waterPrice; }
            set { waterPrice = value; }
        }

        /// <summary>
        /// 电视费用
        /// </summary>
        [Property]
        public decimal TV
        {
            get { return tv; }
            set { tv = value; }
        }

        /// <summary>
        /// 垃圾费用
        /// </summary>
        [Property]
        public decimal Garbage
        {
            get { return garbage; }
            set { garbage = value; }
        }

        /// <summary>
        /// 网络费用
        /// </summary>
        [Property]
        public decimal Network
        {
            get { return network; }
            set { network = value; }
        }

        /// <summary>
        /// 管理费用
        /// </summary>
        [Property]
        public decimal Management
        {
            get { return management; }
            set { management = value; }
        }

        #endregion

        /// <summary>
        /// 月租金总值
        /// </summary>
        [Property]
        public int Total
        {
            // This is a whole number, while Basic and the fees are decimal. Nothing in this class
            // derives it from them; it holds whatever is assigned.
            get { return total; }
            set { total = value; }
        }
        [Property]
        public DateTime? TimeStart
        {
            get { return timeStart; }
            set { timeStart = value; }
        }
        /// <summary>
        /// This may stay null. Nothing here sets it, unlike TimeStart, which defaults to the
        /// construction time.
        /// </summary>
        [Property]
        public DateTime? TimeEnd
        {
            get { return timeEnd; }
            set { timeEnd = value; }
        }

        /// <summary>
        /// 终止租赁时间
        /// </summary>
        [Property]
        public DateTime? TimeStoped
        {
            // This is separate from TimeEnd and holds the time the lease actually stopped. It
            // stays null until assigned.
            get { return timeStoped; }
            set { timeStoped = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Property]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// The last recorded meter reading, stored as given. Nothing here compares it with a new
        /// reading.
        /// </summary>
        [Property]
        public decimal LastPowerQuantity
        {
            get { return lastPowerQuantity; }
            set { lastPowerQuantity = value; }
        }
        [Property]
        public decimal LastWaterQuantity
        {
            get { return lastWaterQuantity; }
            set { lastWaterQuantity = value; }
        }
        /// <summary>
        /// 使用的模板
        /// </summary>
        [BelongsTo("Template_ID", NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public Template Template
        {
            // Starts as null, as no template is assigned. There is no cascade, so a template is
            // never saved through the contract.
            get { return template; }
            set { template = value; }
        }

        /// <summary>
        /// The enum is stored in its own column. StatusDesc reads from this value.
        /// </summary>
        [Property]
        public ContractStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// This has no mapping attribute, so it is computed on every read and never stored.
        /// </summary>
        public string StatusDesc
        {
            get
            {
                // ReflectionHelper looks up the description text for the current status value.
                return ReflectionHelper.GetEnumDescription<ContractStatus>(Status);
            }
        }
        #endregion
    }
}
