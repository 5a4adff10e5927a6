using System.ComponentModel;
using Light.Framework.Model;
using Castle.ActiveRecord;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 信息
    /// </summary>
    [ActiveRecord]
    public class News : Entity
    {
        private string title;

        /// <summary>
        /// 名称
        /// </summary>
        [Searchable()]
        [Property]
        [DisplayName("标题")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

       /// <summary>
        /// 标题（缩略）
        /// </summary>
        public string TitleSubStr
        {
            get
            {
                // A title longer than 10 characters keeps its first 10 plus "...", so the result
                // is at most 13 characters. A null Title, which ValidateRules allows, is returned
                // as it is.
                if (Title != null && Title.Length > 10)
                    return Title.Substring(0, 10) + "...";
                else return Title;
            }
        }

        private string keyword;

        /// <summary>
        /// 关键词
        /// </summary>
        [Searchable()]
        [Property]
        [DisplayName("关键字")]
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        /// <summary>
        /// Stored in column FContent.
        /// </summary>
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

        /// <summary>
        /// 内容（缩略）
        /// </summary>
        public string ContentSubStr
        {
            get
            {
                // Content over 100 characters is cut to 100 plus "...". ValidateRules requires
                // Content to be non-empty.
                if (Content.Length > 100)
                    return Content.Substring(0, 100) + "...";
                else return Content;
            }
        }

        private User creater;

        /// <summary>
        /// 信息发布者
        /// </summary>
        [BelongsTo("Creater_ID")]
        public User Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        /// <summary>
        /// Content is the only required field. Title may be empty.
        /// </summary>
        protected override void ValidateRules()
        {
            AddValidateRules(!string.IsNullOrEmpty(Content), "信息内容不能为空！");
        }


    }
}
