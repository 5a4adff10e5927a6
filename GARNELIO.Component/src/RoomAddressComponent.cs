/*
 * Component for room addresses; it keeps the base behaviour and only defines search by community
 * area and address.
 */
using System.Collections.Generic;
using GARNELIO.Common.Model;
using Light.Framework.Component;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    /// <summary>
    /// 房间地址组件
    /// </summary>
    public class RoomAddressComponent : BaseComponent<RoomAddress>, IRoomAddressComponent
    {
        public override Dictionary<string, string> SearchFields
        {
            get
            {
                // Cleared before adding, so each read yields just these two entries with no
                // duplicate-key failure.
                base.SearchFields.Clear();
                base.SearchFields.Add("社区", "Area");
                base.SearchFields.Add("地址", "Address");
                return base.SearchFields;
            }
        }
    }
}
