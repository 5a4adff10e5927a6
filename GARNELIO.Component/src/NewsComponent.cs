/*
 * Manages news items, with duplicate checks on title within ServerApplication.Organization,
 * city-filtered search, and lookup of the neighbouring item by creation time.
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
    public class NewsComponent : BaseComponent<News>, INewsComponent
    {
        #region BaseComponent 实现

        protected override ICriterion CreateCriterion(News model)
        {
            return Restrictions.And(Restrictions.Eq("Title", model.Title), Restrictions.Eq("Organization", ServerApplication.Organization));
        }

        protected override Func<News, bool> CreateFunc(News model)
        {
            return obj => obj.Title == model.Title && obj.Organization.Equals(ServerApplication.Organization);
        }

        protected override string GetExistMessage(News model)
        {
            return "标题为：" + model.Title + " 的信息已存在！";
        }
        #endregion
        #region INewsComponent 成员
        /// <summary>
        /// Starts from the city-filtered criteria, keeps items created strictly later, sorts on
        /// TimeCreated and returns the first match. Items with the same TimeCreated as the model
        /// are skipped.
        /// </summary>
        public News GetNext(News model)
        {
            var creteriaion = ServerHelper.AddCityFilter<News>();
            ICriterion criterion = Restrictions.Gt("TimeCreated", model.TimeCreated);
            creteriaion.Add(criterion);

            // ModelOrder is a field shared by this component's calls, so it is cleared before each
            // use to drop orders left by an earlier call.
            ModelOrder.Clear();
            ModelOrder.Add("TimeCreated", true);
            return EntityMediator<News>.FindFirst(creteriaion, ModelOrder);
        }

        /// <summary>
        /// Mirror of GetNext: keeps strictly earlier items and reverses the sort flag.
        /// </summary>
        public News GetPrevious(News model)
        {
            var creteriaion = ServerHelper.AddCityFilter<News>();
            ICriterion criterion = Restrictions.Lt("TimeCreated", model.TimeCreated);
            creteriaion.Add(criterion);

            ModelOrder.Clear();
            ModelOrder.Add("TimeCreated", false);
            return EntityMediator<News>.FindFirst(creteriaion, ModelOrder);
        }

        #endregion
        protected override NHibernate.Criterion.DetachedCriteria GetDetachedCriteria(SearchArgs args)
        {
            ServerHelper.AddCityFilter(args);
            return base.GetDetachedCriteria(args);
        }
    }
}
