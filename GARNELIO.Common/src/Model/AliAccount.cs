/*
 * Stores one landlord's payment account as a persistent row in the AliAccount table, with two
 * plain mapped columns and no behaviour of its own.
 */
using Castle.ActiveRecord;
using Light.Framework.Model;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// /支付宝账号
    /// </summary>
    [ActiveRecord("AliAccount")]
    public class AliAccount : Entity
    {
        /// <summary>
        /// This is a plain integer column, not a BelongsTo link, so reading or saving this record
        /// never loads or checks a landlord entity.
        /// </summary>
        private int _LandlordId;
        /// <summary>
        /// 房东ID
        /// </summary>
        [Property]
        public int LandlordId
        {
            get { return _LandlordId; }
            set { _LandlordId = value; }
        }

        private string _AccountName;
        /// <summary>
        /// 支付宝账号
        /// </summary>
        [Property]
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public AliAccount() { }
    }
}
