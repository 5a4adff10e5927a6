/*
 * Manages rooms within the current user's organization and also serves as the tenant login, since
 * a room stores a room number and a password derived from the tenant's phone. Create and Update
 * reject a room whose address and room number already exist in the organization, and Create starts
 * new rooms as Empty. RoomStatus and RoomModel are kept through GetValue/SetValue as search
 * settings that the Search override turns into status and room-count conditions. A successful
 * Login replaces ServerApplication.User with the room itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Light.Framework;
using Light.Framework.Castle;
using Light.Framework.Model;
using Light.Framework.Contract;
using Light.Framework.Component;
using Light.Utility;
using Light.Utility.Security;

using GARNELIO.Common;
using GARNELIO.Common.Model;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    public class RoomComponent : BaseComponent<Room>, IRoomComponent
    {
        /// <summary>
        /// 查询房间的使用状态
        /// 用于查询条件
        /// </summary>
        public RoomStatus RoomStatus
        {
            // The value lives in the component's keyed store, so it stays set across calls until
            // changed, and Search reads it from there.
            get{return GetValue<RoomStatus>("RoomStatus");}
            set{SetValue("RoomStatus", value);}
        }

        /// <summary>
        /// 查询房间的房间类型
        /// 用于查询条件
        /// </summary>
        public RoomModel RoomModel
        {
            get { return GetValue<RoomModel>("RoomModel"); }
            set { SetValue("RoomModel", value); }
        }

        /// <summary>
        /// 根据房间编号查询房间
        /// </summary>
        /// <param name="address"></param>
        /// <param name="roomNumber"></param>
        /// <returns></returns>
        public Room GetByNumber(string address, string roomNumber)
        {
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Address", address),
                NHibernate.Criterion.Restrictions.Eq("RoomNumber", roomNumber));

            // Non-super users are limited to their own organization, while super users can match a
            // room in any organization.
            if (!ServerApplication.User.IsSuper)
            {
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("Organization", ServerApplication.User.Organization));
            }
            return EntityMediator<Room>.FindFirst(crit);
        }

        #region IComponent 成员

        public override OperateResult Create(Room obj)
        {
            //保证房间不重复
            int i = EntityMediator<Room>.Count(CreateCriterion(obj));
            OperateResult result = new OperateResult();
            if (i > 0)
            {
                result.Message = obj.Address + " 房号 " + obj.RoomNumber + " 已存在，请重新输入！";
                result.IsSucced = false;
            }
            else
            {
                // Every new room starts Empty, whatever status the caller set.
                obj.Status = RoomStatus.Empty;
                result = base.Create(obj);
            }

            return result;
        }

        /// <summary>
        /// Counts other rooms, meaning rooms with a different ID, that share the room number and
        /// address in this organization. A room saved unchanged therefore does not clash with
        /// itself.
        /// </summary>
        public override OperateResult Update(Room obj)
        {
            //保证房间不重复
            int i = EntityMediator<Room>.Count(NHibernate.Criterion.Restrictions.And(
              NHibernate.Criterion.Restrictions.And(NHibernate.Criterion.Restrictions.And(NHibernate.Criterion.Restrictions.Eq("RoomNumber", obj.RoomNumber),
              NHibernate.Criterion.Restrictions.Eq("Address", obj.Address)),
              NHibernate.Criterion.Restrictions.Not(NHibernate.Criterion.Restrictions.Eq("ID", obj.ID))),
              NHibernate.Criterion.Restrictions.Eq("Organization", ServerApplication.User.Organization)));

            OperateResult result = new OperateResult();
            if (i > 0)
            {
                result.Message = "房号 " + obj.RoomNumber + " 已存在，请重新输入！";
                result.IsSucced = false;
            }
            else
            {
                result = base.Update(obj);
            }

            return result;
        }

        /// <summary>
        /// Together these three conditions define a duplicate room: the same number and address
        /// within the user's organization.
        /// </summary>
        protected override NHibernate.Criterion.ICriterion CreateCriterion(Room obj)
        {
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("RoomNumber", obj.RoomNumber),
                NHibernate.Criterion.Restrictions.Eq("Organization", ServerApplication.User.Organization));

            crit = NHibernate.Criterion.Restrictions.And(crit,
                NHibernate.Criterion.Restrictions.Eq("Address", obj.Address));

            return crit;
        }

        /// <summary>
        /// Matches only room number and organization, not address, so it is looser than
        /// CreateCriterion.
        /// </summary>
        protected override Func<Room, bool> CreateFunc(Room model)
        {
            return m => m.RoomNumber == model.RoomNumber
                && m.Organization.Equals(ServerApplication.User.Organization);
        }

        protected override string GetExistMessage(Room model)
        {
            return "房号：" + model.RoomNumber + " 已存在！";
        }

        protected override IList<Room> Search(NHibernate.Criterion.DetachedCriteria dc, int pageIndex, int pageSize, out int totalResult)
        {
            // An always-true SQL condition is the starting point that the optional filters below
            // are ANDed onto.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Expression.Sql("1=1");

            //添加筛选条件
            if (Enum.IsDefined(typeof(RoomStatus), RoomStatus) && RoomStatus != RoomStatus.All)
            {
                // Enum.IsDefined skips unset or out-of-range values, and All means no status
                // filter.
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("Status", RoomStatus));
            }

            if (Enum.IsDefined(typeof(RoomModel), RoomModel) && RoomModel != RoomModel.All)
            {
                // Layouts map as follows: ThreeBedroom to 3 bedrooms and 1 living room, TwoBedroom
                // to 2 and 1, OneBedroom to 1 and 1, and Single to 1 and 0. Any other defined
                // value except All keeps 0 bedrooms and 1 living room.
                int bedroomQuantity = 0;
                int livingroomQuantity = 1;

                if (RoomModel == RoomModel.ThreeBedroom)
                    bedroomQuantity = 3;
                else if (RoomModel == RoomModel.TwoBedroom)
                    bedroomQuantity = 2;
                else if(RoomModel == RoomModel.OneBedroom)
                    bedroomQuantity = 1;
                else if (RoomModel == RoomModel.Single)
                {
                    bedroomQuantity = 1;
                    livingroomQuantity = 0;
                }
                crit = NHibernate.Criterion.Restrictions.And(crit,
                    NHibernate.Criterion.Restrictions.Eq("BedroomQuantity", bedroomQuantity));
                crit = NHibernate.Criterion.Restrictions.And(crit,
                      NHibernate.Criterion.Restrictions.Eq("LivingroomQuantity", livingroomQuantity));
            }

            // The conditions are added to the caller's dc before base.Search pages it.
            dc.Add(crit);

            return base.Search(dc, pageIndex, pageSize, out totalResult);
        }

        /// <summary>
        /// 根据出租状态获取所有房屋对象
        /// </summary>
        /// <returns></returns>
        public IList<Room> GetAll(RoomStatus status)
        {
            // Combines the status with GetCriterion called with no search arguments.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Status", status),
                GetCriterion(null));
            return base.GetAll(crit);
        }

        #endregion

        #region IFieldSet Of SearchFields 成员

        /// <summary>
        /// 获取查询字段名集合
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> SearchFields
        {
            get
            {
                // The dictionary is rebuilt on every read, so it holds exactly these four pairs of
                // display name and property name.
                base.SearchFields.Clear();
                base.SearchFields.Add("房号", "RoomNumber");
                base.SearchFields.Add("地址", "Address");
                base.SearchFields.Add("楼层", "FloorNumber");
                base.SearchFields.Add("价格", "Price");

                return base.SearchFields;
            }
        }
        #endregion

        #region ILogin 成员

        public Light.Utility.OperateResult Login(string number, string phone)
        {
            OperateResult result = new OperateResult();

            // The upper-cased number is used both to encode the password and to look up the room,
            // so "a101" and "A101" log in the same way.
            string roomNumber = number.ToUpper();
            // The stored password is the phone encrypted by Base64StringCryptor with the room
            // number as the second argument, so a tenant signs in with room number and phone.
            string loginPassword = Base64StringCryptor.Encrypt(phone, roomNumber);

            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("RoomNumber", roomNumber)
                , NHibernate.Criterion.Restrictions.Eq("Password", loginPassword));


            Room customer = EntityMediator<Room>.FindFirst(crit);
            if (customer == null)
            {
                result.IsSucced = false;
                result.Message = "用户名或密码有误！";
            }
            else
            {
                result.IsSucced = true;
                result.Message = "登录成功！";

                // Records the phone on the room object, then makes the room the current user for
                // the components that read ServerApplication.User.
                customer.LastCustomerPhone = phone;
                ServerApplication.User = customer;
            }

            return result;
        }

        /// <summary>
        /// Does nothing, so the current user is left unchanged.
        /// </summary>
        public void Logout()
        {
        }

        #endregion
    }
}
