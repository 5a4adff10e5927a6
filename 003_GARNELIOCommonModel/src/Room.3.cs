using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using Castle.ActiveRecord;
using Light.Utility;
using Light.Framework.Model;
using Light.Framework.Castle;
using Light.Framework.Contract;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 房间档案
    /// </summary>
    [Serializable]
    [DisplayName("房间档案")]
    [ImportField]
    [ActiveRecord]
    [Traceable]
    public class Room : Entity, IUser
    {

        private IList roles = new List<Role>();

        /// <summary>
        /// Overridden so the ID is written to JSON as RoomID.
        /// </summary>
        [DisplayName("条目ID")]
        [JsonSerialize("RoomID")]
        public override int ID
        {
            get { return base.ID; }
            set
            {
                base.ID = value;
            }
        }

		[Property]
		[ImportField("房号*", true)]
		[DisplayName("房号")]
        public string RoomNumber
        {
            get { return GetValue<string>("RoomNumber"); }
            // Room numbers are stored upper-cased, so "a1" and "A1" are kept as the same number;
            // null is stored as null.
            set {
                if (value != null)
                    SetValue("RoomNumber", value.ToUpper());
                else
                    SetValue("RoomNumber", value);
            }
        }


        [DisplayName("价格")]
		[Property]
		[ImportField("价格*")]
        public decimal Price { get; set; }


		[ImportField("楼层*")]
        [DisplayName("楼层")]
		[Property]
		public int FloorNumber { get; set; }

		[ImportField("楼层")]
		[Property]
        [DisplayName("总楼层")]
		public int FloorTotal { get; set; }


		[ImportField("室")]
        [Property]
		public int BedroomQuantity { get; set; }

		[Property]
		[ImportField("卫")]
		public int BathroomQuantity { get; set; }

		[ImportField("厅")]
        [Property]
		public int LivingroomQuantity { get; set; }



		[Property]
		public bool HasBed { get; set; }

		[Property]
		public bool HasTV { get; set; }

		[Property]
		public bool HasWasher { get; set; }

		[Property]
		public bool HasAircondition { get; set; }

		[Property]
		public bool HasHeater { get; set; }

		[Property]
		public bool HasChest { get; set; }

		[Property]
		public bool HasFreezer { get; set; }

		[Property]
		public bool HasNetwork { get; set; }

		[Property]
		public bool HasSofa { get; set; }


        [DisplayName("地址")]
        [ImportField("地址*")]
		[Property]
		public string Address { get; set; }


		[ImportField("面积（平方）")]
		[Property("FSquare")]
		public int Square { get; set; }

		[Property]
		[ImportField("电视费")]
		public decimal TV { get; set; }


		[ImportField("卫生费")]
		[Property]
		public decimal Garbage { get; set; }

		[Property]
		[ImportField("网费")]
		public decimal Network { get; set; }


		[ImportField("管理费")]
		[Property]
		public decimal Management { get; set; }


		[Property]
		public string Area
		{
			get
			{
				return GetValue<string>("Area");
			}
			// Null falls back to the server's configured area. An empty string is kept as it is.
			set
			{
				if (value == null)
					SetValue("Area", ServerHelper.Settings.Area);
				else
					SetValue("Area",  value);
			}
		}

		[Property]
		public RoomStatus Status { get; set; }

		[Property("FPassword")]
		[NonJsonSerialize]
        public string Password { get; set; }


		[Property]
		public DateTime TimeReceipt { get; set; }

		[Property]
		public bool IsPublish { get; set; }


        [NonJsonSerialize]
        public Customer Customer { get; set; }

        
        [NonJsonSerialize]
        [BelongsTo("Master_ID")]
        public User Master { get; set; }

        /// <summary>
        /// Overridden only to keep the creation and update times out of JSON.
        /// </summary>
        [NonJsonSerialize]
        public override DateTime TimeCreated
        {
            get { return base.TimeCreated; }
            set { base.TimeCreated = value; }
        }

        [NonJsonSerialize]
        public override DateTime TimeUpdated
        {
            get { return base.TimeUpdated; }
            set { base.TimeUpdated = value; }
        }


        [Property]
        [JsonSerialize("Basic")]
        public decimal LastPrice
        {
            // A stored value of zero or less means no last price yet, so the current Price is
            // returned instead.
            get
            {
                decimal p = GetValue<decimal>("LastPrice");
                if (p <= 0)
                    p = Price;
                return p;
            }
            set
            {
                SetValue("LastPrice", value);
            }
        }

        [Property]
        [ImportField("水表抄底（立方）")]
        public decimal LastWaterQuantity { get; set; }

        [Property]
        [ImportField("电表抄底（度）")]
        public decimal LastPowerQuantity { get; set; }

        

        [Property]
        [JsonSerialize("CustomerName")]
        [ImportField("租户姓名")]
        public string LastCustomerName
        {
            // With no tenant name stored, the room's Address is shown in its place.
            get
            {
                string value = GetValue<string>("LastCustomerName");
                if (string.IsNullOrEmpty(value))
                {
                    value = this.Address;
                }
                return value;
            }
            // A value equal to Address is ignored, so the Address fallback from the getter is
            // never saved back as a tenant name.
            set
            {
                if(value!=this.Address)
                    SetValue("LastCustomerName", value);
            }
        }

        [Property]
        [JsonSerialize("CustomerPhone")]
        [ImportField("租户电话")]
        public string LastCustomerPhone { get; set; }

        public string StatusDesc
        {
            get { return ReflectionHelper.GetEnumDescription(this.Status); }
        }

        [DisplayName("户型")]
        public string ModelDesc
        {
            // One bedroom and no living room is described as 单房. Any other layout is built from
            // the bedroom and living room counts.
            get
            {
                string desc = string.Empty;
                if (this.LivingroomQuantity == 0 && this.BedroomQuantity == 1)
                    desc = "单房";
                else
                    desc = this.BedroomQuantity.ToUpperNumber() + "室"
                       + this.LivingroomQuantity.ToUpperNumber() + "厅";
                return desc;

            }
        }

		[ImportField("备注")]
		[Property]
		[DisplayName("备注信息")]
		public string Remark { get; set; }

        /// <summary>
        /// A room needs a room number and a price above zero to pass validation.
        /// </summary>
        protected override void ValidateRules()
        {
            AddValidateRules(!string.IsNullOrEmpty(RoomNumber), "房号不能为空！");
            AddValidateRules(Price > 0, "房租必须大于0！");
        }

        public string FriendlyNumber
        {
            get { return string.Format("{0} {1}", RoomNumber, Address); }
        }

        public override string ToString()
        {
            return string.Format("房号：{0}地址：{1}", RoomNumber, Address);
        }

        #region IUser Members

        public string FriendlyName
        {
            get { return Name + " ( 租户 )"; }
        }

        /// <summary>
        /// Throws if taskCode is null, because it is trimmed before the roles are checked.
        /// </summary>
        public bool HasTask(string taskCode)
        {
            foreach (Role task in Roles)
                if (task.HasTask(taskCode.Trim()))
                    return true;
            return false;
        }

        public bool HasRole(Role task)
        {
            return Roles.Contains(task);
        }

        /// <summary>
        /// A room signing in as a user is always a guest and never a super user. The setters ignore
        /// any assigned value.
        /// </summary>
        public bool IsGuest
        {
            get
            {
                return true;
            }
            set
            {
                
            }
        }

        public bool IsSuper
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// The user name and phone are the last tenant's fields. Writing Name goes through the
        /// LastCustomerName rules.
        /// </summary>
        public string Name
        {
           get
            {
                return LastCustomerName;
            }
            set
            {
                LastCustomerName = value;
            }
        }

        public string Phone
        {
            get
            {
                return LastCustomerPhone;
            }
            set
            {
                LastCustomerPhone = value;
            }
        }

        public IList Roles
        {
            get
            {
                // Every read makes sure the shared guest role is in the list. This also applies to
                // a list assigned through the setter, so HasTask and HasRole always see the guest
                // role.
                if (!roles.Contains(ServerApplication.Guest))
                    roles.Add(ServerApplication.Guest);
                return roles;
            }
            set
            {
                roles = value;
            }
        }

        #endregion
    }
}
