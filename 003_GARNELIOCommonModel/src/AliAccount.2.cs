using Castle.ActiveRecord;
using Light.Framework.Model;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 房主的支付宝账户
    /// </summary>
    [ActiveRecord("AliAccount")]
    public class AliAccount : Entity
    {
        /// <summary>
        /// Refers to the landlord by a plain int id, not through BelongsTo.
        /// </summary>
        public int LandlordId { get; set; }

        public string AccountName { get; set; }

    }
}
