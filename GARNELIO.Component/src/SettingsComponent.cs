/*
 * Loads the settings of the current user's organization, falling back to a new object, and
 * otherwise keeps the base behaviour.
 */
using Light.Framework.Component;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Castle.ActiveRecord;
using Light.Framework.Castle;
using NHibernate.Criterion;

namespace GARNELIO.Component
{
    /// <summary>
    /// 系统选项组件
    /// </summary>
    public class SettingsComponent : BaseComponent<Settings>, ISettingsComponent
    {
        public Settings Get()
        {
            var settings = EntityMediator<Settings>.FindOneOrDefault(Expression.Eq("Organization", ServerApplication.User.Organization));
            if (settings == null)
            {
                // Callers never receive null: when no settings are stored, they get a new, unsaved
                // Settings with its default values.
                settings = new Settings();
            }
            return settings;
        }

        public override Light.Utility.OperateResult Create(Settings obj)
        {
            return base.Create(obj);
        }
    }
}
