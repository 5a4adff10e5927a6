/*
 * Describes a rentable room that is stored through ActiveRecord, imported from spreadsheet
 * columns, serialized to JSON, and also usable as a tenant-level user through IUser. Several
 * properties go through GetValue/SetValue so they can normalize input or fall back to another
 * field: the room number is uppercased, a null area takes the server's configured area, a missing
 * last price falls back to the base price, and a missing tenant name falls back to the address.
 * The IUser members map the user's name and phone onto the last tenant's name and phone. They also
 * always report a guest, non-super account whose role list is forced to include the application's
 * Guest role.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Light.Utility;
using Light.Framework.Model;
using Castle.ActiveRecord;


namespace GARNELIO.Common.Model
{
	/// <summary>
	/// 房间档案
	/// </summary>
	[Serializable]
	[DisplayName("房间档案")]
	[Traceable]
	[ImportField]
	[ActiveRecord]
	public class Room : Entity, Light.Framework.Contract.IUser
	{
		#region 数据属性

		/// <summary>
		/// Overridden only to attach the JSON name "RoomID" and a display name; storage stays in
		/// the base class.
		/// </summary>
		[JsonSerialize("RoomID")]
		[DisplayName("条目ID")]
		public override int ID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		/// <summary>
		/// 房号
		/// </summary>
		[Property, ImportField("房号*", true)]
		[DisplayName("房号")]
		public string RoomNumber
		{
			get { return GetValue<string>("RoomNumber"); }
			// Stores the number uppercased, so "a101" is kept as "A101"; null is stored unchanged,
			// and ValidateRules then rejects it.
			set
			{
				if(value != null)
					SetValue("RoomNumber", value.ToUpper());
				else
					SetValue("RoomNumber", value);
			}
		}

		/// <summary>
		/// 房价
		/// </summary>
		[DisplayName("价格")]
		[ImportField("价格*")]
		[Property]
		public decimal Price { get; set; }

		/// <summary>
		/// 楼层
		/// </summary>
		[ImportField("楼层*")]
		[DisplayName("楼层")]
		[Property]
		public int FloorNumber { get; set; }

		/// <summary>
		/// 总楼层
		/// </summary>
		[Property]
		[ImportField("楼层")]
		[DisplayName("总楼层")]
		public int FloorTotal { get; set; }

		/// <summary>
		/// 卧室数量
		/// </summary>
		[ImportField("室")]
		[Property]
		public int BedroomQuantity { get; set; }

		/// <summary>
		/// 卫生间数量
		/// </summary>
		[ImportField("卫")]
		[Property]
		public int BathroomQuantity { get; set; }

		/// <summary>
		/// 客厅数量
		/// </summary>
		[Property]
		[ImportField("厅")]
		public int LivingroomQuantity { get; set; }

		/// <summary>
		/// 床
		/// </summary>
		[Property]
		public bool HasBed { get; set; }

		/// <summary>
		/// 电视
		/// </summary>
		[Property]
		public bool HasTV { get; set; }

		/// <summary>
		/// 洗衣机
		/// </summary>
		[Property]
		public bool HasWasher { get; set; }

		/// <summary>
		/// 空调
		/// </summary>
		[Property]
		public bool HasAircondition { get; set; }

		/// <summary>
		/// 热水器
		/// </summary>
		[Property]
		public bool HasHeater { get; set; }

		/// <summary>
		/// 衣柜
		/// </summary>
		[Property]
		public bool HasChest { get; set; }

		/// <summary>
		/// 冰箱
		/// </summary>
		[Property]
		public bool HasFreezer { get; set; }

		/// <summary>
		/// 网络
		/// </summary>
		[Property]
		public bool HasNetwork { get; set; }

		/// <summary>
		/// 沙发
		/// </summary>
		[Property]
		public bool HasSofa { get; set; }

		/// <summary>
		/// 地址
		/// </summary>
		[ImportField("地址*")]
		[DisplayName("地址")]
		[Property]
		public string Address { get; set; }

		/// <summary>
		/// 房屋面积
		/// </summary>
		[Property("FSquare")]
		[ImportField("面积（平方）")]
		public int Square { get; set; }

		/// <summary>
		/// 电视费
		/// </summary>
		[Property]
		[ImportField("电视费")]
		public decimal TV { get; set; }

		/// <summary>
		/// 卫生费
		/// </summary>
		[Property]
		[ImportField("卫生费")]
		public decimal Garbage { get; set; }
		/// <summary>
		/// 网费
		/// </summary>
		[ImportField("网费")]
		[Property]
		public decimal Network { get; set; }

		/// <summary>
		/// 管理费
		/// </summary>
		[Property]
		[ImportField("管理费")]
		public decimal Management { get; set; }

		/// <summary>
		/// 区域
		/// </summary>
		[Property]
		public string Area
		{
			get { return GetValue<string>("Area"); }
			// A null area is replaced by the server-wide setting ServerHelper.Settings.Area, while
			// an empty string is kept as given.
			set
			{
				if(value == null)
					SetValue("Area", ServerHelper.Settings.Area);
				else
					SetValue("Area", value);
			}
		}

		/// <summary>
		/// 状态
		/// </summary>
		[Property]
		public RoomStatus Status { get; set; }

		/// <summary>
		/// 密码
		/// </summary>
		[Property("FPassword")]
		[NonJsonSerialize]
		public string Password { get; set; }

		/// <summary>
		/// 签收日期
		/// </summary>
		[Property]
		public DateTime TimeReceipt { get; set; }

		/// <summary>
		/// 发布
		/// </summary>
		[Property]
		public bool IsPublish { get; set; }

		/// <summary>
		/// 租户信息
		/// </summary>
		[NonJsonSerialize]
		public Customer Customer { get; set; }

		/// <summary>
		/// 管理人
		/// </summary>
		[BelongsTo("Master_ID")]
		[NonJsonSerialize]
		public User Master { get; set; }

		#region 基类属性包装
		/// <summary>
		/// Both timestamp overrides exist only to keep these base values out of JSON output.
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
		#endregion


		#region 最近信息
		/// <summary>
		/// 最近的价格
		/// </summary>
		[Property]
		[JsonSerialize("Basic")]
		public decimal LastPrice
		{
			// A stored value of zero or less counts as unset: with nothing stored and Price 800,
			// this returns 800.
			get
			{
				decimal last = GetValue<decimal>("LastPrice");

				if(last <= 0)
					last = Price;

				return last;
			}
			set { SetValue("LastPrice", value); }
		}

		/// <summary>
		/// 水表抄底
		/// </summary>
		[Property]
		[ImportField("水表抄底（立方）")]
		public decimal LastWaterQuantity { get; set; }

		[ImportField("电表抄底（度）")]
		[Property]
		public decimal LastPowerQuantity { get; set; }
		/// <summary>
		/// 租客姓名
		/// </summary>
		[Property]
		[JsonSerialize("CustomerName")]
		[ImportField("租户姓名")]
		public string LastCustomerName
		{
			// Null or empty stored names fall back to Address, so FriendlyName and Name always
			// show something for rooms without a tenant.
			get
			{
				string name = GetValue<string>("LastCustomerName");

				if(string.IsNullOrEmpty(name))
				{
					name = Address;
				}

				return name;

			}
			// A value equal to Address is not stored, so writing back the getter's fallback does
			// not turn the address into a tenant name; any earlier stored name then stays
			// unchanged.
			set
			{
				if(value != Address)
					SetValue("LastCustomerName", value);
			}
		}
	
		/// <summary>
		/// 租客电话
		/// </summary>
		[ImportField("租户电话")]
		[JsonSerialize("CustomerPhone")]
		[Property]
		public string LastCustomerPhone { get; set; }
		#endregion
		#endregion
		#region 展示属性

		/// <summary>
		/// Text comes from the description attached to the RoomStatus member, not from its
		/// identifier.
		/// </summary>
		public string StatusDesc
		{
			get
			{
				return ReflectionHelper.GetEnumDescription<RoomStatus>(this.Status);
			}
		}


		[DisplayName("户型")]
		public string ModelDesc
		{
			get
			{
				string model = string.Empty;
				// Only the case with no living room and exactly one bedroom is called "单房".
				// Otherwise, 2 bedrooms and 1 living room become ToUpperNumber(2) + "室" +
				// ToUpperNumber(1) + "厅".
				if(this.LivingroomQuantity == 0 && this.BedroomQuantity == 1)
					model = "单房";
				else
					model =
					   Localize.ToUpperNumber(this.BedroomQuantity) + "室"
					 + Localize.ToUpperNumber(this.LivingroomQuantity) + "厅"
					;

				return model;
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
		[Property]
		[DisplayName("备注信息")]
		[ImportField("备注")]
		public string Remark { get; set; }
		#endregion

		#region 校验与格式化
		/// <summary>
		/// Both rules are checked together: an empty room number or a Price of zero or less each
		/// adds its own message.
		/// </summary>
		protected override void ValidateRules()
		{
			AddValidateRules(!string.IsNullOrEmpty(RoomNumber), "房号不能为空！");
			AddValidateRules(Price > 0, "价格必须大于0！");
		}


		/// <summary>
		/// 房间户号
		/// </summary>
		public string FriendlyNumber
		{
			get
			{
				// Joined with a single space; a null part becomes an empty string under
				// string.Format.
				return string.Format("{0} {1}", RoomNumber, Address);
			}

		}

		/// <summary>
		/// 转化为字符串
		/// </summary>
		public override string ToString()
		{
			return string.Format("房号：{0}地址：{1}", RoomNumber, Address);
		}
		#endregion

		#region IUser 成员

		/// <summary>
		/// Name reads LastCustomerName, so an untenanted room shows its address followed by the
		/// tenant label.
		/// </summary>
		public string FriendlyName
		{
			get { return this.Name + " ( 租户 )"; }
		}

		/// <summary>
		/// Iterates the Roles getter, which adds Guest first, so Guest's tasks are always granted;
		/// the code is trimmed before each role check.
		/// </summary>
		public bool HasTask(string taskCode)
		{
			foreach(Role role in Roles)
			{
				if(role.HasTask(taskCode.Trim()))
					return true;

			}
			return false;
		}

		public bool HasRole(Role role)
		{
			return Roles.Contains(role);
		}

		/// <summary>
		/// Fixed answers for a tenant room; assignments are accepted and ignored.
		/// </summary>
		public bool IsGuest
		{
			get { return true; }
			set { }
		}

		public bool IsSuper
		{
			get { return false; }
			set { }
		}

		public string Name
		{
			get { return LastCustomerName; }
			set { LastCustomerName = value; }
		}

		public string Phone
		{
			get { return LastCustomerPhone; }
			set { LastCustomerPhone = value; }
		}

		/// <summary>
		/// The getter changes the list itself by adding Guest when it is absent. A list assigned
		/// through the setter therefore gains Guest on its next read.
		/// </summary>
		public IList Roles
		{
			get
			{
				if(!roles.Contains(Light.Framework.Castle.ServerApplication.Guest))
					roles.Add(Light.Framework.Castle.ServerApplication.Guest);

				return roles;
			}
			set { roles = value; }
		}

		/// <summary>
		/// Starts empty; Guest is added on the first read of Roles.
		/// </summary>
		private IList roles = new List<Role>();

		#endregion
	}

}
