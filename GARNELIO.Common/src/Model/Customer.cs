/*
 * Stores a customer record in the Customer table through Castle ActiveRecord. Its attributes label
 * each column for import, JSON output and display. Beyond that it only defaults Sex, gives both
 * images a starting path and builds a summary string.
 */
using System;
using Castle.ActiveRecord;
using Light.Framework.Model;
using Light.Utility;
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
	/// <summary>
	/// 租户档案
	/// </summary>
	[ImportField("租户档案")]
	[Traceable]
	[DisplayName("租户档案")]
	[Serializable]
	[ActiveRecord("Customer")]
	public class Customer : Entity
	{
        /// <summary>
        /// Both image paths start at the same relative default, so a record whose images are never
        /// assigned persists that path instead of null.
        /// </summary>
        private string image1="..\\Images\\unselected.jpg";
        private string image2 = "..\\Images\\unselected.jpg";
		/// <summary>
		/// Overrides ID only to attach the CustomerID JSON name; the value is still held by the
		/// base entity.
		/// </summary>
		[JsonSerialize("CustomerID")]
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

		[Property("FName")]
		[ImportField("姓名*", true)]
		public string Name { get; set; }


		[ImportField("性别")]
		[Property]
		public string Sex
		{
			get
			{
				return GetValue<string>("Sex");
			}
			set
			{
				// Assigning null or an empty string stores 男 instead.
				SetValue("Sex", !string.IsNullOrEmpty(value) ? value : "男");
			}
		}


		[NonJsonSerialize]
		[ImportField("联系地址")]
        [Property]
		public string Address { get; set; }


		[Property]
		[ImportField("身份证号码*")]
		public string IDCardNumber { get; set; }


		[ImportField("电话*", true)]
		[Property]
		public string Phone { get; set; }

        [Property]
        [ImportField("职业")]
        public string Job { get; set; }

		[BelongsTo("Creater_ID")]
		public User Creater { get; set; }

		[NonJsonSerialize]
		[Property]
		public string Image1
		{
			get
			{
				return this.image1;
			}
			set
			{
				this.image1 = value;
			}
		}

		[Property]
		public string WeixinNo { get; set; }

		[Property]
		public string WeixinOpenID { get; set; }


		[NonJsonSerialize]
		[Property]
		public string Image2
		{
			get
			{
				return this.image2;
			}
			set
			{
				this.image2 = value;
			}
		}


		public override string ToString()
		{
			// The summary shows only the name and phone.
			return string.Format(" 姓名：{0} 手机号码：{1}", this.Name, this.Phone);
		}
	}
}
