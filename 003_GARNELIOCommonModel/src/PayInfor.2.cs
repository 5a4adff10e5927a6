using System;
using Castle.ActiveRecord;
using Light.Framework.Model;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 虚拟出来的支付宝订单
    /// </summary>
    [ActiveRecord("PayInfor")]
   public class PayInfor : Entity
    {
       /// <summary>
       /// 随机订单号
       /// </summary>
       public String orderCode { get; set; }
       /// <summary>
       /// 房主
       /// </summary>
       public int LandlordId { get; set; }
       /// <summary>
       /// Landlord, room and customer are held as plain int ids rather than entity references. None
       /// of these properties carries a [Property] attribute.
       /// </summary>
       public int RoomId { get; set; }
        /// <summary>
       /// 申请付款客户
       /// </summary>
        public int CustomerId { get; set; }
        /// <summary>
        /// 租的月份数 
        /// </summary>
        public int Month { get; set; }
        /// <summary>
        /// 租金
        /// </summary>
        public decimal Money { get; set; }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime PayDateTime { get; set; }
        /// <summary>
        /// 付款状态
        /// </summary>
        public int status { get; set; }
   
    }
}
