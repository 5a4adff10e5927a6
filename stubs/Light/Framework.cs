// Stand-in for the Light.Framework library, which can't be had: entities, users and roles,
// component contracts and the base component, the application object and SQL helpers, written from
// their callers and persisting through the Castle.ActiveRecord stand-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Castle.ActiveRecord;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Framework.Model;
using Light.Utility;
using Light.Utility.Security;
using NHibernate;
using NHibernate.Criterion;

namespace Light.Framework
{
    public class Constants { }
}

namespace Light.Framework.Model
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TraceableAttribute : Attribute { }

    /// <summary>
    /// Base of every stored class: ID, times, organization, a bag of property values, validation
    /// rules checked before a save, and the save methods.
    /// </summary>
    [Serializable]
    public abstract class Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<string> errors = new List<string>();

        [DisplayName("条目ID")]
        public virtual int ID { get; set; }

        [Property]
        public virtual DateTime TimeCreated { get; set; }

        [Property]
        public virtual DateTime TimeUpdated { get; set; }

        public virtual string TimeCreatedFormatted
        {
            get { return TimeCreated.ToString("yyyy-MM-dd HH:mm"); }
        }

        [BelongsTo("Organization_ID")]
        public virtual Organization Organization { get; set; }

        public bool IsNew
        {
            get { return ID == 0; }
        }

        protected T GetValue<T>(string name)
        {
            return GetValue(name, default(T));
        }

        protected T GetValue<T>(string name, T defaultValue)
        {
            object value;
            return values.TryGetValue(name, out value) && value != null ? (T)value : defaultValue;
        }

        protected void SetValue(string name, object value)
        {
            values[name] = value;
        }

        protected virtual void ValidateRules() { }

        protected void AddValidateRules(bool isValid, string message)
        {
            if (!isValid)
                errors.Add(message);
        }

        /// <summary>
        /// Throws a CustomException holding every broken rule.
        /// </summary>
        private void Validate()
        {
            errors.Clear();
            ValidateRules();
            if (errors.Count > 0)
                throw new CustomException(string.Join(Environment.NewLine, errors));
        }

        public void Create()
        {
            Validate();
            if (TimeCreated == default(DateTime))
                TimeCreated = DateTime.Now;
            TimeUpdated = DateTime.Now;
            if (Organization == null && ServerApplication.User != null)
                Organization = ServerApplication.User.Organization;
            ActiveRecordMediator.Create(this);
        }

        public void Update()
        {
            Validate();
            TimeUpdated = DateTime.Now;
            ActiveRecordMediator.Update(this);
        }

        public void UpdateAndFlush()
        {
            Update();
        }

        public void Save()
        {
            if (IsNew)
                Create();
            else
                Update();
        }

        public void Refresh()
        {
            ActiveRecordMediator.Refresh(this);
        }
    }

    [ActiveRecord]
    public class Organization : Entity
    {
        [Property]
        public string Name { get; set; }

        [Property]
        public bool IsSystem { get; set; }
    }

    /// <summary>
    /// A role grants the task codes listed in Tasks, separated by commas.
    /// </summary>
    [ActiveRecord]
    [DisplayName("角色")]
    public class Role : Entity
    {
        [Property]
        [Searchable("角色名")]
        [DisplayName("角色名")]
        public string Name { get; set; }

        [Property]
        [DisplayName("权限")]
        public string Tasks { get; set; }

        public bool HasTask(string taskCode)
        {
            return (Tasks ?? string.Empty).Split(',').Contains(taskCode);
        }
    }

    [ActiveRecord("Users")]
    [DisplayName("用户")]
    public class User : Entity, IUser
    {
        [Property]
        [Searchable("用户名")]
        [DisplayName("用户名")]
        public string Name { get; set; }

        [Property]
        public string Password { get; set; }

        [Property]
        [Searchable("电话")]
        [DisplayName("电话")]
        public string Phone { get; set; }

        [Property]
        public bool IsSuper { get; set; }

        [HasAndBelongsToMany("UserRole", "User_ID", "Role_ID")]
        public IList<Role> RoleList { get; set; } = new List<Role>();

        public string FriendlyName
        {
            get { return Name; }
        }

        public bool IsGuest
        {
            get { return false; }
        }

        /// <summary>
        /// A super user holds every task; others hold the tasks of their roles.
        /// </summary>
        public bool HasTask(string taskCode)
        {
            return IsSuper || RoleList.Any(r => r.HasTask(taskCode));
        }

        public bool HasRole(Role role)
        {
            return RoleList.Any(r => r.ID == role.ID);
        }
    }

    public class SearchArgs : Dictionary<string, object>
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class PageArgs
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int TotalResults { get; set; }
    }

    /// <summary>
    /// Property name to ascending.
    /// </summary>
    public class ModelOrder : Dictionary<string, bool> { }
}

namespace Light.Framework.Contract
{
    public interface IUser
    {
        string FriendlyName { get; }
        bool HasTask(string taskCode);
        bool IsGuest { get; }
        bool IsSuper { get; }
        string Phone { get; }
        Organization Organization { get; }
    }

    public interface IComponent
    {
        Dictionary<string, string> SearchFields { get; }
        DataTable SearchTable(SearchArgs searchArgs, PageArgs pageArgs);
        OperateResult Delete(int id);
    }

    public interface IComponent<T> : IComponent
    {
        OperateResult Create(T obj);
        OperateResult Update(T obj);
        OperateResult Save(T obj);
        T Get(int id);
    }

    public interface IDataImport
    {
        OperateResult Import(DataSet ds);
    }

    public interface IUserComponent : IComponent<User>
    {
        OperateResult Login(string name, string password);
    }

    public interface IRoleComponent : IComponent<Role> { }
}

namespace Light.Framework.Castle
{
    public enum Database { SQLServer, MySQL, PostgreSQL }

    public static class ServerApplication
    {
        public static IUser User { get; set; }

        public static Organization Organization
        {
            get { return User == null ? null : User.Organization; }
        }

        public static Role Guest { get; } = new Role { Name = "Guest" };

        public static ComponentFactory ComponentFactory { get; } = new ComponentFactory();

        public static Logger Logger { get; } = new Logger();

        /// <summary>
        /// Connects to the database named by the "GARNELIO" connection string of the program's
        /// configuration and brings its schema up to date for the users, roles and organizations
        /// and the classes of the given assemblies.
        /// </summary>
        public static void Start(params Assembly[] modelAssemblies)
        {
            ActiveRecordStarter.Initialize(ConfigurationManager.ConnectionStrings["GARNELIO"].ConnectionString,
                modelAssemblies.Concat(new[] { typeof(User).Assembly }).ToArray());
        }
    }

    /// <summary>
    /// Creates components from Data/components.xml beside the program: each entry names the
    /// service interface or the id it serves, and the class.
    /// </summary>
    public class ComponentFactory
    {
        private XElement[] entries;

        public T Create<T>()
        {
            return Create<T>(e => (string)e.Attribute("service") == typeof(T).FullName);
        }

        public T Create<T>(string name)
        {
            return Create<T>(e => (string)e.Attribute("id") == name);
        }

        private T Create<T>(Func<XElement, bool> match)
        {
            if (entries == null)
                entries = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "components.xml")).Root.Elements().ToArray();
            return (T)Activator.CreateInstance(Type.GetType((string)entries.First(match).Attribute("type"), true));
        }
    }

    public class Logger
    {
        public void LogOperation(string message)
        {
            Trace.WriteLine(DateTime.Now + " " + message);
        }
    }

    public static class EntityMediator<T> where T : class
    {
        private static IList<T> Find(ICriterion criterion, ModelOrder order, int max)
        {
            return ActiveRecordMediator.Execute(s =>
            {
                var criteria = s.CreateCriteria<T>().Add(criterion);
                foreach (var o in order ?? new ModelOrder())
                    criteria.AddOrder(new Order(o.Key, o.Value));
                if (max > 0)
                    criteria.SetMaxResults(max);
                return criteria.List<T>();
            });
        }

        public static T FindFirst(ICriterion criterion)
        {
            return Find(criterion, null, 1).FirstOrDefault();
        }

        public static T FindFirst(ModelOrder order, ICriterion criterion)
        {
            return Find(criterion, order, 1).FirstOrDefault();
        }

        public static IList<T> FindAll(ICriterion criterion)
        {
            return Find(criterion, null, 0);
        }

        public static T FindByProperty(string propertyName, object value)
        {
            return FindFirst(Restrictions.Eq(propertyName, value));
        }

        public static T FindOneOrDefault(ICriterion criterion)
        {
            return FindFirst(criterion);
        }

        public static int Count(ICriterion criterion)
        {
            return ActiveRecordMediator.Execute(s => s.CreateCriteria<T>().Add(criterion).SetProjection(Projections.RowCount()).UniqueResult<int>());
        }
    }

    /// <summary>
    /// Everything done until it is disposed runs in one transaction.
    /// </summary>
    public class SuperScope : SessionScope { }

    public static class SQLManager
    {
        public static SqlExecuter CreateExecuter()
        {
            return new SqlExecuter();
        }
    }

    public class SqlExecuter : IDisposable
    {
        public DataTable ExecuteDatatable(string sql)
        {
            return ActiveRecordMediator.Execute(s =>
            {
                using (var command = s.Connection.CreateCommand())
                {
                    command.CommandText = sql;
                    s.GetCurrentTransaction()?.Enlist(command);
                    var table = new DataTable();
                    using (var reader = command.ExecuteReader())
                        table.Load(reader);
                    foreach (DataColumn column in table.Columns)
                        column.ReadOnly = false;
                    return table;
                }
            });
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Gives the SQL of the running database for a query: calls
    /// [caller namespace].Sql.[caller name less "Component"]Sql.Sql_[id](database, args…) and keeps
    /// the given SQL when that returns nothing.
    /// </summary>
    public static class SQLConverter
    {
        public static string Replace(Type callerType, string sql, string sqlId, params object[] args)
        {
            var type = callerType.Assembly.GetType(callerType.Namespace + ".Sql." + callerType.Name.Replace("Component", "") + "Sql");
            var method = type == null ? null : type.GetMethod("Sql_" + sqlId);
            if (method == null)
                return sql;
            var converted = (string)method.Invoke(Activator.CreateInstance(type, true), new object[] { Database.PostgreSQL }.Concat(args).ToArray());
            return string.IsNullOrEmpty(converted) ? sql : converted;
        }
    }
}

namespace Light.Framework.Component
{
    /// <summary>
    /// Create, update, delete, search and import of one stored class. Searches keep to the current
    /// user's organization.
    /// </summary>
    public abstract class BaseComponent<T> : IComponent<T> where T : Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, string> searchFields = new Dictionary<string, string>();

        protected BaseComponent()
        {
            foreach (var p in typeof(T).GetProperties())
            {
                var searchable = (SearchableAttribute)Attribute.GetCustomAttribute(p, typeof(SearchableAttribute), true);
                var display = (DisplayNameAttribute)Attribute.GetCustomAttribute(p, typeof(DisplayNameAttribute), true);
                if (searchable != null)
                    searchFields[searchable.DisplayName ?? (display == null ? p.Name : display.DisplayName)] = p.Name;
            }
        }

        protected TValue GetValue<TValue>(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? (TValue)value : default(TValue);
        }

        protected void SetValue(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>
        /// Display name to property name of the fields a search can look in.
        /// </summary>
        public virtual Dictionary<string, string> SearchFields
        {
            get { return searchFields; }
        }

        /// <summary>
        /// A stored object that this one must not repeat, or null for no check.
        /// </summary>
        protected virtual ICriterion CreateCriterion(T model)
        {
            return null;
        }

        protected virtual Func<T, bool> CreateFunc(T model)
        {
            return null;
        }

        protected virtual string GetExistMessage(T model)
        {
            return "数据已存在！";
        }

        public virtual OperateResult Create(T obj)
        {
            return Persist(obj, obj.Create);
        }

        public virtual OperateResult Update(T obj)
        {
            return Persist(obj, obj.Update);
        }

        public virtual OperateResult Save(T obj)
        {
            return obj.IsNew ? Create(obj) : Update(obj);
        }

        private OperateResult Persist(T obj, Action save)
        {
            var exist = CreateCriterion(obj);
            if (exist != null && !obj.IsNew)
                exist = Restrictions.And(exist, Restrictions.Not(Restrictions.Eq("ID", obj.ID)));
            if (exist != null && EntityMediator<T>.Count(exist) > 0)
                return new OperateResult { Message = GetExistMessage(obj) };
            try
            {
                save();
                return new OperateResult { IsSucced = true, Message = "保存成功！" };
            }
            catch (CustomException ex)
            {
                return new OperateResult { Message = ex.Message };
            }
        }

        public virtual OperateResult Delete(T obj)
        {
            try
            {
                ActiveRecordMediator.Delete(obj);
                return new OperateResult { IsSucced = true, Message = "删除成功！" };
            }
            catch (ADOException ex)
            {
                return new OperateResult { Message = "删除失败，数据仍被使用：" + obj };
            }
        }

        public virtual OperateResult Delete(int id)
        {
            T obj = Get(id);
            return obj == null ? new OperateResult { Message = "数据不存在！" } : Delete(obj);
        }

        public virtual T Get(int id)
        {
            return ActiveRecordMediator.Execute(s => s.Get<T>(id));
        }

        public virtual IList<T> GetAll()
        {
            return GetAll(GetCriterion(null));
        }

        public virtual IList<T> GetAll(ICriterion criterion)
        {
            return EntityMediator<T>.FindAll(criterion);
        }

        /// <summary>
        /// The current organization's objects whose fields hold the searched values (text
        /// anywhere in a text field, otherwise equal), created between StartDate and EndDate when
        /// both are given.
        /// </summary>
        protected virtual ICriterion GetCriterion(SearchArgs args)
        {
            ICriterion criterion = Expression.Sql("1=1");
            if (ServerApplication.Organization != null)
                criterion = Restrictions.And(criterion, Restrictions.Eq("Organization", ServerApplication.Organization));
            if (args == null)
                return criterion;
            foreach (var pair in args.Where(a => !string.IsNullOrEmpty(Convert.ToString(a.Value))))
            {
                var property = typeof(T).GetProperty(pair.Key);
                if (property == null || property.PropertyType == typeof(string))
                    criterion = Restrictions.And(criterion, Restrictions.InsensitiveLike(pair.Key, pair.Value.ToString(), MatchMode.Anywhere));
                else
                {
                    try
                    {
                        criterion = Restrictions.And(criterion, Restrictions.Eq(pair.Key, ConvertTo(pair.Value, property.PropertyType)));
                    }
                    catch (FormatException)
                    {
                        criterion = Restrictions.And(criterion, Expression.Sql("1=0"));
                    }
                }
            }
            if (args.StartDate != default(DateTime) && args.EndDate != default(DateTime))
                criterion = Restrictions.And(criterion, Restrictions.Between("TimeCreated", args.StartDate, args.EndDate));
            return criterion;
        }

        protected virtual DetachedCriteria GetDetachedCriteria(SearchArgs args)
        {
            return DetachedCriteria.For<T>().Add(GetCriterion(args));
        }

        public virtual IList<T> Search(SearchArgs args, int pageIndex, int pageSize, out int totalResult)
        {
            return Search(GetDetachedCriteria(args), pageIndex, pageSize, out totalResult);
        }

        protected virtual IList<T> Search(ICriterion criterion, int pageIndex, int pageSize, out int totalResult)
        {
            return Search(DetachedCriteria.For<T>().Add(criterion), pageIndex, pageSize, out totalResult);
        }

        /// <summary>
        /// One page (numbered from 1) in ID order, and the number of all matches.
        /// </summary>
        protected virtual IList<T> Search(DetachedCriteria dc, int pageIndex, int pageSize, out int totalResult)
        {
            var result = ActiveRecordMediator.Execute(s =>
            {
                int total = CriteriaTransformer.TransformToRowCount(dc).GetExecutableCriteria(s).UniqueResult<int>();
                var criteria = CriteriaTransformer.Clone(dc).GetExecutableCriteria(s).AddOrder(Order.Asc("ID"));
                if (pageSize > 0)
                    criteria.SetFirstResult((Math.Max(pageIndex, 1) - 1) * pageSize).SetMaxResults(pageSize);
                return Tuple.Create(criteria.List<T>(), total);
            });
            totalResult = result.Item2;
            return result.Item1;
        }

        public virtual DataTable SearchTable(SearchArgs searchArgs, PageArgs pageArgs)
        {
            int total;
            var list = Search(searchArgs, pageArgs.PageIndex, pageArgs.PageSize, out total);
            pageArgs.TotalResults = total;
            return DataTableHelper.ToDisplayTable(list.ToArray());
        }

        /// <summary>
        /// Creates one object a row, filling each property from the column its [ImportField]
        /// names; reports how many were stored and why the others were not.
        /// </summary>
        public virtual OperateResult Import(DataSet ds)
        {
            int stored = 0;
            var errors = new StringBuilder();
            var fields = typeof(T).GetProperties().Where(p => p.CanWrite)
                .Select(p => new { Property = p, Field = (ImportFieldAttribute)Attribute.GetCustomAttribute(p, typeof(ImportFieldAttribute), true) })
                .Where(f => f.Field != null && f.Field.Name != null).ToList();
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                {
                    try
                    {
                        T model = Activator.CreateInstance<T>();
                        foreach (var f in fields.Where(f => table.Columns.Contains(f.Field.Name) && !string.IsNullOrWhiteSpace(row[f.Field.Name].ToString())))
                            f.Property.SetValue(model, ConvertTo(row[f.Field.Name], f.Property.PropertyType), null);
                        var result = Create(model);
                        if (result.IsSucced)
                            stored++;
                        else
                            errors.AppendLine(result.Message);
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException)
                    {
                        errors.AppendLine(ex.Message);
                    }
                }
            return new OperateResult { IsSucced = errors.Length == 0, Message = "成功导入 " + stored + " 条。" + Environment.NewLine + errors };
        }

        private static object ConvertTo(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type);
        }
    }

    public class UserComponent : BaseComponent<User>, IUserComponent
    {
        protected override ICriterion CreateCriterion(User model)
        {
            return Restrictions.Eq("Name", model.Name);
        }

        protected override string GetExistMessage(User model)
        {
            return "用户名 " + model.Name + " 已存在！";
        }

        /// <summary>
        /// Signs the user in when the name and password match.
        /// </summary>
        public OperateResult Login(string name, string password)
        {
            var user = EntityMediator<User>.FindFirst(Restrictions.And(Restrictions.Eq("Name", name),
                Restrictions.Eq("Password", Base64StringCryptor.Encrypt(password))));
            if (user == null)
                return new OperateResult { Message = "用户名或密码错误！" };
            ServerApplication.User = user;
            return new OperateResult { IsSucced = true, Message = "登录成功！" };
        }
    }

    public class RoleComponent : BaseComponent<Role>, IRoleComponent
    {
        protected override ICriterion CreateCriterion(Role model)
        {
            return Restrictions.And(Restrictions.Eq("Name", model.Name), Restrictions.Eq("Organization", ServerApplication.Organization));
        }

        protected override string GetExistMessage(Role model)
        {
            return "角色 " + model.Name + " 已存在！";
        }
    }
}
