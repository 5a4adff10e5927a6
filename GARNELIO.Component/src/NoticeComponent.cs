/*
 * Lists notices that are searchable by content and restricted to the current user's organization.
 */
using System.Collections.Generic;
using Light.Framework.Component;
using GARNELIO.Common.Model;
using Light.Framework.Castle;
using Light.Framework.Model;
using NHibernate.Criterion;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    public class NoticeComponent : BaseComponent<Notice>, INoticeComponent
    {
        #region BaseComponent 重写
        /// <summary>
        /// Rebuilt on each read, with only Content searchable.
        /// </summary>
        public override Dictionary<string, string> SearchFields
        {
            get
            {
                base.SearchFields.Clear();
                base.SearchFields.Add("内容", "Content");
                return base.SearchFields;
            }
        }

        /// <summary>
        /// When args yield no criterion, the SQL "1=1" serves as an always-true term so the
        /// organization restriction can still be joined with And.
        /// </summary>
        protected override NHibernate.Criterion.ICriterion GetCriterion(Light.Framework.Model.SearchArgs args)
        {
            ICriterion criterion = args.ToCriterion<Notice>();
            if (criterion == null) criterion = Expression.Sql("1=1");

            criterion = Restrictions.And(criterion, Restrictions.Eq("Organization", ServerApplication.User.Organization));
            return criterion;
        }


        /// <summary>
        /// The same rule applies to detached criteria: when args yield none, a plain one for Notice
        /// is created and the organization filter is added.
        /// </summary>
        protected override NHibernate.Criterion.DetachedCriteria GetDetachedCriteria(Light.Framework.Model.SearchArgs args)
        {
            DetachedCriteria criterion = args.ToDetachedCriteria<Notice>();
            if (criterion == null) criterion = DetachedCriteria.For<Notice>();

            criterion = criterion.Add(Restrictions.Eq("Organization", ServerApplication.User.Organization));
            return criterion;
        }
        #endregion
    }
}
