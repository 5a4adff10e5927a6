// Stand-in for Castle ActiveRecord, which can't be had: the mapping attributes the models use, and
// their persistence. NHibernate mappings are generated from the attributes (table = class name or
// the attribute's name, enums as int, nothing lazy), the schema is updated at start, and sessions
// run over Npgsql to PostgreSQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Tool.hbm2ddl;

namespace Castle.ActiveRecord
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActiveRecordAttribute : Attribute
    {
        public ActiveRecordAttribute() { }
        public ActiveRecordAttribute(string table) { Table = table; }
        public string Table { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute
    {
        public PropertyAttribute() { }
        public PropertyAttribute(string column) { Column = column; }
        public string Column { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BelongsToAttribute : Attribute
    {
        public BelongsToAttribute() { }
        public BelongsToAttribute(string column) { Column = column; }
        public string Column { get; set; }
        public CascadeEnum Cascade { get; set; }
        public NotFoundBehaviour NotFoundBehaviour { get; set; }
    }

    /// <summary>
    /// A many-to-many list kept in a link table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HasAndBelongsToManyAttribute : Attribute
    {
        public HasAndBelongsToManyAttribute(string table, string columnKey, string columnRef)
        {
            Table = table; ColumnKey = columnKey; ColumnRef = columnRef;
        }
        public string Table { get; private set; }
        public string ColumnKey { get; private set; }
        public string ColumnRef { get; private set; }
    }

    /// <summary>
    /// Castle ActiveRecord's CascadeEnum also has All, Delete and AllDeleteOrphan. This stub has
    /// only None and SaveUpdate, and the mapping turns only SaveUpdate into a cascade.
    /// </summary>
    public enum CascadeEnum { None, SaveUpdate }

    public enum NotFoundBehaviour { Ignore = 1 }

    /// <summary>
    /// Builds the mappings of every [ActiveRecord] class of the given assemblies and brings the
    /// schema up to date.
    /// </summary>
    public static class ActiveRecordStarter
    {
        internal static ISessionFactory Factory;

        public static void Initialize(string connectionString, params Assembly[] assemblies)
        {
            var cfg = new Configuration();
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
            cfg.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.PostgreSQL83Dialect).AssemblyQualifiedName);
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.NpgsqlDriver).AssemblyQualifiedName);
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsDefined(typeof(ActiveRecordAttribute), false)))
                cfg.AddXml(Mapping(type));
            var update = new SchemaUpdate(cfg);
            // Castle ActiveRecord's Initialize leaves the schema alone unless UpdateSchema or
            // CreateSchema is called. This stub always runs NHibernate's SchemaUpdate against the
            // database, without printing a script, and throws the first error it collected.
            update.Execute(false, true);
            if (update.Exceptions.Count > 0)
                throw update.Exceptions[0];
            Factory = cfg.BuildSessionFactory();
        }

        private static string Name(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static string Mapping(Type type)
        {
            var x = new StringBuilder();
            x.AppendFormat("<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2' auto-import='false'><class name='{0}' table='{1}' lazy='false'>",
                Name(type), type.GetCustomAttribute<ActiveRecordAttribute>().Table ?? type.Name);
            x.Append("<id name='ID' column='ID'><generator class='native'/></id>");
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var property = (PropertyAttribute)Attribute.GetCustomAttribute(p, typeof(PropertyAttribute), true);
                var belongsTo = (BelongsToAttribute)Attribute.GetCustomAttribute(p, typeof(BelongsToAttribute), true);
                var many = (HasAndBelongsToManyAttribute)Attribute.GetCustomAttribute(p, typeof(HasAndBelongsToManyAttribute), true);
                if (property != null)
                    x.AppendFormat("<property name='{0}' column='{1}'{2}/>", p.Name, property.Column ?? p.Name,
                        p.PropertyType == typeof(string) ? " type='StringClob'" : "");
                else if (belongsTo != null)
                    x.AppendFormat("<many-to-one name='{0}' column='{1}' class='{2}' lazy='false'{3}{4}/>", p.Name, belongsTo.Column ?? p.Name,
                        Name(p.PropertyType),
                        belongsTo.NotFoundBehaviour == NotFoundBehaviour.Ignore ? " not-found='ignore'" : "",
                        belongsTo.Cascade == CascadeEnum.SaveUpdate ? " cascade='save-update'" : "");
                else if (many != null)
                    x.AppendFormat("<bag name='{0}' table='{1}' lazy='false'><key column='{2}'/><many-to-many class='{3}' column='{4}'/></bag>",
                        p.Name, many.Table, many.ColumnKey, Name(p.PropertyType.GetGenericArguments()[0]), many.ColumnRef);
            }
            return x.Append("</class></hibernate-mapping>").ToString();
        }
    }

    /// <summary>
    /// One session and transaction shared by every call made until it is disposed; disposing
    /// commits.
    /// </summary>
    public class SessionScope : IDisposable
    {
        [ThreadStatic]
        internal static SessionScope Current;

        private readonly SessionScope parent;
        internal readonly ISession Session;
        private readonly ITransaction transaction;

        public SessionScope()
        {
            parent = Current;
            Session = ActiveRecordStarter.Factory.OpenSession();
            transaction = Session.BeginTransaction();
            Current = this;
        }

        /// <summary>
        /// Castle's SessionScope flushes its session on dispose and leaves transactions to
        /// TransactionScope. This stub instead opens a transaction when it is built and commits it
        /// on dispose, even when the block was left by an exception.
        /// </summary>
        public void Dispose()
        {
            Current = parent;
            try
            {
                transaction.Commit();
            }
            finally
            {
                Session.Dispose();
            }
        }
    }

    /// <summary>
    /// Runs work in the current scope's session, or else in a session and transaction of its own.
    /// </summary>
    public static class ActiveRecordMediator
    {
        public static TResult Execute<TResult>(Func<ISession, TResult> work)
        {
            if (SessionScope.Current != null)
                return work(SessionScope.Current.Session);
            using (var session = ActiveRecordStarter.Factory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                var result = work(session);
                transaction.Commit();
                return result;
            }
        }

        public static void Create(object entity)
        {
            Execute(s => s.Save(entity));
        }

        public static void Update(object entity)
        {
            Execute(s => { if (!s.Contains(entity)) s.Update(entity); return 0; });
        }

        public static void Delete(object entity)
        {
            Execute(s => { s.Delete(entity); return 0; });
        }

        public static void Refresh(object entity)
        {
            Execute(s => { s.Refresh(entity); return 0; });
        }
    }

    public static class ActiveRecordMediator<T> where T : class
    {
        public static T FindFirst(DetachedCriteria criteria, params Order[] orders)
        {
            return ActiveRecordMediator.Execute(s =>
            {
                var c = criteria.GetExecutableCriteria(s).SetMaxResults(1);
                foreach (var order in orders)
                    c.AddOrder(order);
                return c.List<T>().FirstOrDefault();
            });
        }
    }
}
