/*
 * Records a charge and, once it is saved, copies its payment time, expiry and amount onto the
 * charged organization, so the organization reflects its latest charge; it also defines the fields
 * a charge search offers.
 */
using System.Collections.Generic;
using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Light.Framework.Component;
using NHibernate.Criterion;
using Light.Framework.Model;
using Castle.Services.Transaction;
using Light.Utility;

namespace GARNELIO.Component
{
    /// <summary>
    /// 缴费记录组件
    /// </summary>
    public class ChargeComponent : BaseComponent<Charge>, IChargeComponent
    {
        public override OperateResult Create(Charge obj)
        {
            OperateResult r = base.Create(obj);
            // The organization is changed and saved only when the base create succeeded, so a
            // failed charge leaves it untouched.
            if (r.IsSucced)
            {
                obj.Organization.TimePaid = obj.TimeCreated;
                obj.Organization.TimeExpire = obj.TimeExpire;
                obj.Organization.Amount = obj.Amount;
                obj.Organization.Update();
            }
            return r;
        }

        public override Dictionary<string, string> SearchFields
        {
            get
            {
                // Cleared first so each read rebuilds exactly these three entries, since
                // Dictionary.Add throws on a key already present.
                base.SearchFields.Clear();
                base.SearchFields.Add("名称", "Organization.Name");
                base.SearchFields.Add("金额", "Amount");
                base.SearchFields.Add("备注", "Remark");
                return base.SearchFields;
            }
        }
    }
}
