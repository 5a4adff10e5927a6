/*
 * Defines a forum topic entity that Castle ActiveRecord persists, with searchable title, tags,
 * content and contact fields, a category, a display order and the publishing user. TitleSubStr
 * gives a shortened title for lists. ValidateRules requires both Title and Content before the
 * entity is accepted.
 */
using System.ComponentModel;
using Light.Framework.Model;
using Light.Utility;
using Castle.ActiveRecord;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 论坛主题
    /// </summary>
    [ActiveRecord]
    public class Post : Entity
    {
        private string title;

        /// <summary>
        /// 名称
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("标题")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string keyword;

        /// <summary>
        /// 关键词
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("标签")]
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        /// <summary>
        /// Mapped with a plain [Property] attribute and not with a relation attribute, unlike
        /// Creater.
        /// </summary>
        private PostCategory category;

        /// <summary>
        /// 论坛版面
        /// </summary>
        [Property]
        [DisplayName("分类")]
        public PostCategory Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// 标题（缩略）
        /// </summary>
        public string TitleSubStr
        {
            get
            {
                // A title longer than 20 characters keeps its first 20 characters plus "...", so
                // the result is at most 23 characters. Unlike the ValidateRules check, this line
                // does not guard against null, so Title must be set before this property is read.
                if (Title.Length > 20)
                    return Title.Substring(0, 20) + "...";
                else return Title;
            }
        }

        private string content;

        /// <summary>
        /// 信息内容
        /// </summary>
        [Property("FContent"), Searchable()]
        [DisplayName("内容")]
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private string contacter;

        /// <summary>
        /// 联系人
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("联系人")]
        public string Contacter
        {
            get { return contacter; }
            set { contacter = value; }
        }

        private string phone;

        /// <summary>
        /// 联系人电话
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("联系电话")]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// Kept separately from Phone, which holds the contact person's number rather than the
        /// publisher's.
        /// </summary>
        private string createrPhone;

        /// <summary>
        /// 发布人电话
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("发布人电话")]
        public string CreaterPhone
        {
            get { return createrPhone; }
            set { createrPhone = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class sorts by it.
        /// </summary>
        private int displayIndex;

        /// <summary>
        /// 显示的顺序
        /// </summary>
        [Property()]
        [DisplayName("显示的顺序")]
        public int DisplayIndex
        {
            get { return displayIndex; }
            set { displayIndex = value; }
        }

        /// <summary>
        /// With NotFoundBehaviour.Ignore, a Creater_ID that matches no User row is ignored instead
        /// of raising an error when the topic is loaded.
        /// </summary>
        private User creater;

        /// <summary>
        /// 信息发布者
        /// </summary>
        [BelongsTo(Column = "Creater_ID", NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public User Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        /// <summary>
        /// Only Title and Content are required; contact fields, category and display order may be
        /// left empty.
        /// </summary>
        protected override void ValidateRules()
        {
            AddValidateRules(!string.IsNullOrEmpty(Title), "标题不能为空！");
            AddValidateRules(!string.IsNullOrEmpty(Content), "内容不能为空！");

        }
    }

}
