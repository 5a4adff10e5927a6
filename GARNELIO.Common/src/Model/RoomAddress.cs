/*
 * Stores an address entry that ActiveRecord persists and that ImportField labels for import. It
 * holds display texts for an area and an address, each next to a separate value column.
 * FriendlyAddress joins the two display texts for showing.
 */
using Light.Utility;
using Castle.ActiveRecord;
using Light.Framework.Model;

namespace GARNELIO.Common.Model
{
    [ImportField("房间地址")]
    [ActiveRecord]
    public class RoomAddress :Entity
    {
        /// <summary>
        /// 区域
        /// </summary>
        [Property]
        public string Area
        {
            get;
            set;
        }
        /// <summary>
        /// 地址
        /// </summary>
        [Property]
        public string Address
        {
            get;
            set;
        }
        /// <summary>
        /// 区域数据
        /// </summary>
        [Property]
        public string AreaValue
        {
            // This is a separate column from Area. Nothing in this class keeps the two in step.
            get;
            set;
        }
        /// <summary>
        /// 地址数据
        /// </summary>
        [Property]
        public string AddressValue
        {
            get;
            set;
        }

        /// <summary>
        /// 显示地址
        /// </summary>
        public string FriendlyAddress
        {
            get
            {
                // A null part joins as empty text. For example, a null Area and an Address of "X"
                // give " X", with a leading space.
                return this.Area + " " + this.Address;
            }
        }
    }
}
