/*
 * Defines a system notice stored through Castle ActiveRecord, with a title, body text and a link
 * to the user who created it.
 */
using System;
using Castle.ActiveRecord;
using Light.Framework.Model;
using System.ComponentModel;
using Light.Utility;

namespace GARNELIO.Common.Model
{
    [DisplayName("系统公告"), ActiveRecord, Traceable]
    public class Notice : Entity
    {
        #region 基元属性

        [Property]
        public String Title { get; set; }

        /// <summary>
        /// Stored in the FContent column rather than one named Content.
        /// </summary>
        [Property("FContent")]
        public String Content { get; set; }

        #endregion

        #region 导航属性

        /// <summary>
        /// Loaded through the Creater_ID foreign key column that references a User record.
        /// </summary>
        [BelongsTo("Creater_ID")]
        public User Creater { get; set; }

        #endregion
    }
}
