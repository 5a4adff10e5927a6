/*
 * Records one prepaid charge: the amount, billing mode and remark are persisted, and the
 * organization name, mode description, creation time and expiry text are read-only or pass-through
 * values marked as import columns. TimeExpire works out the end date from TimeCreated and
 * ChargeMode, and TimeExpireDesc turns that date into display text, so both depend on TimeCreated
 * already being set.
 */
using System;
using Light.Framework.Model;
using Castle.ActiveRecord;
using System.ComponentModel;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    [ActiveRecord]
    [Traceable]
    [DisplayName("充值记录")]
    [ImportField]
    public class Charge : Entity
    {
        /// <summary> 计费模式
        /// </summary>
        [Property]
        public ChargeMode ChargeMode { get; set; }

        [ImportField("名称")]
        public string OrganizationName
        {
            get { return Organization.Name; }
        }
        /// <summary> 充值金额
        /// </summary>
        [Property]
        [ImportField("充值金额")]
        public decimal Amount { get; set; }

        [ImportField("计费方式")]
        public string ChargeModeDesc
        {
            get { return ChargeMode.GetEnumDesc(); }
        }

        /// <summary>
        /// Overridden only to carry the import column label; reads and writes go straight to the
        /// base property.
        /// </summary>
        [ImportField("充值时间")]
        public override DateTime TimeCreated
        {
            get
            {
                return base.TimeCreated;
            }
            set
            {
                base.TimeCreated = value;
            }
        }

        [ImportField("有效期至")]
        public string TimeExpireDesc
        {
            get 
            {
                string s=string.Empty;
                // Any expiry less than fifty years from now prints as a date; Permanent adds 100
                // years, so it falls past that line and shows the permanent label instead.
                if(TimeExpire<DateTime.Now.AddYears(50))
                   s=TimeExpire.ToString("yyyy-MM-dd");
                else
                    s="永久使用";
                return s;
            }
        }
        /// <summary> 备注
        /// </summary>
        [Property]
        [ImportField("备注")]
        public string Remark { get; set; }

        /// <summary> 计算到期时间
        /// </summary>
        public DateTime TimeExpire
        {
            get
            {
                DateTime timeExpire = new DateTime();

                // Month adds one month and Year one year to TimeCreated; any mode other than these
                // three keeps the default DateTime set above.
                if (ChargeMode == ChargeMode.Month)
                     timeExpire = TimeCreated.AddMonths(1);
                else
                    if (ChargeMode == ChargeMode.Year)
                        timeExpire = TimeCreated.AddYears(1);
                    else
                        if (ChargeMode == ChargeMode.Permanent)
                            timeExpire = TimeCreated.AddYears(100);
                return timeExpire;
            }
        }
    }
}
