/*
 * Stores titled information items, with a duplicate check on title within
 * ServerApplication.Organization, and narrows every search with the city filter.
 */
using System;
using Light.Framework.Component;
using GARNELIO.Common.Model;
using Light.Framework.Castle;
using NHibernate.Criterion;
using Light.Framework.Model;
using GARNELIO.Common;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    public class InformationComponent : BaseComponent<Information>, IInformationComponent
    {
        /// <summary>
        /// A title counts as taken only within the same organization.
        /// </summary>
        protected override ICriterion CreateCriterion(Information model)
        {
            return Restrictions.And(Restrictions.Eq("Title", model.Title), Restrictions.Eq("Organization", ServerApplication.Organization));
        }

        protected override Func<Information, bool> CreateFunc(Information model)
        {
            return obj => obj.Title == model.Title && obj.Organization.Equals(ServerApplication.Organization);
        }

        protected override string GetExistMessage(Information model)
        {
            return "标题为：" + model.Title + " 的信息已存在！";
        }

        /// <summary>
        /// AddCityFilter changes args before the base builds criteria from them, so these two calls
        /// must stay in this order.
        /// </summary>
        protected override NHibernate.Criterion.DetachedCriteria GetDetachedCriteria(SearchArgs args)
        {
            ServerHelper.AddCityFilter(args);
            return base.GetDetachedCriteria(args);
        }
    }
}
