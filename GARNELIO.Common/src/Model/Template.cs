/*
 * Print template entity that ActiveRecord persists and marks as Traceable. It holds a name, the
 * template body, a remark, a TemplateUseAt category, and two flags marking system and default
 * templates. Name and Content are stored in the FName and FContent columns. UseAtDesc is unmapped
 * and turns the category into its description text each time it is read. A Contract links to one
 * template through its Template_ID column.
 */
using System.ComponentModel;
using Light.Framework.Model;
using Castle.ActiveRecord;
using Light.Utility;


namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 打印模板
    /// </summary>
    [ActiveRecord(), DisplayName("打印模板")]
    [Traceable()]
    public class Template : Entity
    {
        private string name;

        /// <summary>
        /// 名称
        /// </summary>
        [Searchable()]
        [Property("FName")]
        [DisplayName("模板名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        ///用于类别的描述
        /// </summary>
        [DisplayName("类别")]
        public string UseAtDesc
        {
            get
            {
                // EnumHelper is used here, while Contract.StatusDesc uses ReflectionHelper for the
                // same kind of lookup.
                return EnumHelper.GetEnumDesc(UseAt);
            }
        }

        /// <summary>
        /// This holds the template body. Searchable exposes it under its own display name, separate
        /// from Name and Remark.
        /// </summary>
        private string content;

        /// <summary>
        /// 模板内容
        /// </summary>
        [Property("FContent")]
        [Searchable("模板主体")]
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private string remark;

        /// <summary>
        /// 备注
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("备注")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// Both the stored category and UseAtDesc read this value, so changing it changes the
        /// displayed text at once.
        /// </summary>
        private TemplateUseAt useAt;

        /// <summary>
        /// 适用于什么场合
        /// </summary>
        [Property]
        public TemplateUseAt UseAt
        {
            get { return useAt; }
            set { useAt = value; }
        }

        private bool isSystem;

        /// <summary>
        /// 是否是系统模板
        /// </summary>
        [Property]
        public bool IsSystem
        {
            get { return isSystem; }
            set { isSystem = value; }
        }

        /// <summary>
        /// This is a plain stored flag. This class does not compare it with other templates.
        /// </summary>
        private bool isDefault;

        /// <summary>
        /// 是否是默认的格式
        /// </summary>

      [Property]
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
    }

}
