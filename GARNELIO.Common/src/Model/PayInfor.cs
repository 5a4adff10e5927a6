/*
 * Records one payment as a row in the PayInfor table. It holds an order code, the landlord, room
 * and customer as plain integer ids, a month number, an amount, a payment time and an integer
 * status. There are no associations, so none of the ids are checked against other tables by this
 * class.
 */
using System;
using Castle.ActiveRecord;
using Light.Framework.Model;

namespace GARNELIO.Common.Model
{
    [ActiveRecord("PayInfor")]
    public class PayInfor : Entity
    {
        private string _OrderCode;
        [Property]
        public string orderCode
        {
            get { return _OrderCode; }
            set { _OrderCode = value; }
        }
        private int _LandlordId;
        [Property]
        public int LandlordId
        {
            get { return _LandlordId; }
            set { _LandlordId = value; }
        }
        private int _RoomId;
        [Property]
        public int RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private int _CustomerId;
        [Property]
        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        /// <summary>
        /// This is a plain integer with no range check. Any value, including 0 or more than 12, is
        /// stored as given.
        /// </summary>
        private int _Month;
        [Property]
        public int Month
        {
            get { return _Month; }
            set { _Month = value; }
        }
        private decimal _Money;
        [Property]
        public decimal Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        /// <summary>
        /// The type is not nullable, so a new record holds DateTime.MinValue until a time is
        /// assigned.
        /// </summary>
        private DateTime _PayDateTime;
        [Property]
        public DateTime PayDateTime
        {
            get { return _PayDateTime; }
            set { _PayDateTime = value; }
        }
        /// <summary>
        /// Status is kept as a raw integer rather than an enum. Its values carry no meaning inside
        /// this class.
        /// </summary>
        private int _Status;
        [Property]
        public int status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
