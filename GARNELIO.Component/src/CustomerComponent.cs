/*
 * Registers tenants against a room and its latest rent receipt, and links or unlinks a WeChat
 * OpenID on a customer found by phone. Save first tries BindWeinxin. If that does not report
 * success and an address, a room number and a positive rent amount are given, it looks up the room
 * and matches a receipt by exact total. It then copies the tenant's name and phone onto the
 * receipt and room, and creates or updates the customer by phone. Duplicate checks compare phone
 * within the current user's organization, but the phone lookups used here do not.
 */
using System;
using System.Collections.Generic;
using Light.Framework.Component;
using GARNELIO.Common.Model;
using Light.Framework.Castle;
using Light.Utility;
using Light.Framework.Model;
using Light.Utility.Security;
using NHibernate.Criterion;
using GARNELIO.Common.Contract;
using Light.Framework.Contract;

namespace GARNELIO.Component
{
    public class CustomerComponent : BaseComponent<Customer>, ICustomerComponent
    {
        #region 租户信息接口
        /// <summary>
        /// CustomException raised inside the try becomes a failed result carrying its message, and
        /// any other exception propagates. If neither branch runs, for example with no OpenID and
        /// an empty address, the newly created result is returned unchanged.
        /// </summary>
        public OperateResult Save(string address, string roomNumber, decimal lastReceipt, Customer model)
        {
            OperateResult result = new OperateResult();

            try
            {
                // All reads and updates below run inside this scope, which is disposed when the
                // block ends, also when an exception leaves it.
                using (SuperScope scope = new SuperScope())
                {
                    if (!string.IsNullOrEmpty(model.WeixinOpenID))
                    {
                        result = BindWeinxin(model.WeixinOpenID, model.Phone);
                    }
                    // If binding failed and the room details are incomplete, the caller gets the
                    // bind failure message back.
                    if (!result.IsSucced
                        && !string.IsNullOrEmpty(address)
                        && !string.IsNullOrEmpty(roomNumber)
                        && lastReceipt > 0)
                    {
                        #region 微信未能绑定且出租地址不为空
                        Room room = ServerApplication.ComponentFactory.Create<IRoomComponent>().GetByNumber(address, roomNumber);
                        if (room == null) throw new CustomException("入住房号与地址不匹配！");

                        #region 修改租单
                        // The receipt must belong to the found room and have a Total exactly equal
                        // to lastReceipt, so 1500 does not match a receipt of 1500.50.
                        Receipt receipt = EntityMediator<Receipt>.FindFirst(Restrictions.And(Restrictions.Eq("Room", room), Restrictions.Eq("Total", lastReceipt)));
                        if (receipt == null) throw new CustomException("最近缴纳租金与实际金额不匹配！");

                        receipt.CustomerName = model.Name;
                        receipt.CustomerPhone = model.Phone;

                        receipt.Room.LastCustomerName = model.Name;
                        receipt.Room.LastCustomerPhone = model.Phone;
                        // The room password is recomputed from the tenant's phone and the room
                        // number on every registration.
                        receipt.Room.Password = Base64StringCryptor.Encrypt(model.Phone, roomNumber);
                        receipt.Room.Update();
                        receipt.Update();
                        #endregion

                        #region 租客信息维护
                        ICustomerComponent comp = ServerApplication.ComponentFactory.Create<ICustomerComponent>();

                        // The customer is found by phone alone. An empty name or phone on the
                        // model keeps the stored value.
                        Customer customer = comp.GetByPhone(model.Phone);
                        if (customer == null) customer = new Customer();

                        customer.Name = !string.IsNullOrEmpty(model.Name) ? model.Name : customer.Name;
                        customer.Phone = !string.IsNullOrEmpty(model.Phone) ? model.Phone : customer.Phone;

                        if (!string.IsNullOrEmpty(model.WeixinOpenID)) customer.WeixinOpenID = model.WeixinOpenID;
                        // The customer's organization comes from the matched receipt, not from the
                        // current user.
                        customer.Organization = receipt.Organization;

                        comp.Save(customer);

                        result.IsSucced = true;
                        result.Message = "登记成功！";
                        if (!string.IsNullOrEmpty(model.WeixinOpenID)) result.Message += "返回微信查询租金吧！";
                        #endregion
                        #endregion
                    }
                }
            }
            catch (CustomException ex)
            {
                result.IsSucced = false;
                result.Message = ex.Message;
            }

            return result;
        }

        public Customer GetByIDCardNumber(string number)
        {
            return EntityMediator<Customer>.FindByProperty("IDCardNumber", number);
        }

        public Customer GetByPhone(string phone)
        {
            return EntityMediator<Customer>.FindByProperty("Phone", phone);
        }

        /// <summary>
        /// The criterion and the in-memory predicate express the same match: same phone and the
        /// same organization as the current user.
        /// </summary>
        protected override ICriterion CreateCriterion(Customer model)
        {
            return Restrictions.And(Restrictions.Eq("Phone", model.Phone), Restrictions.Eq("Organization", ServerApplication.User.Organization));
        }

        protected override Func<Customer, bool> CreateFunc(Customer model)
        {
            return t => t.Phone == model.Phone && t.Organization.Equals(ServerApplication.User.Organization);
        }

        protected override string GetExistMessage(Customer model)
        {
            return "手机号码为：" + model.Phone + " 的租户已存在！";
        }

        public Customer GetByWeixinOpenID(string openid)
        {
            return EntityMediator<Customer>.FindOneOrDefault(Restrictions.Eq("WeixinOpenID", openid));
        }

        /// <summary>
        /// Succeeds only when a customer with this phone already carries exactly this OpenID, and
        /// then writes it back and flushes. A missing customer or a different stored OpenID returns
        /// the "register first" failure.
        /// </summary>
        public OperateResult BindWeinxin(string openid, string phone)
        {
            OperateResult r = new OperateResult();

            if (string.IsNullOrEmpty(openid))
            {
                r.Message = "微信身份信息非法！";
            }
            else if (string.IsNullOrEmpty(phone))
            {
                r.Message = "请填写手机号码！";
            }
            else
            {
                Customer c = GetByPhone(phone);
                if (c != null && c.WeixinOpenID == openid)
                {
                    c.WeixinOpenID = openid;
                    c.UpdateAndFlush();
                    r.IsSucced = true;
                    r.Message = "微信绑定成功！返回 查询租金";
                }
                else
                {
                    r.IsSucced = false;
                    r.Message = "信息不存在，请先登记！";
                }
            }
            return r;
        }

        /// <summary>
        /// Clears the OpenID of the customer with this phone and flushes at once. No match returns
        /// a failed result.
        /// </summary>
        public OperateResult UnBindWeinxin(string phone)
        {
            OperateResult r = new OperateResult();
            Customer c = GetByPhone(phone);
            if (c != null)
            {
                c.WeixinOpenID = null;
                c.UpdateAndFlush();
                r.IsSucced = true;
                r.Message = "解除绑定成功！如有需要可再次绑定。";
            }
            else
            {
                r.IsSucced = false;
                r.Message = "解除绑定失败！没有找到匹配信息！";
            }
            return r;
        }
        #endregion

        /// <summary>
        /// Each read clears and refills the base dictionary, so repeated reads never add a
        /// duplicate key. Keys are display labels and values are property names.
        /// </summary>
        public override Dictionary<string, string> SearchFields
        {
            get
            {
                base.SearchFields.Clear();
                base.SearchFields.Add("姓名", "Name");
                base.SearchFields.Add("电话", "Phone");
                base.SearchFields.Add("身份证号码", "IDCardNumber");
                return base.SearchFields;
            }
        }


        /// <summary>
        /// Explicit interface implementation that forwards imports to the base component.
        /// </summary>
        OperateResult IDataImport.Import(System.Data.DataSet ds)
        {
            return base.Import(ds);
        }
    }
}
