/*
 * Stores posts scoped to the current user's organization and city. Duplicate checks match a title
 * within the organization. Searches add a city filter except for the CommonInformation category,
 * and they limit guests to posts whose CreaterPhone matches their own phone. The navigation
 * methods find the neighbouring or newest post in a category by ID order. Every query reads
 * ServerApplication.User at call time, so a user must be set before any call.
 */
using System;
using System.Collections.Generic;

using Light.Framework;
using Light.Framework.Castle;
using Light.Framework.Model;
using Light.Framework.Contract;
using Light.Framework.Component;
using Light.Utility;

using GARNELIO.Common;
using GARNELIO.Common.Model;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    /// <summary>
    /// 通知公告组件
    /// </summary>
    public class PostComponent : BaseComponent<Post>, IPostComponent
    {
        #region IComponent<Post> 成员

        /// <summary>
        /// A post counts as already existing when another post has the same title in the current
        /// user's organization, so the same title may appear again in a different organization.
        /// </summary>
        protected override NHibernate.Criterion.ICriterion CreateCriterion(Post model)
        {
            return NHibernate.Criterion.Restrictions.And(
                NHibernate.Criterion.Restrictions.Eq("Title", model.Title),
                NHibernate.Criterion.Restrictions.Eq("Organization", ServerApplication.User.Organization));
        }

        /// <summary>
        /// This in-memory check applies the same title-plus-organization rule as CreateCriterion,
        /// so keep the two in step.
        /// </summary>
        protected override Func<Post, bool> CreateFunc(Post model)
        {
            return obj => obj.Title == model.Title
                && obj.Organization.Equals(ServerApplication.User.Organization);
        }

        protected override string GetExistMessage(Post model)
        {
            return "标题为：" + model.Title + " 的信息已存在！";
        }

        protected override NHibernate.Criterion.DetachedCriteria GetDetachedCriteria(SearchArgs args)
        {
            // The type test guards the cast: when Category holds no PostCategory value, no city
            // filter is added; CommonInformation is always searched across all cities.
            if (args["Category"] is PostCategory
                && (PostCategory)args["Category"] != PostCategory.CommonInformation)//查询"常出信息"取消地区过滤
            {
                // The city filter is written into args before base.GetDetachedCriteria builds the
                // criteria from them, so it becomes part of that query.
                ServerHelper.AddCityFilter(args);
            }

            NHibernate.Criterion.DetachedCriteria dc = base.GetDetachedCriteria(args);
            // Guests only see posts whose CreaterPhone equals their own phone.
            if (ServerApplication.User.IsGuest)
            {
                dc.Add(NHibernate.Criterion.Restrictions.Eq("CreaterPhone", ServerApplication.User.Phone));
            }
            return dc;
        }

        #endregion IComponent


        #region IPostComponent 成员

        /// <summary>
        /// 根据信息类型获取信息集合
        /// </summary>
        /// <param name="catetory"></param>
        /// <param name="displayNumber"></param>
        /// <returns></returns>
        public IList<Post> GetByCategory(PostCategory catetory, int displayNumber)
        {
            SearchArgs args = new SearchArgs();
            args["Category"] = catetory;
            args.Logic = SearchLogic.And;
            // Matches GetDetachedCriteria: only CommonInformation skips the city filter.
            if (catetory != PostCategory.CommonInformation)
            {
                ServerHelper.AddCityFilter(args);
            }
            // Only the first page is requested, so displayNumber caps how many posts come back;
            // for example, 5 returns at most the top five.
            PageArgs page = new PageArgs();
            page.PageIndex = 1;
            page.PageSize = displayNumber;
            // ModelOrder is component state shared across calls, so it is cleared first to keep
            // earlier orderings out. It then sorts by DisplayIndex and then TimeUpdated, both with
            // false, the flag GetPrevious uses for newest-first ID order.
            ModelOrder.Clear();
            ModelOrder.Add("DisplayIndex", false);
            ModelOrder.Add("TimeUpdated", false);
            return Search(args, page);
        }

        /// <summary>
        /// 获取下一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Post GetNext(Post model)
        {
            //查询"常出信息"时取消地区过滤
            NHibernate.Criterion.DetachedCriteria dc = ServerHelper.AddCityFilter<Post>();
            // CommonInformation drops the city-filtered criteria and starts again from an
            // unfiltered one.
            if (model.Category == PostCategory.CommonInformation)
            {
                dc = NHibernate.Criterion.DetachedCriteria.For<Post>();
            }
            // Next means the smallest ID above model.ID in the same category. For example, with
            // IDs 3, 7 and 9 and model.ID 7, the ascending sort makes 9 the first match.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.Gt("ID", model.ID);
            crit = NHibernate.Criterion.Restrictions.And(crit, NHibernate.Criterion.Restrictions.Eq("Category", model.Category));
            dc.Add(crit);

            ModelOrder o = new ModelOrder();
            o.Add("ID", true);

            return EntityMediator<Post>.FindFirst(dc, o);
        }

        /// <summary>
        /// 获取上一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Post GetPrevious(Post model)
        {
            //查询"常出信息"时取消地区过滤
            NHibernate.Criterion.DetachedCriteria dc = ServerHelper.AddCityFilter<Post>();
            if (model.Category == PostCategory.CommonInformation)
            {
                dc = NHibernate.Criterion.DetachedCriteria.For<Post>();
            }
            // Previous means the largest ID below model.ID. With IDs 3, 7 and 9 and model.ID 7,
            // the descending sort makes 3 the first match.
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.Lt("ID", model.ID);
            crit = NHibernate.Criterion.Restrictions.And(crit, NHibernate.Criterion.Restrictions.Eq("Category", model.Category));
            dc.Add(crit);

            ModelOrder o = new ModelOrder();
            o.Add("ID", false);

            return EntityMediator<Post>.FindFirst(dc, o);
        }

        /// <summary>
        /// 根据信息类型获取最新一条信息对象
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public Post GetLatest(PostCategory category)
        {
            //查询"常出信息"时取消地区过滤
            NHibernate.Criterion.DetachedCriteria dc = ServerHelper.AddCityFilter<Post>();
            if (category == PostCategory.CommonInformation)
            {
                dc = NHibernate.Criterion.DetachedCriteria.For<Post>();
            }
            NHibernate.Criterion.ICriterion crit = NHibernate.Criterion.Restrictions.Eq("Category", category);
            dc.Add(crit);

            // Newest is judged by the highest ID, not by any time field.
            ModelOrder o = new ModelOrder();
            o.Add("ID", false);

            return EntityMediator<Post>.FindFirst(dc, o);
        }

        #endregion IPostComponent
    }
}
