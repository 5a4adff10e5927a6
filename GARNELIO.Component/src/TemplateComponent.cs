/*
 * Manages templates per organization and per use. Saving a template marked default first clears
 * the default flag on that organization's other defaults for the same UseAt. Lookups filter by the
 * current organization, except GetSystem, which returns every template flagged IsSystem.
 */
using System.Collections.Generic;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Light.Framework.Component;
using Light.Framework.Castle;
using NHibernate.Criterion;

namespace GARNELIO.Component
{
    public class TemplateComponent : BaseComponent<Template>, ITemplateComponent
    {
        public override Light.Utility.OperateResult Create(Template obj)
        {
            SetDefault(obj);
            return base.Create(obj);
        }

        public override Light.Utility.OperateResult Update(Template obj)
        {
            SetDefault(obj);
            return base.Update(obj);
        }

        public IList<Template> GetSystem()
        {
            var exp = Expression.Eq("IsSystem", true);
            return GetAll(exp);
        }

        public IList<Template> GetAll(TemplateUseAt useAt)
        {

            ICriterion exp = Expression.Eq("UseAt", useAt);
            exp = Expression.And(exp, Expression.Eq("Organization", ServerApplication.Organization));
            return GetAll(exp);
        }

        public Template Get(TemplateUseAt useAt)
        {
            ICriterion exp = Expression.Eq("UseAt", useAt);
            exp = Expression.And(exp, Expression.Eq("IsDefault", true));
            exp = Expression.And(exp, Expression.Eq("Organization", ServerApplication.Organization));
            return EntityMediator<Template>.FindOneOrDefault(exp);
        }

        /// <summary>
        /// Runs before every create and update. It fills a missing organization from the current
        /// user. When obj is marked default, it clears IsDefault on the other defaults for the same
        /// UseAt and organization and saves each of them.
        /// </summary>
        private void SetDefault(Template obj)
        {
            if (obj.Organization == null) obj.Organization = ServerApplication.User.Organization;
            if (obj.IsDefault)
            {
                ICriterion exp = Expression.Eq("UseAt", obj.UseAt);
                exp = Expression.And(exp, Expression.Eq("IsDefault", true));
                exp = Expression.And(exp, Expression.Eq("Organization", obj.Organization));
                var list = GetAll(exp);
                foreach (var item in list)
                {
                    // Comparing IDs keeps an update of the current default from clearing its own
                    // flag.
                    if (item.ID != obj.ID)
                    {
                        item.IsDefault = false;
                        item.Update();
                    }
                }
            }
            // IsSystem is copied from the organization, so any value set by the caller is
            // overwritten.
            obj.IsSystem = obj.Organization.IsSystem;
        }
    }
}
