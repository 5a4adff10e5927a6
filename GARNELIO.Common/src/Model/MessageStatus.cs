/*
 * Message states, where Default (-1) is labelled "all statuses" rather than naming a real state.
 */
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    public enum MessageStatus
    {
        [Description("全部状态")] Default = -1,

        [Description("草稿")] Edit = 0,

        [Description("发送失败")] Failed = 1,
        [Description("发送成功")] Succed = 2,
    }
}
