/*
 * Component for expense records; it keeps the base behaviour and only defines the fields an
 * expense search offers: type, amount and remark.
 */
using System;
using System.Collections.Generic;
using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Light.Utility;
using Light.Framework.Component;
using Light.Framework.Model;
using NHibernate.Criterion;
using Light.Utility.Data;
using Light.Framework.Contract;

namespace GARNELIO.Component
{
    /// <summary>
    /// 支出组件
    /// </summary>
    public class ExpenseComponent : BaseComponent<Expense>, IExpenseComponent, IDataImport
    {
        /// <summary>
        /// Rebuilt on each read; clearing first means the Add calls never meet an existing key.
        /// </summary>
        public override Dictionary<string, string> SearchFields
        {
            get
            {
                base.SearchFields.Clear();
                base.SearchFields.Add("类型", "Type");
                base.SearchFields.Add("金额", "Amount");
                base.SearchFields.Add("备注", "Remark");
                return base.SearchFields;
            }
        }
    }
}
