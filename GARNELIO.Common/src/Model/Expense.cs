/*
 * Holds one expense ledger entry as an ActiveRecord entity whose import labels mark type, amount
 * and occurrence date as required.
 */
using Castle.ActiveRecord;

using Light.Framework.Model;
using Light.Utility;
using System;

namespace GARNELIO.Common.Model
{
    /// <summary>
   /// 费用流水账
   /// </summary>
    [ImportField("费用流水账")]
    [ActiveRecord]
    public class Expense : Entity
    {
        public Expense() 
        {
            // The occurrence date starts as the construction time until the caller or an import
            // replaces it.
            TimeOccured = DateTime.Now;
        }
        [ImportField("费用类型*")]
        [Property("FType")]
        public string Type { get; set; }

        [ImportField("金额*")]
        [Property]
        public decimal Amount { get; set; }

        [Property]
        [ImportField("发生日期*")]
        public DateTime TimeOccured { get; set; }

        /// <summary>
        /// Overridden only to attach an import label to the base update time.
        /// </summary>
        [ImportField("记录日期")]
        public override DateTime TimeUpdated
        {
            get { return base.TimeUpdated; }
            set { base.TimeUpdated = value; }
        }

        [Property]
        [ImportField("备注")]
        public string Remark { get; set; }

        public override string ToString()
        {
            return string.Format("类型：{0} ID：{1}", Type, ID);
        }

    }
}
