/*
 * Enumerations for contract state, receipt payment state and charge period, each member carrying a
 * Chinese Description label.
 */
using System;
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    #region Define enumeration

    [Serializable]
    public enum ContractStatus
    {
        [Description("已订")] Booked = 0,
        [Description("正常")] Using,
        [Description("已过期")] Expire,
        /// <summary>
        /// Stoped is pinned to 4, so Booked is 0, Using 1, Expire 2 and the value 3 names no
        /// member.
        /// </summary>
        [Description("已终止")] Stoped = 4,
    }

    [Serializable]
    public enum ReceiptStatus
    {
        /// <summary>
        /// UnPay starts at 1, so Paid is 2 and a zero value names no member.
        /// </summary>
        [Description("未缴")] UnPay = 1,
        [Description("已缴")] Paid,
    }

    /// <summary>
    /// 支付方式
    /// </summary>
    public enum ChargeMode
    {
        [Description("按月")] Month,
        [Description("按年")] Year,
        [Description("永久")] Permanent
    }

    #endregion
}
