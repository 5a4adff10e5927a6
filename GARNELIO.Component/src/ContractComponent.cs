/*
 * Manages rental contracts and keeps each contract's room in step with it. Creating or updating a
 * contract sets the room's status, meter readings, last tenant details and an encrypted password,
 * then saves the room before the contract itself. The password comes from the tenant's phone or,
 * failing that, the default setting. Customer records are reused by phone number or created
 * through SaveCustomer. Closing a contract is refused while its room has unpaid receipts, and
 * closing or deleting a contract resets the room to empty. The receipt-aware Search also drops
 * rooms already receipted in the target month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Light.Framework.Component;
using NHibernate.Criterion;
using Light.Framework.Model;
using Light.Utility;
using GARNELIO.Common;
using Light.Utility.Security;
using Castle.ActiveRecord;

namespace GARNELIO.Component
{
    /// <summary>
    /// 租赁合同组件
    /// </summary>
    public class ContractComponent : BaseComponent<Contract>, IContractComponent
    {
        /// <summary>
        /// Finds the contract for the current organization whose room matches both address and room
        /// number and which is not stopped. The Room join is aliased as r so its columns can be
        /// filtered, and ordering by ID descending makes FindFirst return the match with the
        /// highest ID.
        /// </summary>
        public Contract GetByRoom(string address, string roomNumber)
        {
            var dc = DetachedCriteria.For<Contract>().CreateAlias("Room", "r");
            ICriterion exp = Expression.Eq("r.RoomNumber", roomNumber);
            exp = Expression.And(exp, Expression.Eq("r.Address", address));
            exp = Expression.And(exp, Expression.Not(Expression.Eq("Status", ContractStatus.Stoped)));
            exp = Expression.And(exp, Expression.Eq("Organization", ServerApplication.Organization));            
            dc.Add(exp);
            return ActiveRecordMediator<Contract>.FindFirst(dc, new Order("ID", false));
        }

        public override OperateResult Create(Contract obj)
        {
            // A room that is not Empty cannot take a new contract; the message names the room's
            // current status using the enum description.
            if (obj != null && (obj.Room != null) && obj.Room.Status != RoomStatus.Empty)            
                return new OperateResult
                {
                    IsSucced = false,
                    Message = "此房间 " + EnumHelper.GetEnumDesc(obj.Room.Status) + " ，请重新选择！"
                };            
            // The customer is resolved before the room is touched, so the password below can use a
            // phone that SaveCustomer filled in from CustomerPhone.
            SaveCustomer(obj);
            if (obj.Status == ContractStatus.Booked)
            {                
                obj.Room.Status = RoomStatus.Booked;
            }
            else
            {
                // Any status other than Booked is forced to Using, and the room is marked as rented.
                obj.Status = ContractStatus.Using;
                obj.Room.Status = RoomStatus.Rented;
            }
            // The password defaults to the configured setting and is replaced by the customer's
            // phone when one is known; for example, a customer with no phone leaves the room on
            // the settings password.
            string pwd = ServerHelper.Settings.Password;
            if (!string.IsNullOrEmpty(obj.Customer.Phone)) pwd = obj.Customer.Phone;
            // Meter readings are copied onto the room only while the room's reading is still zero,
            // so an existing nonzero reading on the room is kept.
            if (obj.Room.LastWaterQuantity == 0) obj.Room.LastWaterQuantity = obj.LastWaterQuantity;
            if (obj.Room.LastPowerQuantity == 0) obj.Room.LastPowerQuantity = obj.LastPowerQuantity;
            if (!string.IsNullOrEmpty(obj.CustomerName)) obj.Room.LastCustomerName = obj.CustomerName;
            if (!string.IsNullOrEmpty(obj.CustomerPhone)) obj.Room.LastCustomerPhone = obj.CustomerPhone;
            
            // The room is saved here, before base.Create stores the contract, so the room's new
            // status and password are written first.
            obj.Room.Password = Base64StringCryptor.Encrypt(pwd, obj.Room.RoomNumber);            
            obj.Room.Update();
            return base.Create(obj);
        }

        /// <summary>
        /// Fills an empty customer name and phone from the contract's CustomerName and
        /// CustomerPhone, then decides how to store the customer. A new customer with both name and
        /// phone is matched by phone; if a match is found, that existing record replaces
        /// obj.Customer and takes the new name. Otherwise the customer is created under the current
        /// user's organization with job 职员. A new customer missing a name or phone is not saved
        /// here, and an existing customer is simply updated.
        /// </summary>
        private static void SaveCustomer(Contract obj)
        {            
            obj.Customer.Name = !string.IsNullOrEmpty(obj.Customer.Name) ? obj.Customer.Name : obj.CustomerName;
            obj.Customer.Phone = !string.IsNullOrEmpty(obj.Customer.Phone) ? obj.Customer.Phone : obj.CustomerPhone;
            if (obj.Customer.IsNew && !string.IsNullOrEmpty(obj.Customer.Name) && !string.IsNullOrEmpty(obj.Customer.Phone))
            {
                var customer = ServerApplication.ComponentFactory.Create<ICustomerComponent>().GetByPhone(obj.Customer.Phone);
                if (customer != null)
                {
                    customer.Name = obj.Customer.Name;
                    customer.Phone = obj.Customer.Phone;                                        
                    obj.Customer = customer;
                    obj.Customer.Update();
                }
                else
                {
                    obj.Customer.Organization = ServerApplication.User.Organization;
                    obj.Customer.Job = "职员";
                    obj.Customer.Create();
                }
            }
            else if (!obj.Customer.IsNew)
            {
                obj.Customer.Update();
            }
        }

        public override OperateResult Update(Contract obj)
        {
            bool isClose = false;
            // When the contract moved rooms, the previous room is emptied and flushed first,
            // before any check below can return.
            if (obj.LastRoom != null)
            {
                obj.LastRoom.Status = RoomStatus.Empty;
                obj.LastRoom.UpdateAndFlush();
            }
            if (obj.Status == ContractStatus.Using)
            {                
                obj.Room.Status = RoomStatus.Rented;
            }
            else if (obj.Status == ContractStatus.Booked)
            {
                obj.Room.Status = RoomStatus.Booked;
            }
            else if (obj.Status == ContractStatus.Stoped && (obj.TimeStoped == default(DateTime) || obj.TimeStoped == null))
            {
                isClose = true;
                IReceiptComponent rc = ServerApplication.ComponentFactory.Create<IReceiptComponent>();
                var unpaid = rc.GetByRoom(obj.Room, ReceiptStatus.UnPay);
                if (unpaid != null && unpaid.Count > 0)
                {
                    return new OperateResult { IsSucced = false, Message = string.Format("房间{0}有待收租金，请先完成收租！", obj.Room.RoomNumber) };
                }
                obj.TimeStoped = DateTime.Now;
                ResetRoom(obj.Room);
            }
            string pwd = ServerHelper.Settings.Password;
            // On a close, the customer and meter readings are left alone and pwd keeps the
            // settings password, so the emptied room's password goes back to the default.
            if (!isClose)
            {
                SaveCustomer(obj);
                if (obj.Room.LastWaterQuantity == 0) obj.Room.LastWaterQuantity = obj.LastWaterQuantity;
                if (obj.Room.LastPowerQuantity == 0) obj.Room.LastPowerQuantity = obj.LastPowerQuantity;
                if (!string.IsNullOrEmpty(obj.CustomerName)) obj.Room.LastCustomerName = obj.CustomerName;
                if (!string.IsNullOrEmpty(obj.CustomerPhone)) obj.Room.LastCustomerPhone = obj.CustomerPhone;
                if (!string.IsNullOrEmpty(obj.CustomerPhone)) pwd = obj.CustomerPhone;
            }
            obj.Room.Password = Base64StringCryptor.Encrypt(pwd, obj.Room.RoomNumber);
            obj.Room.Update();
            return base.Update(obj);
        }

        /// <summary>
        /// Deleting a contract empties its room and clears the receipt time and last tenant
        /// details; the room is saved before the contract is removed.
        /// </summary>
        public override OperateResult Delete(Contract obj)
        {            
            ResetRoom(obj.Room);
            obj.Room.Update();
            return base.Delete(obj);
        }

        /// <summary>
        /// Only sets fields on the room; callers save it themselves, Update at its end and Delete
        /// right after.
        /// </summary>
        private static void ResetRoom(Room room)
        {
            room.Status = RoomStatus.Empty;
            room.TimeReceipt = default(DateTime);
            room.LastCustomerName = null;
            room.LastCustomerPhone = null;
        }

        /// <summary>
        /// For receipts, from the 25th onward the target month moves forward by seven days into
        /// next month. Rooms already receipted in that month are excluded, and only Using
        /// contracts are kept.
        /// </summary>
        public IList<Contract> Search(SearchArgs args, int pageIndex, int pageSize, out int totalResult, bool forReceipt)
        {
            var exp = GetCriterion(args);
            if (forReceipt)
            {
                DateTime dt = DateTime.Now;
                // Example: on the 26th, dt lands seven days later in the next month, so rooms with
                // a TimeReceipt anywhere in that next month are excluded. On the 10th, dt is today
                // and the current month is used.
                if (DateTime.Now.Day >= 25)
                {
                    dt = DateTime.Now.AddDays(7);
                }                
                var exp1 = Expression.Between("TimeReceipt", dt.GetStartOfMonth(), dt.GetEndOfMonth());
                var rooms = EntityMediator<Room>.FindAll(exp1);
                // The room exclusion is added only when some rooms matched, so an empty In list
                // never reaches the query.
                if (rooms.Count > 0)
                {
                    exp = Expression.And(exp, Expression.Not(Expression.In("Room", rooms.ToArray())));
                }                
                exp = Expression.And(exp, Expression.Eq("Status", ContractStatus.Using));
            }
            // Stopped contracts are excluded in both modes; with forReceipt, the Using filter
            // already implies this.
            exp = Expression.And(exp, Expression.Not(Expression.Eq("Status", ContractStatus.Stoped)));
            return Search(exp, pageIndex, pageSize, out totalResult);
        }

        public override IList<Contract> Search(SearchArgs args, int pageIndex, int pageSize, out int totalResult)
        {
            var exp = GetCriterion(args);
            // Unlike the overload above, this one keeps only contracts whose status equals the
            // ContractStatus property, so callers set that property before searching.
            exp = Expression.And(exp, Expression.Eq("Status", ContractStatus));
            return base.Search(exp, pageIndex, pageSize, out totalResult);
        }

        public ContractStatus ContractStatus
        {
            get { return GetValue<ContractStatus>("ContractStatus"); }
            set { SetValue("ContractStatus", value); }
        }
    }

}
