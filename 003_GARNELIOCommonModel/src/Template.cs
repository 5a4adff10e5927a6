using System;
using Castle.ActiveRecord;
using Light.Framework.Model;
using Light.Utility;
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 打印模板
    /// </summary>
    [ActiveRecord]
    [DisplayName("打印模板")]
    [Traceable]
    public class Template : Entity
    {
        /// <summary>
        /// 模板名
        /// </summary>
        [Property("FName"),
        Light.Utility.Searchable,
        DisplayName("模板名称")]
        public string Name { get; set; }

        /// <summary>
        /// Name and Content map to the columns FName and FContent, so renaming either property does
        /// not move its data.
        /// </summary>
        [Property("FContent"),
        DisplayName("模板主体"),
        Searchable]
        public string Content { get; set; }

        [Property,
        DisplayName("备注"),
        Searchable]
        public string Remark { get; set; }

        /// <summary>
        /// 应用类型
        /// </summary>
        [Property]
        public TemplateUseAt UseAt { get; set; }

        /// <summary>
        /// 是不是系统自带
        /// </summary>
        [Property]
        public bool IsSystem { get; set; }

        /// <summary>
        /// 是否是默认模板
        /// </summary>
        [Property]
        public bool IsDefault { get; set; }


        /// <summary>
        /// 应用地方的文字描述
        /// </summary>
        public string UseAtDesc
        {
            // Read-only and without [Property], so it is computed on each read and never stored.
            get
            {
                // The boxing cast is needed because EnumHelper takes an Enum rather than
                // TemplateUseAt.
                return EnumHelper.GetEnumDesc((Enum)UseAt);
            }
        }
    }
}
