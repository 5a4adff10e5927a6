using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using Light.Framework.Model;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    [ActiveRecord, ImportField("房间地址")]
    public class RoomAddress : Entity
    {
        [Property]
        public String Area { get; set; }

        [Property]
        public String Address { get; set; }

        [Property]
        public String AreaValue { get; set; }

        [Property]
        public String AddressValue { get; set; }


        /// <summary>
        /// Joins Area and Address with a space. A null part contributes nothing, so Area "A" with a
        /// null Address gives "A ".
        /// </summary>
        public String FriendlyAddress
        {
            get { return this.Area + " " + this.Address; }
        }
    }
}
