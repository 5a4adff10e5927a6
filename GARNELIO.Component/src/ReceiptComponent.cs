/*
 * Manages rent receipts for rooms. Creating a receipt records a room's monthly reading, paying one
 * copies its charges back onto the room, and deleting one moves the room's reading month back.
 * Create may first create a missing room through IRoomComponent, creates or updates the room's
 * Contract through IContractComponent, and then stores the last used prices and address in the
 * shared Settings. The listing methods split receipts into unpaid (Search) and paid history
 * (SearchHistory, GetAllHistory). Each combines GetCriterion with a status test and, for guests, a
 * CustomerPhone match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Light.Framework;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Framework.Component;
using Light.Utility;

using GARNELIO.Common;
using GARNELIO.Common.Model;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    /// <summary>
    /// 交租单据组件
    /// </summary>
    public class ReceiptComponent : BaseComponent<Receipt>, IReceiptComponent
    {
        #region IComponent 成员

        /// <summary>
        /// The first time a receipt is saved as Paid, it is stamped with the receipt time and
        /// receiver, and its charges are copied onto the room so later receipts start from them. A
        /// receipt that already carries a TimeReceived skips this step.
        /// </summary>
        public override Light.Utility.OperateResult Update(Receipt obj)
        {
            // Either null or default(DateTime) counts as not yet received.
            if (obj.Status == ReceiptStatus.Paid && (obj.TimeReceived == null || obj.TimeReceived == default(DateTime)))
            {
                obj.TimeReceived = DateTime.Now;
                obj.Receiver = (Light.Framework.Model.User)ServerApplication.User;
                obj.Room.LastPrice = obj.Basic;
                obj.Room.LastPowerQuantity = obj.PowerQuantity;
                obj.Room.LastWaterQuantity = obj.WaterQuantity;
                obj.Room.TV = obj.TV;
                obj.Room.Garbage = obj.Garbage;
                obj.Room.Management = obj.Management;
                obj.Room.Network = obj.Network;
                obj.Update();
            }

            //确定抄录日
            DateTime dt = DateTime.Now;
            // Reading-day rule: from the 25th onward the date moves seven days ahead. For example,
            // day 27 of a 31-day month becomes day 3 of the next month, so a late reading counts
            // toward that next month.
            if (DateTime.Now.Day >= 25)
            {
                dt = DateTime.Now.AddDays(7);
            }
            // The reading date is only filled in when it is unset; an existing TimeReceipt is
            // kept.
            if (obj.TimeReceipt == default(DateTime))
            {
                obj.TimeReceipt = dt;
            }

            return base.Update(obj);
        }

        public override Light.Utility.OperateResult Create(Receipt obj)
        {
            OperateResult result = new OperateResult();

            //确定抄录日
            DateTime dt = DateTime.Now;
            if (DateTime.Now.Day >= 25)
            {
                dt = DateTime.Now.AddDays(7);
            }

            // A room that has not been saved yet is created first. If that fails, its result is
            // returned and no receipt is made.
            if (obj.Room.IsNew)
            {
                IRoomComponent com = ServerApplication.ComponentFactory.Create<IRoomComponent>();
                result = com.Create(obj.Room);
                if (!result.IsSucced)
                {
                    return result;
                }

                //添加日志
                ServerApplication.Logger.LogOperation(string.Format("抄录单据，所填房号不存在，自动新增房间{0}-{1}", obj.Room.RoomNumber, obj.Room.Address));
            }

            // Allows one receipt per room per month by comparing the year and month of the room's
            // last reading with the reading date. A room read on day 26 already holds next month's
            // date, so a second entry before the 25th of that month is rejected.
            if (obj.Room.TimeReceipt.ToString("yyyy-MM") == dt.ToString("yyyy-MM"))
            {
                result.IsSucced = false;
                result.Message = string.Format("房间【{0}】在本月已抄录水电费，请不要重复录入！", obj.Room.RoomNumber);
            }
            else
            {
                // Reloads the room's stored state before it is changed. After a failed base.Create
                // it is reloaded again so the advanced TimeReceipt is dropped.
                obj.Room.Refresh();
                // Runs before the defaults below because it may fill CustomerName and
                // CustomerPhone from an existing contract, which then win over the room's
                // last-known values.
                SaveContract(obj);
                // The room's TimeReceipt is advanced to the reading date and copied to the
                // receipt; this is the value the duplicate check above tests next time.
                obj.Room.TimeReceipt = dt;
                obj.TimeCreated = DateTime.Now;
                obj.TimeUpdated = DateTime.Now;
                // New receipts always start unpaid, and Update later handles the move to Paid.
                obj.Status = ReceiptStatus.UnPay;
                obj.Creater = (Light.Framework.Model.User)ServerApplication.User;
                obj.Receiver = (Light.Framework.Model.User)ServerApplication.User;
                obj.TimeReceipt = obj.Room.TimeReceipt;
                
                // Customer name falls back in order: the receipt's own value, then the room's last
                // customer name, then the room address.
                if (string.IsNullOrEmpty(obj.CustomerName))
                    obj.CustomerName = obj.Room.LastCustomerName;
                if (string.IsNullOrEmpty(obj.CustomerName))
                    obj.CustomerName = obj.Room.Address;
                if (string.IsNullOrEmpty(obj.CustomerPhone))
                    obj.CustomerPhone = obj.Room.LastCustomerPhone;

                result = base.Create(obj);
                if (!result.IsSucced)
                {
                    obj.Room.Refresh();
                }
                else
                {
                    // Settings keep the last used water price, power price and address, and they
                    // are saved only when one of these differs.
                    if (ServerHelper.Settings.WaterPrice != obj.WaterPrice 
                        || ServerHelper.Settings.PowerPrice != obj.PowerPrice
                        || ServerHelper.Settings.Address != obj.Room.Address)
                    {
                        ServerHelper.Settings.Address = obj.Room.Address;
                        ServerHelper.Settings.WaterPrice = obj.WaterPrice;
                        ServerHelper.Settings.PowerPrice = obj.PowerPrice;
                        ServerHelper.Settings.Save();
                    }
                } 

            }
            return result;
        }

        /// <summary>
        /// Moves the room's reading month back by one so a receipt can be entered again for that
        /// month. The room is flushed before the receipt is removed.
        /// </summary>
        public override Light.Utility.OperateResult Delete(Receipt obj)
        {
            //交租月
            obj.Room.TimeReceipt = obj.Room.TimeReceipt.AddMonths(-1);
            obj.Room.UpdateAndFlush();

            return base.Delete(obj);
        }

        /// <summary>
        /// This search covers unpaid receipts only; paid ones are returned by SearchHistory.
        /// </summary>
        public override IList<Receipt> Search(Light.Framework.Model.SearchArgs args, int pageIndex, int pageSize, out int totalResult)
        {
            //只查询已录入数据
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Status", ReceiptStatus.UnPay), GetCriterion(args));

            // Guests only see receipts whose CustomerPhone equals their own phone.
            if (ServerApplication.User.IsGuest)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("CustomerPhone", ServerApplication.User.Phone));
            }

            return base.Search(crit, pageIndex, pageSize, out totalResult);
        }

        public override System.Data.DataTable SearchTable(Light.Framework.Model.SearchArgs searchArgs, Light.Framework.Model.PageArgs pageArgs)
        {
            // The incoming TotalResults only gives the out variable a starting value. Search
            // overwrites it, and the new count is written back to pageArgs for paging.
            int totalResult = pageArgs.TotalResults;

            IList<Receipt> list = Search(searchArgs, pageArgs.PageIndex, pageArgs.PageSize, out totalResult);

            pageArgs.TotalResults = totalResult;

            // A null list yields a null table rather than an empty one.
            if (list != null)
                return DataTableHelper.ToDisplayTable(list.ToArray<Receipt>());
            else
                return null;
        }

        /// <summary>
        /// 查询已交记录
        /// </summary>
        /// <param name="args"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalResult"></param>
        /// <returns></returns>
        public IList<Receipt> SearchHistory(Light.Framework.Model.SearchArgs args, int pageIndex, int pageSize, out int totalResult)
        {
            //只查询已交数据
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Status", ReceiptStatus.Paid), GetCriterion(args));

            if (ServerApplication.User.IsGuest)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("CustomerPhone", ServerApplication.User.Phone));
            }

            return base.Search(crit, pageIndex, pageSize, out totalResult);
        }

        /// <summary>
        /// 查询已交记录
        /// </summary>
        /// <param name="searchArgs"></param>
        /// <param name="pageArgs"></param>
        /// <returns></returns>
        public System.Data.DataTable SearchHistoryTable(Light.Framework.Model.SearchArgs searchArgs, Light.Framework.Model.PageArgs pageArgs)
        {
            int totalResult = pageArgs.TotalResults;

            IList<Receipt> list = SearchHistory(searchArgs, pageArgs.PageIndex, pageArgs.PageSize, out totalResult);

            pageArgs.TotalResults = totalResult;

            if (list != null)
                return DataTableHelper.ToDisplayTable(list.ToArray<Receipt>());
            else
                return null;
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns></returns>
        public override IList<Receipt> GetAll()
        {
            // GetCriterion is called with no search arguments, leaving only the base component's
            // own filter.
            var crit = GetCriterion(null);

            if (ServerApplication.User.IsGuest)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("CustomerPhone", ServerApplication.User.Phone));
            }

            return base.GetAll(crit);
        }

        /// <summary>
        /// 根据状态参数查询记录
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public IList<Receipt> GetAll(ReceiptStatus status)
        {
            // Same as GetAll with an added status test, and guests are still limited to their own
            // phone.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Status", status), 
                GetCriterion(null));

            if (ServerApplication.User.IsGuest)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("CustomerPhone", ServerApplication.User.Phone));
            }

            return base.GetAll(crit);
        }

        /// <summary>
        /// 查询已交记录,按年份筛选
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public IList<Receipt> GetAllHistory(int? year)
        {
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Status", ReceiptStatus.Paid), GetCriterion(null));

            if (ServerApplication.User.IsGuest)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("CustomerPhone", ServerApplication.User.Phone));
            }

            // A null year returns every year. Otherwise TimeCreated must fall between the start
            // and end of that year as DateHelper computes them.
            if (year != null)
            {
                DateTime beginTime = DateHelper.GetStartOfYear(year.Value);
                DateTime endTime = DateHelper.GetEndOfYear(year.Value);

                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Between("TimeCreated", beginTime, endTime));
            }

            return base.GetAll(crit);
        }

        /// <summary>
        /// 查询指定月份记录
        /// </summary>
        /// <returns></returns>
        public IList<Receipt> GetByMonth(DateTime dt)
        {
            // The strict Gt/Lt bounds exclude a receipt created exactly at the start or end
            // instant of the month. Unlike the other queries, no GetCriterion or guest filter is
            // applied here.
            var criterion = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Gt("TimeCreated", dt.GetStartOfMonth()),
                NHibernate.Criterion.Restrictions.Lt("TimeCreated", dt.GetEndOfMonth()));

            return EntityMediator<Receipt>.FindAll(criterion);
        }

        /// <summary>
        /// 根据房间编号和总交查找单据
        /// </summary>
        /// <param name="roomNumber"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public Receipt Get(string roomNumber, decimal total)
        {
            // Matches an exact RoomNumber and Total. When several receipts match, FindFirst is
            // given no ordering.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("RoomNumber", roomNumber),
                NHibernate.Criterion.Restrictions.Eq("Total", total));

            return EntityMediator<Receipt>.FindFirst(crit);
        }

        /// <summary>
        /// 根据房屋和状态查找单据，如果没有返回null
        /// </summary>
        /// <param name="room"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public IList<Receipt> GetByRoom(Room room, ReceiptStatus status)
        {
            // Returns every receipt of the room with that status, not a single one.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Room", room),
                    NHibernate.Criterion.Restrictions.Eq("Status", status));
                        
            return EntityMediator<Receipt>.FindAll(crit);
        }

        /// <summary>
        /// 根据房屋查找单据，取ID最大的一条
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        public Receipt GetByRoom(Room room)
        {
            // Descending ID order makes FindFirst return the most recently created receipt for the
            // room.
            Light.Framework.Model.ModelOrder order = new Light.Framework.Model.ModelOrder();
            order.Add("ID", false);

            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.Eq("Room", room);

            return EntityMediator<Receipt>.FindFirst(order, crit);
        }

        /// <summary>
        /// Looks up the room's contract by address and room number. If none exists, it creates a
        /// Using contract seeded from the receipt's charges, readings and prices. Otherwise it
        /// syncs name and phone both ways: a blank receipt field takes the contract's value, and a
        /// filled one overwrites the contract.
        /// </summary>
        private void SaveContract(Receipt obj)
        {
            IContractComponent com = ServerApplication.ComponentFactory.Create<IContractComponent>();
            Contract model = com.GetByRoom(obj.Room.Address, obj.Room.RoomNumber);

            if (model == null)
            {
                model = new Contract();
                model.Room = obj.Room;

                // A new contract with no customer name uses the room address, the same last
                // fallback Create applies to the receipt.
                if (!string.IsNullOrEmpty(obj.CustomerName))
                    model.CustomerName = obj.CustomerName;
                else
                    model.CustomerName = obj.Room.Address;

                model.Basic = obj.Basic;
                model.CustomerPhone = obj.CustomerPhone;
                model.CustomerIDCardNumber = obj.CustomerIDCardNumber;
                model.LastPowerQuantity = obj.PowerQuantity;
                model.LastWaterQuantity = obj.WaterQuantity;
                model.TV = obj.TV;
                model.Garbage = obj.Garbage;
                model.Network = obj.Network;
                model.Management = obj.Management;
                model.WaterPrice = obj.WaterPrice;
                model.PowerPrice = obj.PowerPrice;
                model.TimeStart = DateTime.Now;
                model.Status = ContractStatus.Using;
                com.Create(model);
            }
            else
            {
                if (string.IsNullOrEmpty(obj.CustomerName))
                    obj.CustomerName = model.CustomerName;
                else
                    model.CustomerName = obj.CustomerName;

                if(string.IsNullOrEmpty(obj.CustomerPhone))
                    obj.CustomerPhone = model.CustomerPhone;
                else
                    model.CustomerPhone = obj.CustomerPhone;

                com.Update(model);
            }
        }
        #endregion

    }
}
